/*
 * Holds one bearing calculation's model as three parts: layered substrata, drained condition and
 * undrained conditions.
 */
namespace EC7.Models
{
    public class Bearing
    {
        public LayeredSubstrata LayeredSubstrata { get; set; }
        public DrainedCondition DrainedCondition { get; set; }
        public UndrainedConditions UndrainedConditions { get; set; }
        /// <summary>
        /// The constructor fills all three parts with fresh instances, so none of them is null
        /// until a setter replaces it.
        /// </summary>
        public Bearing()
        {
            LayeredSubstrata = new LayeredSubstrata();
            DrainedCondition = new DrainedCondition();
            UndrainedConditions = new UndrainedConditions();
        }
    }
}
