/*
 * Holds a single settable double, As_min, as a plain data carrier with no logic.
 */
namespace EC7.Models
{
    public class ReinforcementCondition
    {
        public double As_min { get; set; }
    }
}
