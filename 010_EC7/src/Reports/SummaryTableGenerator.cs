using System;
using System.Collections.Generic;
using System.Linq;
using EC7.Calculation;
using EC7.Models;
using RptMsg = BraveRex.Common.Properties.Resources;

namespace EC7.Reports
{
    /// <summary>
    /// The report's summary table: one verdict per check, under the field's name. A check this
    /// program does not make, or whose search found nothing, is left empty.
    /// </summary>
    public class SummaryTableGenerator
    {
        public string resist;
        public string bearingCapacity;
        public string isolatedFoundation;
        public string behaviour;
        public string reinforcement;
        public string consolZone;
        public string punching;
        public string settlement;
        public string sliding;
        public string uplift;
        public string overturning;
        public string bearingSber;
        public string bearingAn;

        /// <summary>
        /// Gives each check's verdict over the critical combinations of the ultimate limit state,
        /// the serviceability limit state and the reinforcement design. The searches leave
        /// Calc.warnings as the calculation set it.
        /// </summary>
        public static void CriticalSummaryTable(WorkModel model,
            out string resist, out string bearingCapacity, out string isolatedFoundation, out string behaviour,
            out string reinforcement, out string consolZone, out string punching, out string settlement,
            out string sliding, out string uplift, out string overturning, out string bearingSber, out string bearingAn)
        {
            int warnings = Calc.warnings;
            var uls = Search(() => Calc.CalcUltimaLimitStateModel.CriticalLoadCombination(model));
            var sls = Search(() => Calc.CalcServiceabilityLimitStateModel.CriticalLoadCombination(model));
            var rf = Search(() => Calc.CalcReinforcementModel.CriticalLoadCombination(model));
            Calc.warnings = warnings;

            bearingCapacity = Verdict(uls, lc => lc.Layeredsubstrata == null || lc.Layeredsubstrata.qultCondition);
            sliding = Verdict(uls, lc => (lc.Slidingcheck ?? new List<SlidingCheck>()).All(c => c.HdCondition));
            overturning = Verdict(uls, lc => lc.Overturningcheck == null
                || (model.FoundationModel.ColumnType == EColumnType.One ? lc.Overturningcheck.MxOCondition : lc.Overturningcheck.MOTCondition));
            uplift = Verdict(uls, lc => lc.Failurebyuplift == null || lc.Failurebyuplift.VdstdCondition);
            settlement = Verdict(sls, lc => (lc.SettlementValid == null || lc.SettlementValid.SCondition)
                && (lc.DifferentialSettlementValid == null || lc.DifferentialSettlementValid.SCondition));
            reinforcement = Verdict(rf, lc => lc.BendingMomentsValid == null
                || (lc.BendingMomentsValid.AsxreqCondition && lc.BendingMomentsValid.AsyreqCondition));
            punching = Verdict(rf, lc => lc.PunchingShearValid == null || lc.PunchingShearValid.VRdcCondition);
            resist = isolatedFoundation = behaviour = consolZone = bearingSber = bearingAn = string.Empty;
        }

        /// <summary>The search's combinations; a failed search gives none.</summary>
        private static List<T> Search<T>(Func<IEnumerable<T>> search)
        {
            try
            {
                return search()?.ToList() ?? new List<T>();
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }

        /// <summary>Passed when every combination passes, failed otherwise; empty with none.</summary>
        private static string Verdict<T>(List<T> combinations, Func<T, bool> passes)
        {
            if (combinations.Count == 0)
                return string.Empty;
            return combinations.All(passes) ? RptMsg.CalcSucceededRptMsg : RptMsg.CalcFailedRptMsg;
        }
    }
}
