/*
 * Builds the template replacer for the reinforcement report of a work model. It computes the
 * critical load combinations, exposes their top loads through the out parameter, and then walks
 * each combination, adding dynamic blocks chosen by the member type, the foundation type, the
 * combination's check kind and whether stresses are distributed. Utilisation ratios are written as
 * rounded whole percentages, and stress charts are added as byte-array images. Once the loop ends,
 * slab and pile-cap model tables are added according to the reinforcement check type and to flags
 * set during the loop. In this method, replaser serves only as a switch for the circle and
 * punching-shear blocks.
 */
using System;
using System.Collections.Generic;
using BraveRex.Common;
using BraveRex.Controls;
using System.Runtime.CompilerServices;
using System.Windows;
using BraveRex.Reporting;
using static EC7.Calculation.Calc;
using Microsoft.Win32;
using System.Windows.Controls;
using EC7.Models;
using static EC7.Utils;
using System.Resources;
using GeoSoilProfile;
using MathNet.Numerics;

namespace EC7.Reports
{
    public static partial class ReportGenerator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StringReplacer GenerateReinforcementReport(WorkModel WorkModel, EC7.Models.EConnectionType connectionType, out IEnumerable<Load> load, StringReplacer replaser =null, SummaryTableGenerator summaryTableGenerator = null)
        {
            // Stays null when the calculation throws, so every later step must tolerate a null
            // list.
            List<ReinforcementCriticalLC> collReinfLC = null;
            try
            {
                collReinfLC = EC7.Calculation.Calc.CalcReinforcementModel.CriticalLoadCombination(WorkModel);
            }
            catch (Exception e)
            {
                // The failure is only shown to the user and is not rethrown, so a report is still
                // built, without any combination blocks.
                MessageBox.Show(e.ToString(), Res.Warning, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
            }

            load = ReportGenerator.TopLoads(collReinfLC);

            // The summary table uses the first critical combination; with no combinations it falls
            // back to a default-constructed object instead of failing.
            var reinfLC = (collReinfLC != null && collReinfLC.Count > 0) ? collReinfLC[0] : new ReinforcementCriticalLC();
            
            StringReplacer repMain = new StringReplacer();

            // A supplied summary generator takes precedence over the first combination as the
            // summary source.
            if (summaryTableGenerator != null)
                repMain.AddDynamicBlock("SammaryMainTable", summaryTableGenerator);
            else
            repMain.AddDynamicBlock("SammaryMainTable", reinfLC);
            
            StringReplacer BMRepls;
            
            StringReplacer BPRepls;
            StringReplacer PSRepls;

            StringReplacer VdRepls;
            bool SlabInCalc = false;
            bool PCapInCalc = false;
            // Coalescing to an empty list skips the loop when the calculation failed. Blocks are
            // added once per combination, so a block name can repeat.
            foreach (ReinforcementCriticalLC item in collReinfLC ?? new List<ReinforcementCriticalLC>())
            {
                // Fresh replacers are made on each pass so that values from one combination do not
                // leak into the next combination's blocks.
                BMRepls = new StringReplacer();
                VdRepls = new StringReplacer();
                
                BPRepls = new StringReplacer();
                PSRepls = new StringReplacer();

                // Besides adding the block, this remembers that a slab was calculated so the slab
                // model table is added after the loop.
                if (CheckMainModule.CheckCurrentStructuralMemberType(WorkModel) == ESourceCalc.Slab)
                {
                    repMain.AddDynamicBlock("SlabReinforcementSecondTable", item.BendingMomentsValid);
                    SlabInCalc = true;
                }
                if (CheckMainModule.CheckCurrentStructuralMemberType(WorkModel) == ESourceCalc.PileCap)
                {
                    repMain.AddDynamicBlock("PileCapReinforcementSecondTable", item.BendingMomentsValid);
                    PCapInCalc = true;
                }
                if (WorkModel.StructuralMemberModel.EStructuralMemberType == EStructuralMemberType.Strip &&
                    WorkModel.FoundationModel.eFoundationType != EFoundationType.Wall)
                {
                    // Required over provided area as a whole percent, for example 450 / 600 * 100
                    // = 75. Math.Round defaults to banker's rounding, so 62.5 becomes 62.
                    BPRepls.AddReplacementString("BearingMeasures1", ((int)Math.Round(item.BendingMomentsValid.Reinforcement.Verification.Asyreq / item.BendingMomentsValid.Reinforcement.Provided.Asyprov * 100.0)).ToString());
                    repMain.AddDynamicBlock("BearingStripReinfSecondTable", BPRepls);
                }

                if (item.IsDist == true)
                {
                    // Distributed-stress combinations get a chart of their bending stress
                    // distribution along with the load name.
                    PSRepls.AddReplacementImageFromByteArray("StripLoccationFirst", (byte[])ChartReinforcementGenerator.GetBitmap(WorkModel, item.BendingMomentsValid.StressesDistribution));

                    PSRepls.AddReplacementString("NumLoad", item.CurrentLC.Name);
                    PSRepls.AddReplacementString("X", ((int)Math.Round(item.BendingMomentsValid.Reinforcement.Verification.Asyreq / item.BendingMomentsValid.Reinforcement.Required.Asy * 100.0)).ToString());

                    repMain.AddDynamicBlock("StripReinfFirstTable", PSRepls);
                }
                
                if (item.ReinforcementCheck == ECriticalLoadCombinationsReinforcment.RFCriticalLCforPunchingShear)
                {
                    // This uses the same BPRepls instance that the bearing-strip block may already
                    // hold in this iteration.
                    BPRepls.AddReplacementString("BearingMeasures2", ((int)Math.Round(item.BendingMomentsValid.Reinforcement.Verification.Asyreq / item.BendingMomentsValid.Reinforcement.Required.Asy * 100.0)).ToString());

                    // The punching block is left out when a summary generator is supplied.
                    if(summaryTableGenerator == null)
                    repMain.AddDynamicBlock("ReinfPunchingStripSecondTable", BPRepls);
                }

                if (item.ReinforcementCheck == ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginX)
                {
                    BMRepls.AddReplacementString("BearingMeasures3", ((int)Math.Round(item.BendingMomentsValid.Reinforcement.Verification.Asyreq / item.BendingMomentsValid.Reinforcement.Provided.Asyprov * 100.0)).ToString());
                        // Dividing by the conversion factor turns the base-unit area into square
                        // millimetres, rounded to whole mm². The provided area is not rounded
                        // before formatting.
                        BMRepls.AddReplacementString("Asyreq", FormatToString(Math.Round(item.BendingMomentsValid.Reinforcement.Required.Asy / ConversionFactors.Area.SquareMillimeterToBaseUnit, 0)));
                        BMRepls.AddReplacementString("Asyprov", FormatToString((item.BendingMomentsValid).Reinforcement.Provided.Asyprov / ConversionFactors.Area.SquareMillimeterToBaseUnit));

                        repMain.AddDynamicBlock("StripReinfUltSecondTable", BMRepls);
                }
                if (item.ReinforcementCheck == ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginY)
                {
                    repMain.AddDynamicBlock("StripReinfCrackSecondTable", item.BendingMomentsValid);
                }

                // Circular members get this block only when a replacer argument was passed.
                if (WorkModel.StructuralMemberModel.EStructuralMemberType == EStructuralMemberType.Circle && replaser != null)
                {
                    repMain.AddDynamicBlock("CircleReinfFirstTable", item.BendingMomentsValid);
                }

                // The two nested conditions together require a non-distributed combination, a
                // replacer argument and a non-circular member.
                if (item.IsDist == false && replaser != null)
                    if (WorkModel.StructuralMemberModel.EStructuralMemberType != EStructuralMemberType.Circle)
                {
                    VdRepls.AddReplacementImageFromByteArray("StripLoccationSecond", (byte[])ChartReinforcementGenerator.GetBitmap(WorkModel, item.PunchingShearValid.StressesDistribution));

                    VdRepls.AddReplacementString("NumLoad", item.CurrentLC.Name);
                    // Punching utilisation as a percent of shear resistance, for example VEdPrim
                    // 300 over VRdMax 400 gives 75.
                    VdRepls.AddReplacementString("X", ((int)Math.Round(item.PunchingShearValid.VEdPrim / item.PunchingShearValid.VRdMax * 100.0)).ToString());

                    repMain.AddDynamicBlock("StripReinfSecondTable", VdRepls);
                }
            }
            // Only the first matching check type adds model tables. In the default case, a table
            // is added either when the loop met that member kind or when the member type itself
            // matches.
            if (ReinforcementCheckType.IsDefault(WorkModel))
            {
                if (SlabInCalc || WorkModel.StructuralMemberModel.EStructuralMemberType == EStructuralMemberType.Slab)
                {
                    repMain.AddDynamicBlock("CalcReinfSlabModelTable", WorkModel.SlabModel);
                }
                if (PCapInCalc || WorkModel.StructuralMemberModel.EStructuralMemberType == EStructuralMemberType.PileCap)
                {
                    repMain.AddDynamicBlock("CalcReinfPileCapModelTable", WorkModel.PileCapModel);
                }
            }
            else if (ReinforcementCheckType.IsSlabAndPCapCheck(WorkModel))
            {
                repMain.AddDynamicBlock("CalcReinfSlabModelTable", WorkModel.SlabModel);

                repMain.AddDynamicBlock("CalcReinfPileCapModelTable", WorkModel.PileCapModel);
            }
            else if (ReinforcementCheckType.IsSlabCheck(WorkModel))
            {
                repMain.AddDynamicBlock("CalcReinfSlabModelTable", WorkModel.SlabModel);
            }
            else if (ReinforcementCheckType.IsPCapCheck(WorkModel))
            {
                repMain.AddDynamicBlock("CalcReinfPileCapModelTable", WorkModel.PileCapModel);
            }
            // The returned replacer holds only the dynamic blocks added above.
            return repMain;
        }
    }
}
