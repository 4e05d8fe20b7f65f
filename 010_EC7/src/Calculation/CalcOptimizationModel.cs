/*
 * Searches for workable foundation dimensions by repeatedly running the serviceability or ultimate
 * limit state checks on a cloned work model and resizing it between runs. CalcOptimization first
 * snapshots the starting dimensions. Each pass then fetches the critical load combinations and
 * records the pass into a list. If a ratio exceeds 1, or the loop is in its effective mode, it
 * resizes through ChangeDimension, ReduceOptimization or a constant-volume reset and evaluates
 * again. The loop ends when a pass succeeds outside effective mode, when a limit state model
 * returns no combinations, when an exception is caught, or after more than 100 recorded passes;
 * the snapshot then becomes the work model's optimization settings again.
 */
using EC7.Controls;
using EC7.Models;
using static EC7.Calculation.Calc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcOptimizationModel
        {
            /// <summary>
            /// Returns optimizationModal, the object handed to every optimization.Add call and
            /// filled directly by the catch blocks, with ReTry set. The loop has two modes.
            /// Normally it resizes while a check fails and stops on the first pass where all checks
            /// succeed. If the very first pass already succeeds, effective mode starts: resizing
            /// continues while the checks succeed, until one fails. That failure ends effective
            /// mode, so the next successful pass ends the loop.
            /// </summary>
            public static OptimizationModal CalcOptimization(WorkModel wm, CalculationType calculationType)
            {
                // One entry is added per evaluated pass; its count drives both the 100-pass cap
                // and the first-pass test that switches effective mode on.
                List<OptimizationModal> optimization = new List<OptimizationModal>();
                // goBack means the last pass found no ratio above 1; effective is the mode
                // described above and is passed to ChangeDimension; stop ends the loop when no
                // critical combinations come back.
                bool goBack = false, effective = false, stop = false;
                double leftMove;
                // All resizing happens on the object returned by wm.Clone(), not on wm itself.
                WorkModel tmpWork = (WorkModel)wm.Clone();
                // oldOptimizationModal snapshots the starting dimensions; it is installed as
                // tmpWork.OptimizationModal by the constant-volume reset and again in the finally
                // block.
                OptimizationModal optimizationModal = new OptimizationModal(), oldOptimizationModal = new OptimizationModal();
                oldOptimizationModal.B = tmpWork.GeometryModel.B;
                oldOptimizationModal.H = tmpWork.GeometryModel.H;
                oldOptimizationModal.A = tmpWork.FoundationModel.A;
                oldOptimizationModal.LH = tmpWork.FoundationModel.LH;
                // dL is only captured when isHmin is set or the connection is circular, and L0
                // only for non-circular connections; the other fields keep their defaults.
                if (tmpWork.GeometryModel.isHmin || tmpWork.FoundationModel.eConnectionType == EConnectionType.Circular)
                {
                    oldOptimizationModal.dL = tmpWork.FoundationModel.dL;
                }
                if (tmpWork.FoundationModel.eConnectionType!=EConnectionType.Circular)
                {
                    oldOptimizationModal.L0 = tmpWork.FoundationModel.L0;
                }
                if (tmpWork.GeometryModel.eColumnType == EColumnType.Two)
                {
                    // For two columns a0 is eM minus LH, e.g. eM 2.0 and LH 0.8 give a0 = 1.2.
                    oldOptimizationModal.a0 = tmpWork.GeometryModel.eM - tmpWork.FoundationModel.LH;
                }
                // Height above the foundation: geometry H 1.5 with foundation H 0.5 gives H0 =
                // 1.0.
                oldOptimizationModal.H0 = tmpWork.GeometryModel.H - tmpWork.FoundationModel.H;
                if (tmpWork.GeometryModel.eConnectionType== EConnectionType.Strip)
                {
                    oldOptimizationModal.Bi0 = 1;
                }
                // Equivalent to H/2 + (kz - 1) * foundation H; e.g. H 1.2, kz 0.5 and foundation H
                // 0.4 give 0.6 + 0.2 - 0.4 = 0.4.
                oldOptimizationModal.e0 = tmpWork.GeometryModel.H / 2 + tmpWork.FoundationModel.kz * tmpWork.FoundationModel.H - tmpWork.FoundationModel.H;
                oldOptimizationModal.ĝD = tmpWork.FoundationModel.ĝD;
                oldOptimizationModal.M0 = tmpWork.GeometryModel.Lp;
                oldOptimizationModal.D0 = tmpWork.GeometryModel.De;
                oldOptimizationModal.Mm0 = tmpWork.GeometryModel.h1;
                oldOptimizationModal.l0 = tmpWork.FoundationModel.l0;
                // The step starts from the configured Step and is replaced by 0.01 whenever the
                // constant-volume reset runs.
                leftMove = tmpWork.OptimizationModal.Step;

                try
                {
                    #region move
                    do
                    {
                        // Caps the search: after more than 100 recorded passes, goBack is set and
                        // this break leaves the do loop directly, after a warning.
                        if (optimization.Count > 100)
                        {
                            goBack = true;
                            Msg.Warning(Loc.OptimizeExceedError);
                            break;
                        }
                        // Every continue below jumps to the while condition with goBack false, so
                        // another pass follows; a plain break only leaves the switch.
                        switch (calculationType)
                        {
                            case CalculationType.SLS:
                                var criticalLC = CalcServiceabilityLimitStateModel.CriticalLoadCombination(tmpWork);
                                // With no critical combinations there is nothing to size against;
                                // stop makes the check after the switch leave the loop.
                                if (criticalLC == null)
                                {
                                    goBack = true;
                                    stop = true;
                                    break;
                                }
                                // The pass is recorded before its ratios are judged, so every
                                // evaluated pass counts toward the cap and the first-pass test,
                                // whether it succeeds or not.
                                optimization.Add(tmpWork, new OptimizationModal(), optimizationModal);
                                // Max throws InvalidOperationException on an empty list, which
                                // ends the loop through the second catch block.
                                var maxComb = criticalLC.Max(c => c.Ratio);
                                var maxApply = criticalLC.Max(c => c.RatioApply);
                                // Resize when either the combination ratio or the applied ratio
                                // exceeds 1, or when effective mode keeps resizing a design that
                                // already succeeds.
                                if ((maxComb > 1 || maxApply > 1) || effective)
                                {
                                    // A failing check ends effective mode, so the next successful
                                    // pass sets goBack and the loop ends.
                                    if ((maxComb > 1 || maxApply > 1))
                                    {
                                        effective = false;
                                    }
                                    // This case reads ConstantVolume from the optimization
                                    // settings cast to DesignOptimization; the ULS case reads it
                                    // from GeometryModel. When it applies, the dimensions are not
                                    // changed. The snapshot instead becomes the live settings with
                                    // a 0.01 step. Because the snapshot object itself is assigned,
                                    // the ConstantVolume and Step writes also land in
                                    // oldOptimizationModal.
                                    if (!effective && ((DesignOptimization)tmpWork.OptimizationModal).ConstantVolume)
                                    {
                                        leftMove = 0.01;
                                        tmpWork.OptimizationModal = oldOptimizationModal;
                                        tmpWork.OptimizationModal.ConstantVolume = true;
                                        tmpWork.OptimizationModal.Step = leftMove;
                                    }
                                    else
                                    {
                                        // Applies one resize step of leftMove, passing the current
                                        // mode along.
                                        ChangeDimension(tmpWork, leftMove, effective, optimization);
                                    }
                                    goBack = false;
                                    continue;
                                }
                                else
                                    goBack = true;
                                // All SLS ratios are within 1; leaving the switch lets the
                                // first-pass test decide whether effective mode starts.
                                break;
                            default:
                                // The as cast yields null both when nothing is returned and when
                                // the result is not a List of this type; either way the loop
                                // stops.
                                List<UltimateLimitStateCriticalLC> ultimaCriticalLC = CalcUltimaLimitStateModel.CriticalLoadCombination(tmpWork) as List<UltimateLimitStateCriticalLC>;
                                if (ultimaCriticalLC == null)
                                {
                                    goBack = true;
                                    stop = true;
                                    break;
                                }
                                // Recorded on every pass, as in the SLS case.
                                optimization.Add(tmpWork, new OptimizationModal(), optimizationModal);
                                var maxUlsComb = 0.0;
                                // The main ULS ratio is checked first; the sliding, overturning
                                // and G-type checks below only run once it is within 1.
                                maxUlsComb = ultimaCriticalLC.Max(c => c.Ratio);
                                //ULS
                                if (maxUlsComb > 1 || effective)
                                {
                                    if (maxUlsComb > 1)
                                    {
                                        // A failure during effective mode leaves effective mode
                                        // through a different path. It calls ReduceOptimization
                                        // with the recorded passes, not ChangeDimension, and then
                                        // evaluates again.
                                        if (effective)
                                        {
                                            ReduceOptimization(optimization, tmpWork);
                                            effective = false;
                                            continue;
                                        }
                                    }
                                    // Same constant-volume reset as in the SLS case, except that
                                    // AdjustHFd runs on the work model after the snapshot is
                                    // installed.
                                    if (!effective && tmpWork.GeometryModel.ConstantVolume)
                                    {
                                        leftMove = 0.01;
                                        tmpWork.OptimizationModal = oldOptimizationModal;
                                        AdjustFoundationModel.AdjustHFd(tmpWork);
                                        tmpWork.OptimizationModal.ConstantVolume = true;
                                        tmpWork.OptimizationModal.Step = leftMove;
                                    }
                                    else
                                        ChangeDimension(tmpWork, leftMove, effective, optimization);
                                    goBack = false;
                                    continue;
                                }
                                else
                                {
                                    // The main ratio is within 1; goBack stays true unless a later
                                    // check resizes and continues.
                                    goBack = true;
                                }
                                //SLS
                                var otherCriticalLC = ultimaCriticalLC.Where(c => c.isExtraSlsSlid_Sid);
                                if (otherCriticalLC.Count() > 0)
                                {
                                    // Non-circular connections check the combination ratio and
                                    // then the applied ratio; circular connections check only the
                                    // applied ratio.
                                    if (tmpWork.GeometryModel.eConnectionType != EConnectionType.Circular)
                                    {
                                        // Each combination's worst sliding ratio is scaled by
                                        // Gamma0d before the comparison with 1, e.g. 0.95 * 1.1 =
                                        // 1.045 fails. ChangeDimension receives null instead of
                                        // the recorded list in these sliding checks.
                                        maxUlsComb = otherCriticalLC.Max(c => (c.Slidingcheck.Max(s => s.RatioComb) * tmpWork.GeometryModel.Gamma0d));
                                        if (maxUlsComb > 1 || effective)
                                        {
                                            if (maxUlsComb > 1)
                                            {
                                                effective = false;
                                            }
                                            if (!effective && tmpWork.GeometryModel.ConstantVolume)
                                            {
                                                leftMove = 0.01;
                                                tmpWork.OptimizationModal = oldOptimizationModal;
                                                AdjustFoundationModel.AdjustHFd(tmpWork);
                                                tmpWork.OptimizationModal.ConstantVolume = true;
                                                tmpWork.OptimizationModal.Step = leftMove;
                                            }
                                            else
                                                ChangeDimension(tmpWork, leftMove, effective, null);
                                            goBack = false;
                                            continue;
                                        }
                                        else
                                            goBack = true;
                                        // Reached only when the combination ratio was within 1;
                                        // the applied ratio gets the same Gamma0d scaling.
                                        maxUlsComb = otherCriticalLC.Max(c => (c.Slidingcheck.Max(s => s.RatioApply) * tmpWork.GeometryModel.Gamma0d));
                                        if (maxUlsComb > 1 || effective)
                                        {
                                            if (maxUlsComb > 1)
                                            {
                                                effective = false;
                                            }
                                            if (!effective && tmpWork.GeometryModel.ConstantVolume)
                                            {
                                                leftMove = 0.01;
                                                tmpWork.OptimizationModal = oldOptimizationModal;
                                                AdjustFoundationModel.AdjustHFd(tmpWork);
                                                tmpWork.OptimizationModal.ConstantVolume = true;
                                                tmpWork.OptimizationModal.Step = leftMove;
                                            }
                                            else
                                                ChangeDimension(tmpWork, leftMove, effective, null);
                                            goBack = false;
                                            continue;
                                        }
                                        else
                                            goBack = true;
                                    }
                                    else
                                    {
                                        // Circular case: only the scaled applied sliding ratio is
                                        // checked.
                                        maxUlsComb = otherCriticalLC.Max(c => (c.Slidingcheck.Max(s => s.RatioApply) * tmpWork.GeometryModel.Gamma0d));
                                        if (maxUlsComb > 1 || effective)
                                        {
                                            if (maxUlsComb > 1)
                                            {
                                                effective = false;
                                            }
                                            if (!effective && tmpWork.GeometryModel.ConstantVolume)
                                            {
                                                leftMove = 0.01;
                                                tmpWork.OptimizationModal = oldOptimizationModal;
                                                AdjustFoundationModel.AdjustHFd(tmpWork);
                                                tmpWork.OptimizationModal.ConstantVolume = true;
                                                tmpWork.OptimizationModal.Step = leftMove;
                                            }
                                            else
                                                ChangeDimension(tmpWork, leftMove, effective, null);
                                            goBack = false;
                                            continue;
                                        }
                                        else
                                            goBack = true;
                                    }
                                }
                                else
                                {
                                    //OverTurn
                                    var overTurnLC = ultimaCriticalLC.Where(c => c.IsOverTurn);
                                    // Overturning is only checked when no combination is flagged
                                    // for the extra sliding check, because it sits in that check's
                                    // else branch.
                                    if (overTurnLC.Count() > 0)
                                    {
                                        if (tmpWork.GeometryModel.eConnectionType != EConnectionType.Circular)
                                        {
                                            // The combination with the highest rounded applied
                                            // ratio can differ from the one with the highest
                                            // rounded combination ratio; each supplies the maximum
                                            // of its own kind.
                                            var maxUlsCombLC = overTurnLC.OrderByDescending(c => c.RatioRoundApply).FirstOrDefault();
                                            var maxUltsCombLC = overTurnLC.OrderByDescending(c => c.RatioRoundComb).FirstOrDefault();
                                            var maxTurnComb = maxUltsCombLC.Slidingcheck.Max(s => s.RatioComb);
                                            var maxTurnApply = maxUlsCombLC.Slidingcheck.Max(s => s.RatioApply);
                                            // Unlike the sliding and G-type checks, these ratios
                                            // are compared with 1 without Gamma0d scaling.
                                            if (maxTurnComb > 1 || maxTurnApply > 1 || effective)
                                            {
                                                if (maxTurnComb > 1 || maxTurnApply > 1)
                                                {
                                                    effective = false;
                                                }
                                                if (!effective && tmpWork.GeometryModel.ConstantVolume)
                                                {
                                                    leftMove = 0.01;
                                                    tmpWork.OptimizationModal = oldOptimizationModal;
                                                    AdjustFoundationModel.AdjustHFd(tmpWork);
                                                    tmpWork.OptimizationModal.ConstantVolume = true;
                                                    tmpWork.OptimizationModal.Step = leftMove;
                                                }
                                                else
                                                    ChangeDimension(tmpWork, leftMove, effective, optimization);
                                                goBack = false;
                                                continue;
                                            }
                                            else
                                                goBack = true;
                                        }
                                        else
                                        {
                                            // Circular case: only the applied ratio of the
                                            // combination with the highest rounded applied ratio
                                            // is checked.
                                            var maxUlsCombLC = overTurnLC.OrderByDescending(c => c.RatioRoundApply).FirstOrDefault();
                                            var maxTurnApply = maxUlsCombLC.Slidingcheck.Max(s => s.RatioApply);
                                            if (maxTurnApply > 1 || effective)
                                            {
                                                if (maxTurnApply > 1)
                                                {
                                                    effective = false;
                                                }
                                                if (!effective && tmpWork.GeometryModel.ConstantVolume)
                                                {
                                                    leftMove = 0.01;
                                                    tmpWork.OptimizationModal = oldOptimizationModal;
                                                    AdjustFoundationModel.AdjustHFd(tmpWork);
                                                    tmpWork.OptimizationModal.ConstantVolume = true;
                                                    tmpWork.OptimizationModal.Step = leftMove;
                                                }
                                                else
                                                    ChangeDimension(tmpWork, leftMove, effective, optimization);
                                                goBack = false;
                                                continue;
                                            }
                                            else
                                                goBack = true;
                                        }
                                    }
                                }
                                // G-type combinations are checked after whichever of the sliding
                                // or overturning blocks ran, provided it did not continue.
                                var gTypeCriticalLC = ultimaCriticalLC.Where(c => c.IsGType);
                                if (gTypeCriticalLC.Count() > 0)
                                {
                                    // Uses each combination's worst rounded applied sliding ratio
                                    // scaled by Gamma0d, e.g. 0.92 * 1.1 = 1.012 fails.
                                    var maxGTypeUls = gTypeCriticalLC.Max(c => (c.Slidingcheck.Max(s => s.RatioRoundApply) * tmpWork.GeometryModel.Gamma0d));
                                    if (maxGTypeUls > 1 || effective)
                                    {
                                        if (maxGTypeUls > 1)
                                        {
                                            effective = false;
                                        }
                                        if (!effective && tmpWork.GeometryModel.ConstantVolume)
                                        {
                                            leftMove = 0.01;
                                            tmpWork.OptimizationModal = oldOptimizationModal;
                                            AdjustFoundationModel.AdjustHFd(tmpWork);
                                            tmpWork.OptimizationModal.ConstantVolume = true;
                                            tmpWork.OptimizationModal.Step = leftMove;
                                        }
                                        else
                                            ChangeDimension(tmpWork, leftMove, effective, optimization);
                                        // Every resizing branch clears goBack before continuing,
                                        // so the while condition keeps the loop running.
                                        goBack = false;
                                        continue;
                                    }
                                    else
                                        goBack = true;
                                }
                                // Every ULS check is within 1 here, so goBack is true.
                                break;
                        }
                        // Set only when a limit state model returned no combinations.
                        if (stop)
                        {
                            break;
                        }
                        // A count of one means the starting design succeeded at once; effective
                        // mode then starts and keeps the loop going through the while condition.
                        if (optimization.Count == 1)
                        {
                            if (goBack)
                            {
                                effective = true;
                            }
                        }
                    } while (!goBack || effective);
                }
                catch (NullReferenceException)
                {
                    // A NullReferenceException anywhere in the loop ends it. The current A, LH, B
                    // and geometry H are written into the returned object, which is also appended
                    // to the list.
                    optimizationModal.A = tmpWork.FoundationModel.A;
                    optimizationModal.LH = tmpWork.FoundationModel.LH;
                    optimizationModal.B = tmpWork.GeometryModel.B;
                    optimizationModal.H = tmpWork.GeometryModel.H;
                    optimization.Add(optimizationModal);
                }
                catch (InvalidOperationException)
                {
                    // Raised, for example, by Max over an empty set; records the same fields, but
                    // H here comes from FoundationModel, not GeometryModel.
                    optimizationModal.B = tmpWork.GeometryModel.B;
                    optimizationModal.H = tmpWork.FoundationModel.H;
                    optimizationModal.LH = tmpWork.FoundationModel.LH;
                    optimizationModal.A = tmpWork.FoundationModel.A;
                    optimization.Add(optimizationModal);
                }
                finally
                {
                    // Strip connections get Bi0 = 1 on the current settings before they are
                    // replaced. The snapshot already has Bi0 = 1 when GeometryModel's connection
                    // type is strip.
                    if (tmpWork.FoundationModel.eConnectionType == EConnectionType.Strip)
                    {
                        tmpWork.OptimizationModal.Bi0 = 1;
                    }
                    // Runs on every exit path, including the 100-pass cap and both caught
                    // exceptions, so the work model always ends with the starting snapshot as its
                    // settings.
                    tmpWork.OptimizationModal = oldOptimizationModal;
                }
                // ReTry is set on every return; the dimensions in optimizationModal are whatever
                // the Add calls or a catch block wrote into it.
                optimizationModal.ReTry = true;
                return optimizationModal;
                #endregion
            }

            /// <summary>
            /// Applies one resize step of leftMove. Non-circular foundations change B, then L for
            /// all but strip connections, then H. Circular foundations go through
            /// ChangeDimensionCircular alone. The connection type is read from FoundationModel, as
            /// in the finally block above.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void ChangeDimension(WorkModel tmpWork, double leftMove, bool effective, List<OptimizationModal> optimization)
            {
                if (tmpWork.FoundationModel.eConnectionType != EConnectionType.Circular)
                {
                    ChangeDimensionB(tmpWork, leftMove, effective);
                    if (tmpWork.FoundationModel.eConnectionType != EConnectionType.Strip)
                        ChangeDimensionL(tmpWork, leftMove, effective);
                    ChangeDimensionH(tmpWork, leftMove, effective);
                }
                else
                {
                    ChangeDimensionCircular(tmpWork, leftMove, effective);
                }

            }
        }

    }
}
