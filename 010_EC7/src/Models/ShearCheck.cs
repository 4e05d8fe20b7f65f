/*
 * Plain data holder for five doubles and one boolean flag; it computes nothing, so callers must
 * set every value themselves.
 */
namespace EC7.Models
{
    public class ShearCheck
    {
        public double b { get; set; }
        public double d { get; set; }
        public double VEd { get; set; }
        public double VRdc { get; set; }
        public double VRdcProportion { get; set; }
        public bool VRdcCondition { get; set; }
    }
}
