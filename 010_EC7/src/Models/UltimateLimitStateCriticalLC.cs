using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace EC7.Models
{
    public class UltimateLimitStateCriticalLC
    {
        /// <summary>
        /// Every collection and check object is created up front so the getters never see null;
        /// Load_eccentricity, Stresses_distribution and CurrentLC start as null.
        /// </summary>
        public UltimateLimitStateCriticalLC()
        {
            Soilqult = new List<SoilQult>();
            Layeredsubstrata = new LayeredSubstrata();
            Overturningcheck = new OverturningCheck();
            Failurebyuplift = new FailureByUplift();
            Drainedcondition = new List<DrainedCondition>();
            Undrainedconditions = new List<UndrainedConditions>();
            Slidingcheck = new List<SlidingCheck>();
        }
        #region Properties
        public LoadEccentricity Load_eccentricity { get; set; }
        public StressesDistribution Stresses_distribution { get; set; }
        public LayeredSubstrata Layeredsubstrata { get; set; }
        public IList<DrainedCondition> Drainedcondition { get; set; }
        public IList<UndrainedConditions> Undrainedconditions { get; set; }
        public IList<SlidingCheck> Slidingcheck { get; set; }
        public OverturningCheck Overturningcheck { get; set; }
        public FailureByUplift Failurebyuplift { get; set; }
        public IList<SoilQult> Soilqult { get; set; }
        public Load CurrentLC { get; set; }
        public string LCNameX { get; set; }
        public string LCNameY { get; set; }

        public bool IsBelowLayer { get; set; }
        public bool IsSlidingX { get; set; }
        public bool IsOverturningX { get; set; }
        public ECriticalLoadCombinations CriticalLoadCombinations { get; set; }
        public bool IsCriticalLoadCombinations { get; set; }

        public double GetMaxDrainedCondition
        {
            // Returns 0 when no load combination was recorded, so an empty list reads as zero
            // utilisation rather than throwing from Max.
            get { return (Drainedcondition.Count > 0) ? Drainedcondition.Max(a => a.qultProportion) : 0; }
        }
        public double GetMaxUndrainedConditions
        {
            get { return (Undrainedconditions.Count > 0) ? Undrainedconditions.Max(a => a.qultProportion) : 0; }
        }
        public double GetMaxSlidingCheckHd
        {
            // HdProportion, HxdProportion and HydProportion are maximised separately, so the three
            // results may come from different load combinations.
            get { return (Slidingcheck.Count > 0) ? Slidingcheck.Max(a => a.HdProportion) : 0; }
        }
        public double GetMaxSlidingCheckHxd
        {
            get { return (Slidingcheck.Count > 0) ? Slidingcheck.Max(a => a.HxdProportion) : 0; }
        }
        public double GetMaxSlidingCheckHyd
        {
            get { return (Slidingcheck.Count > 0) ? Slidingcheck.Max(a => a.HydProportion) : 0; }
        }
        #endregion
        public UltimateLimitStateCriticalLC Clone()
        {
            // MemberwiseClone gives a shallow copy, so the clone shares its lists and check
            // objects with this instance; adding to Slidingcheck on one shows up in the other.
            return (UltimateLimitStateCriticalLC)MemberwiseClone();
        }
    }
}
