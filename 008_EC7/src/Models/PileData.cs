namespace EC7.Models
{
    /// <summary>
    /// Information about pile inserted inside column, wall or beam
    /// </summary>
    public class PileData
    {
        /// <summary>
        /// Pile inner value (1-5)
        /// </summary>
        public int Pile { get; set; }

        /// <summary>
        /// Px
        /// </summary>
        public double Px { get; set; }

        /// <summary>
        /// Py
        /// </summary>
        public double Py { get; set; }

        /// <summary>
        /// VPile
        /// </summary>
        public double VPile { get; set; }

        /// <summary>
        /// intersection point x on the left
        /// </summary>
        public double armX_Left { get; set; }

        /// <summary>
        /// intersection point x on the right
        /// </summary>
        public double armX_Right { get; set; }

        /// <summary>
        /// intersection point y on the top
        /// </summary>
        public double armY_Top { get; set; }

        /// <summary>
        /// intersection point y on the bottom
        /// </summary>
        public double armY_Bottom { get; set; }

        /// <summary>
        /// Left lever arm
        /// </summary>
        public double MyL { get; set; }

        /// <summary>
        /// Right lever arm
        /// </summary>
        public double MyR { get; set; }

        /// <summary>
        /// Top lever arm
        /// </summary>
        public double MxT { get; set; }

        /// <summary>
        /// Bottom lever arm
        /// </summary>
        public double MxB { get; set; }

        /// <summary>
        /// Ieff of pile
        /// </summary>
        public double pileU1 { get; set; }

        /// <summary>
        /// Beta of pile
        /// </summary>
        public double pileBeta { get; set; }

        /// <summary>
        /// ned of pile
        /// </summary>
        public double pileVEd { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PileData()
        {
            // Default position only; Pile stays 0 here, outside the 1-5 range given for it, until
            // a caller sets it.
            this.Px = 0.1;
            // All other values, including lever arms and punching values, start at 0 and are
            // filled in later by the caller.
            this.Py = 0.5;
        }

        /// <summary>
        /// Initialize with three parameters
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <param name="p"></param>
        public PileData(double px, double py,int p)
        {
            // Pile is stored as given, with no check against the 1-5 range.
            this.Pile = p;
            // Only position and pile number are set; VPile, arms and lever arms stay 0 until
            // computed.
            this.Px = px;
            this.Py = py;
        }

        /// <summary>Whether the pile stands below the column, where VEd is taken over the column's perimeter.</summary>
        public bool IsLocatedBelowWP { get; set; }
        /// <summary>Height of the pile under the cap.</summary>
        public double PileHeight { get; set; }
        /// <summary>Reinforcement ratio of the pile.</summary>
        public double PileRo { get; set; }
        /// <summary>Shear resistance VRd,c at the pile.</summary>
        public double PileVRdc { get; set; }
        /// <summary>Pile force along x.</summary>
        public double PileVFx0 { get; set; }
        /// <summary>Pile force along z.</summary>
        public double PileVFz0 { get; set; }
        /// <summary>The pile's own share of the x force.</summary>
        public double PileProeFx0 { get; set; }
        /// <summary>Sum of the shares of the x force over the piles.</summary>
        public double sumProverFx0 { get; set; }
    }

}
