/*
 * Holds the ultimate-limit-state results of one critical load combination and derives summary
 * values from them. The constructor creates empty result lists and the overturning, uplift and
 * layered-substrata objects, but leaves Load_eccentricity, Stresses_distribution and CurrentLC
 * null until a caller assigns them. Getters that read Load_eccentricity or the first sliding check
 * return 0 when it is missing. The maxima over the result lists return 0 when a list is empty.
 * Bearingcapacitycheck and FoundationPressureLimitState combine the drained and undrained lists
 * into a new object on each read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace EC7.Models
{
    public class UltimateLimitStateCriticalLC
    {
        /// <summary>
        /// The lists start empty rather than null, so the Max getters and Bearingcapacitycheck can
        /// read Count and call Select on them without a null check.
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

        // The checks read the same objects under these names.
        public ECriticalLoadCombinations Code { get { return CriticalLoadCombinations; } }
        public LoadEccentricity LoadEccentricity { get { return Load_eccentricity; } }
        public StressesDistribution StressesDistribution { get { return Stresses_distribution; } }
        public FailureByUplift FailureByUplift { get { return Failurebyuplift; } }

        // Values the ULS calculation stores per load combination.
        public double Area_A { get { return Load_eccentricity == null ? 0 : Load_eccentricity.A; } }
        public double CRxpk { get; set; }
        public double CRypk { get; set; }
        public double G1xd { get; set; }
        public double G1yd { get; set; }
        public double G2xd { get; set; }
        public double G2yd { get; set; }
        public double Ed { get; set; }
        public double Rd { get; set; }
        public double Ratio { get; set; }
        /// <summary>
        /// These three read only the first sliding check and give 0 when Slidingcheck is null or
        /// empty.
        /// </summary>
        public double Rpyd { get { return SlidingCheck == null ? 0 : SlidingCheck.Rpyd; } }
        public double Rya { get { return SlidingCheck == null ? 0 : SlidingCheck.Rya; } }
        public double Ryres { get { return SlidingCheck == null ? 0 : SlidingCheck.Ryres; } }
        public double eTx { get { return Load_eccentricity == null ? 0 : Load_eccentricity.eTx; } }
        public double eTy { get { return Load_eccentricity == null ? 0 : Load_eccentricity.eTy; } }
        public double Overturningba { get; set; }
        public bool IsGType { get; set; }
        public bool IsOverTurn { get; set; }
        public bool OverTurningValid { get; set; }
        public bool isExtraSlsSlid_Sid { get; set; }

        /// <summary>
        /// Returns the largest drained qultProportion, or 0 for an empty list; with proportions 0.4
        /// and 0.7 it returns 0.7. The list must not be null, because Count is read directly. The
        /// other four maxima work the same way on their own lists.
        /// </summary>
        public double GetMaxDrainedCondition
        {
            get { return (Drainedcondition.Count > 0) ? Drainedcondition.Max(a => a.qultProportion) : 0; }
        }
        public double GetMaxUndrainedConditions
        {
            get { return (Undrainedconditions.Count > 0) ? Undrainedconditions.Max(a => a.qultProportion) : 0; }
        }
        public double GetMaxSlidingCheckHd
        {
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
        /// <summary>
        /// MemberwiseClone copies fields shallowly, so the clone shares its lists, CurrentLC and
        /// check objects with the original; adding to Drainedcondition on either one changes both.
        /// </summary>
        public UltimateLimitStateCriticalLC Clone()
        {
            return (UltimateLimitStateCriticalLC)MemberwiseClone();
        }

        /// <summary>The column loads of the current load case.</summary>
        public IList<ColumnLoads> CollectionColumnLoads { get { return CurrentLC.CollectionColumnLoads; } }
        public StressesDistribution BearingPressure { get { return Stresses_distribution; } }
        public double RatioRoundApply { get; set; }
        public double RatioRoundComb { get; set; }
        public SlidingCheck SlidingCheck { get { return Slidingcheck == null ? null : Slidingcheck.FirstOrDefault(); } }
        /// <summary>
        /// Builds a new AnalysisResults from CurrentLC on every read, so CurrentLC must be set
        /// first.
        /// </summary>
        public AnalysisResults AnalysisResults { get { return new AnalysisResults(CurrentLC); } }

        public BearingCapacityCheck Bearingcapacitycheck
        {
            get
            {
                // Gathers every qultD from both condition lists, so Value is the smallest of them;
                // drained 300 and 250 with undrained 280 give 250, and two empty lists give 0.
                // Check is the larger of the two maximum proportions.
                var qults = Drainedcondition.Select(a => a.qultD).Concat(Undrainedconditions.Select(a => a.qultD)).ToList();
                return new BearingCapacityCheck
                {
                    Check = System.Math.Max(GetMaxDrainedCondition, GetMaxUndrainedConditions),
                    Value = qults.Count > 0 ? qults.Min() : 0
                };
            }
        }

        public FoundationPressureLimitState FoundationPressureLimitState
        {
            // Utilization is the same number as Bearingcapacitycheck.Check: the larger of the
            // drained and undrained maxima.
            get { return new FoundationPressureLimitState { Utilization = System.Math.Max(GetMaxDrainedCondition, GetMaxUndrainedConditions) }; }
        }

        /// <summary>
        /// The combination's results for one column: its vertical force (TuA) and y reaction
        /// (RуAtenary), and the second column's vertical force, moment and y reaction of the
        /// current load case.
        /// </summary>
        public ResultStatement GetResultStatement(LCType type, ColumnLoads column, string key)
        {
            // TuA and RуAtenary come from the column passed in, while the B values come from
            // CurrentLC; both must be non-null.
            return new ResultStatement
            {
                TuA = column.V,
                TuB = CurrentLC.VB,
                MuB = CurrentLC.MyB,
                RуAtenary = column.Hy,
                RуBtenary = CurrentLC.HyB
            };
        }
    }
}
