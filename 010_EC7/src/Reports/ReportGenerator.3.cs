/*
 * Builds the serviceability limit state section of a report as nested StringReplacer objects. It
 * asks the serviceability calculation for the critical load combinations of the work model and
 * returns their loads through the out parameter. Each settlement or differential-settlement result
 * becomes one repeated block holding percentage-of-limit figures, a pass or fail message with its
 * color, a calculations block, and, for settlement, one row per stress layer plus a soil drawing.
 * The caller may pass in an existing replacer so that these blocks are appended to a larger
 * report.
 */
using EC7.Models;
using EC7.TmpViewer;
using BraveRex.Reporting;
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace EC7.Reports
{
    public static partial class ReportGenerator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StringReplacer GenerateSLSReport(WorkModel WorkModel, out IEnumerable<Load> load, StringReplacer replaser = null, SummaryTableGenerator summaryTableGenerator = null)
        {
            string SuccessString;
            string FailedString;
            // Color values passed with the succeeded and failed messages, chosen per check by its
            // own condition flag.
            int TrueColor = 32768;
            int FalseColor = 16711680;
            StringReplacer r = null;
            List<ServiceabilityLimitStateCriticalLC> SLS = EC7.Calculation.Calc.CalcServiceabilityLimitStateModel.CriticalLoadCombination(WorkModel);

            // The out parameter is assigned before the null check below, so it is set even when
            // the method returns early.
            load = GetLoads(SLS);

            // A fresh replacer gets the logo picture; a replacer supplied by the caller is used as
            // it stands and is expected to carry its own.
            if (replaser == null)
            {
                r = new StringReplacer();
                r.AddReplacementString("sp.GeotechncialEngineerPicture", BraveRex.Common.Properties.Resources.EWTemplateLogo);
            }
            else
                r = replaser;
            // With no critical combinations the report gets no serviceability blocks, only the
            // logo when the replacer was created here.
            if (SLS == null) return r;
            StringReplacer sls;
            SuccessString = BraveRex.Common.Properties.Resources.CalcSucceededRptMsg;
            FailedString = BraveRex.Common.Properties.Resources.CalcFailedRptMsg;

            foreach (var item in SLS)
            {
                // The two type checks are independent, so an item matching neither type adds
                // nothing.
                if (item.CriticalLCType == ECriticalLoadCombinationsServiceability.SLSCriticalLCforSettlementcheck)
                {
                    sls = new StringReplacer();
                    AddCalculationsBlock(item.SettlementValid, sls, "sls.SettlementCalculations", true);
                    StringReplacer sp = new StringReplacer();

                    sls.AddReplacementString("sls.ServiceabilityLCId", item.CriticalLC.ToString(), null);
                    // Settlement is shown as a rounded percentage of its limit, for example total
                    // 18 against limit 25 gives 72.
                    sls.AddReplacementString("sls.ServiceabilityLCType", Math.Round(item.SettlementValid.TotalSettlement / item.SettlementValid.LimitValue * 100).ToString(), null);
                    sls.AddReplacementString("sls.SubSoilConditionColor", (item.SettlementValid.SCondition) ? SuccessString : FailedString, (item.SettlementValid.SCondition) ? TrueColor : FalseColor);

                    sp.AddReplacementString("sp.ServiceabilityLCId", item.CriticalLC.ToString(), null);
                    sp.AddReplacementString("sp.TotalSettlement", Math.Round(item.SettlementValid.TotalSettlement / item.SettlementValid.LimitValue * 100).ToString(), null);
                    sp.AddReplacementString("sp.TotalSettlementConditionColor", (((SettlementCheck)item.SettlementValid).SCondition) ? SuccessString : FailedString, (item.SettlementValid.SCondition) ? TrueColor : FalseColor);
                    // This summary row goes straight into the top-level replacer, while the
                    // detailed figures stay in the per-combination block.
                    r.AddDynamicBlock("sls.SettlementCheck", sp);
                    int schCount = 0;
                    foreach (StressesSettlement sch in item.SettlementValid.StressesSettlement)
                    {
                        // Rows are numbered from 1 in the order the stress layers are listed.
                        schCount++;
                        StringReplacer sch_sr = new StringReplacer();
                        sch_sr.AddReplacementString("sch.SettlementCount", schCount.ToString(), null);
                        sch_sr.AddReplacementString("sch.SecondaryStress", FormatToString(sch.Ssqr), null);
                        sch_sr.AddReplacementString("sch.PrimaryStress", sch.Spr.ToString(), null);
                        sch_sr.AddReplacementString("sch.Z", sch.Z.ToString(), null);
                        sch_sr.AddReplacementString("sch.Hi", sch.Hi.ToString(), null);
                        sch_sr.AddReplacementString("sch.Edef", sch.Edef.ToString(), null);
                        sch_sr.AddReplacementString("sch.Sz", sch.Sz.ToString(), null);
                        sch_sr.AddReplacementString("sch.Sc", sch.Sc.ToString(), null);
                        sch_sr.AddReplacementString("sch.Settlement", sch.Si.ToString(), null);
                        sls.AddDynamicBlock("sp.Settlements", sch_sr);
                    }

                    // The casts throw InvalidCastException if the soil data or the settlement
                    // result is not of the cast type.
                    var img = Draw.SoilDrawViewImage((SoilModel)WorkModel.SoilModelData, ((SettlementCheck)item.SettlementValid).StressesSettlement);
                    // The drawing arrives as bytes and is decoded into an Image; when it is null
                    // the image placeholder gets no value.
                    if (img != null)
                        sls.AddReplacementString("sls.Image", Image.FromStream(new MemoryStream(img)));
                    // Differential results are appended under the same block name, so both kinds
                    // appear in one sequence in the order of the critical list.
                    r.AddDynamicBlock("sp.SettlementPackageCheck", sls);
                }
                if (item.CriticalLCType == ECriticalLoadCombinationsServiceability.SLSCriticalLCforDifferentialSettlementcheck)
                {
                    var sEDScalar = new StringReplacer();
                    var sp = new StringReplacer();
                    sEDScalar.AddReplacementString("sps.ServiceabilityLCId", item.CriticalLC.ToString(), null);
                    // This figure is the excess over the limit as a percentage, for example value
                    // 12 against limit 10 gives 20, and value 8 gives -20.
                    sEDScalar.AddReplacementString("sps.ServiceabilityLCType", Math.Round((item.DifferentialSettlementValid.Value - item.DifferentialSettlementValid.LimitValue) / item.DifferentialSettlementValid.LimitValue * 100).ToString(), null);
                    sEDScalar.AddReplacementString("sps.ResultColor", item.DifferentialSettlementValid.Condition ? SuccessString : FailedString, item.DifferentialSettlementValid.Condition ? TrueColor : FalseColor);

                    sp.AddReplacementString("sps.DifferentialSettlementLimit", item.CriticalLC.ToString(), null);
                    sp.AddReplacementString("sps.DifferentialSettlementValue", Math.Round((item.DifferentialSettlementValid.Value - item.DifferentialSettlementValid.LimitValue) / item.DifferentialSettlementValid.LimitValue * 100).ToString(), null);
                    sp.AddReplacementString("sps.DifferentialSettlementDSColor", (((DifferentialSettlementCheck)item.DifferentialSettlementValid).SCondition) ? SuccessString : FailedString, (item.DifferentialSettlementValid.Condition) ? TrueColor : FalseColor);

                    // The calculations block is added after the scalar values, just before the
                    // block is attached to the report.
                    AddCalculationsBlock(item.DifferentialSettlementValid, sEDScalar, "sps.DifferentialSettlementCalculations", true);
                    r.AddDynamicBlock("sp.SettlementPackageCheck", sEDScalar);
                    r.AddDynamicBlock("sps.DifferentialSettlementCheck", sp);
                }
            }
            return r;
        }
    }
}
