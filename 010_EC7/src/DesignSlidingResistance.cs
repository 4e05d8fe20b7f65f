/*
 * Holds the sliding-resistance options for a design; the constructor sets the defaults, with
 * active soil pressure and the undrained condition on, passive soil pressure and cohesion off, and
 * a soil height of zero.
 */
namespace EC7
{
    namespace Models
    {
        /// <summary>
        /// 抗滑移参数
        /// </summary>
        public class DesignSlidingResistance
        {
            public DesignSlidingResistance()
            {
                this.InitializeComponent();
            }

            /// <summary>
            /// These defaults apply only at construction, and any later property assignment
            /// replaces them.
            /// </summary>
            private void InitializeComponent()
            {
                this.PassiveOfSoil = false;
                this.Hsoil = 0.00;
                this.ActivePreassureFromSoil = true;
                this.SoilCohesion = false;
                this.UnDrainedCondition = true;
            }

            /// <summary>
            /// 土的被动土压力考虑
            /// </summary>
            public bool PassiveOfSoil { get; set; }
            /// <summary>
            /// 土层高度
            /// </summary>
            public double Hsoil { get; set; }
            /// <summary>
            /// 土的主动压力考虑
            /// </summary>
            public bool ActivePreassureFromSoil { get; set; }
            /// <summary>
            /// 土的粘聚力考虑
            /// </summary>
            public bool SoilCohesion { get; set; }
            /// <summary>
            /// CohesionOfSoil and Htop are read-only aliases that return SoilCohesion and Hsoil, so
            /// setting those properties also changes these.
            /// </summary>
            public bool CohesionOfSoil { get { return SoilCohesion; } }
            public double Htop { get { return Hsoil; } }
            /// <summary>
            /// 土不排水条件
            /// </summary>
            public bool UnDrainedCondition { get; set; }
        }
    }
}
