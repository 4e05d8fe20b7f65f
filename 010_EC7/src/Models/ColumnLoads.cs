/*
 * Stores one column's vertical force, two horizontal forces and two moments as plain settable
 * values, and repeats some of them under other read-only names. GetLoad returns this same instance
 * whatever reference it is given.
 */
namespace EC7.Models
{
    public class ColumnLoads
    {
        private double v;

        private double hx;

        private double hy;

        private double my;

        private double mx;

        public double V
        {
            get
            {
                return this.v;
            }
            set
            {
                this.v = value;
            }
        }

        public double Hx
        {
            get
            {
                return this.hx;
            }
            set
            {
                this.hx = value;
            }
        }

        public double Hy
        {
            get
            {
                return this.hy;
            }
            set
            {
                this.hy = value;
            }
        }

        public double My
        {
            get
            {
                return this.my;
            }
            set
            {
                this.my = value;
            }
        }

        public double Mx
        {
            get
            {
                return this.mx;
            }
            set
            {
                this.mx = value;
            }
        }

        public ColumnLoads()
        {
        }

        #region Names other layouts of the program read these values under

        /// <summary>
        /// Fz, Vc and CmaD all read V, Mxc reads Mx, Myc reads My and HyA reads Hy, so a change to
        /// one of those base values shows under every alias at once; none of these aliases has a
        /// setter.
        /// </summary>
        public double Fz { get { return V; } }
        public double Vc { get { return V; } }
        public double Mxc { get { return Mx; } }
        public double Myc { get { return My; } }
        public double HyA { get { return Hy; } }

        /// <summary>
        /// Hs, Tzc, RwaD, QxD, QyD, NaD and NvD keep their own values, not linked to V, Hx, Hy, Mx
        /// or My, and they stay 0 until they are set.
        /// </summary>
        public double Hs { get; set; }
        public double Tzc { get; set; }
        public double RwaD { get; set; }
        public double CmaD { get { return V; } }
        public double QxD { get; set; }
        public double QyD { get; set; }
        public double NaD { get; set; }
        public double NvD { get; set; }

        #endregion

        /// <summary>The column's loads referred to the given foundation: its own pad takes them as they are.</summary>
        public ColumnLoads GetLoad(ReferenceCaseColumn reference)
        {
            // The reference argument is never read, and the result is this object rather than a
            // copy, so any edit made to the returned loads changes this column's own values.
            return this;
        }
    }
}
