namespace EC7
{
    namespace Models
    {
        /// <summary>
        /// 大偏心参数
        /// </summary>
        public class DesignLargeEccentricity
        {
            public DesignLargeEccentricity()
            {
                this.InitializeComponent();
            }

            /// <summary>
            /// Both large-eccentricity checks are on by default.
            /// </summary>
            private void InitializeComponent()
            {
                this.WorkTolerance = true;
                this.OverturningCheck = true;
            }

            /// <summary>
            /// 合力作用点是否在结构内
            /// </summary>
            public bool WorkTolerance { get; set; }
            /// <summary>
            /// 结构倾覆检验
            /// </summary>
            public bool OverturningCheck { get; set; }
            /// <summary>Whether the design values are taken for a large eccentricity.</summary>
            public bool IsLargeEccentricity { get; set; }
        }
    }
}
