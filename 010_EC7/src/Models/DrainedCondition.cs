/*
 * Carries drained-condition bearing values as independent settable doubles and one boolean flag,
 * with no logic. The later, differently named properties mostly forward to earlier ones, so each
 * such pair shares one stored value and writing either name changes what both return.
 */
namespace EC7.Models
{
    public class DrainedCondition
    {
        public double sigmaK { get; set; }
        public double Nq { get; set; }
        public double Nc { get; set; }
        public double Ny { get; set; }
        public double bq { get; set; }
        public double bc { get; set; }
        public double by { get; set; }
        public double Sq { get; set; }
        public double Sc { get; set; }
        public double Sy { get; set; }
        public double ic { get; set; }
        public double iq { get; set; }
        public double iy { get; set; }
        public double H { get; set; }
        public double m { get; set; }
        public double mL { get; set; }
        public double mB { get; set; }
        public double teta { get; set; }
        public double qi { get; set; }
        public double alpha { get; set; }
        public double qultD { get; set; }
        public double qultProportion { get; set; }
        public bool qultCondition { get; set; }

        // Values the calculation stores here for the checks and the report.
        public double Alpha { get { return alpha; } set { alpha = value; } }
        /// <summary>
        /// CoeffSafety reads and writes qultProportion, so the ratio stored under either name is
        /// the same number.
        /// </summary>
        public double CoeffSafety { get { return qultProportion; } set { qultProportion = value; } }
        /// <summary>
        /// Delta alone among these has its own storage and is linked to no other property.
        /// </summary>
        public double Delta { get; set; }
        public double Theta { get { return teta; } set { teta = value; } }
        public double bGamma { get { return by; } set { by = value; } }
        public double iGamma { get { return iy; } set { iy = value; } }
        /// <summary>
        /// q forwards to qi, not to Nq or Sq.
        /// </summary>
        public double q { get { return qi; } set { qi = value; } }
        public double sGamma { get { return Sy; } set { Sy = value; } }
    }
}
