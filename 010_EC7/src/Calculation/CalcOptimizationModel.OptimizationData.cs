/*
 * Saves, restores and steps a foundation's dimensions during optimization, and reads single values
 * from limit-state check results. CreateOptimizationData copies the current FoundationModel
 * dimensions into an OptimizationModal snapshot. AddToOptimizationData numbers that snapshot and
 * appends a clone of it to the history list. AddBackMainDimensions writes one snapshot back onto
 * the model, and UpdateParametrForGeneratedCalculation does the same from the second-last history
 * entry. ChangeDimensionCircular grows or shrinks a circular foundation by one step and keeps the
 * column offset consistent with De. ReleaseFixedDimensions clears the fix flags that the stepping
 * and restoring code reads.
 */
using System;
using System.Collections.Generic;
using EC7.Models;
using System.Runtime.CompilerServices;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcOptimizationModel
        {
            /// <summary>
            /// Moves R and h by one GRAD step; each step applies only when ConsiderOptimization is
            /// on and the matching isFix flag is off. The h step is also skipped once R/h is 4 or
            /// more, and that ratio uses the R already changed in this call: R=2 and h=0.5 give 4,
            /// so h stays. In forward mode either the column offset (ex1, ey) or De is then brought
            /// back in line; in reverse mode neither is touched.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void ChangeDimensionCircular(WorkModel model, double GRAD, bool reverse)
            {
                double angle = 0;
                double a = 0, c = 0;

                {
                    // Reverse steps R down by GRAD unless isFixR is set, like the forward
                    // branch, and does not move the column or recompute De.
                    if (reverse)
                    {
                        // V pripade ct.1 R = R - stepR
                        model.FoundationModel.R -=
                            model.DesignParamModel.Optimization.ConsiderOptimization &&
                            !model.FoundationModel.isFixR ? GRAD : 0;
                        // Because R was just decreased, shrinking R can bring R/h under 4 and
                        // allow the h step in the same call.
                        model.FoundationModel.h -=
                            model.DesignParamModel.Optimization.ConsiderOptimization &&
                            !model.FoundationModel.isFixh &&
                            model.FoundationModel.R / model.FoundationModel.h < 4 ?
                            GRAD : 0;
                    }
                    else
                    {
                        // V pripade ct.2 R = R + stepR
                        model.FoundationModel.R += model.DesignParamModel.Optimization.ConsiderOptimization &&
                            !model.FoundationModel.isFixR ? GRAD : 0;
                        model.FoundationModel.h +=
                            model.DesignParamModel.Optimization.ConsiderOptimization &&
                            !model.FoundationModel.isFixh &&
                            model.FoundationModel.R / model.FoundationModel.h < 4 ?
                            GRAD : 0;

                        // With De fixed, the column is moved so that it sits at distance R - De
                        // from the centre, along its previous direction.
                        if (model.FoundationModel.isFixDe)
                        {
                            // vypocet uhlu
                            a = model.FoundationModel.ey / model.FoundationModel.ex1;
                            // Atan only returns angles in (-pi/2, pi/2), so the sign of ex1 is
                            // applied separately below to keep the column on its original side. If
                            // ex1 is 0, ey/ex1 is infinite, or NaN when ey is 0 too; then the
                            // column has no direction and stays at the centre.
                            angle = double.IsNaN(a) ? 0 : Math.Atan(a);
                            c = double.IsNaN(a) ? 0 : model.FoundationModel.R - model.FoundationModel.De;

                            // Worked example: ex1=3, ey=4, R=10, De=2 give angle≈0.927 and c=8, so
                            // ex1=4.8 and ey=6.4. With ex1=-3 and ey=4, a=-4/3, and the negation
                            // gives ex1=-4.8 and ey=6.4, which keeps the original quadrant.
                            if (model.FoundationModel.ex1 < 0)
                            {
                                model.FoundationModel.ex1 = -1 * c * Math.Cos(angle);
                                model.FoundationModel.ey = -1 * c * Math.Sin(angle);
                            }
                            else
                            {
                                model.FoundationModel.ex1 = c * Math.Cos(angle);
                                model.FoundationModel.ey = c * Math.Sin(angle);
                            }
                        }
                        else if (model.DesignParamModel.Optimization.RestrictionInOneWay)
                        {
                            // Otherwise, under a one-way restriction, the column stays where it is
                            // and De becomes R minus the column's distance from the centre: R=10,
                            // ex1=3, ey=4 give De=5.
                            model.FoundationModel.De = model.FoundationModel.R -
                                Math.Sqrt(Math.Pow(model.FoundationModel.ex1, 2) + Math.Pow(model.FoundationModel.ey, 2));
                        }
                    }
                }
                return;
            }

            /// <summary>
            /// Snapshots the current dimensions into optimizationModel. It writes only the fields
            /// that fit the current connection type, foundation type and RestrictionInOneWay
            /// setting; fields it does not write keep whatever the object already held.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void CreateOptimizationData(
             WorkModel model,
             OptimizationModal optimizationModel)
            {
                {
                    optimizationModel.h0 = model.FoundationModel.h;

                    if (model.FoundationModel.eConnectionType == EConnectionType.Circular)
                    {
                        optimizationModel.R0 = model.FoundationModel.R;
                    }
                    else
                    {
                        optimizationModel.B0 = model.FoundationModel.B;
                        // Strip foundations store no L, so L0 keeps its previous value.
                        if (model.FoundationModel.eConnectionType != EConnectionType.Strip)
                            optimizationModel.L0 = model.FoundationModel.L;
                    }
                    optimizationModel.ey0 = model.FoundationModel.ey;
                    optimizationModel.ex10 = model.FoundationModel.ex1;
                    optimizationModel.ex20 = model.FoundationModel.ex2;
                    // De0 is taken for every connection type, but AddBackMainDimensions restores
                    // it only for circular ones.
                    optimizationModel.De0 = model.FoundationModel.De;

                    if (model.DesignParamModel.Optimization.RestrictionInOneWay)
                    {
                        optimizationModel.Bu0 = model.FoundationModel.Bu;
                        optimizationModel.Bb0 = model.FoundationModel.Bb;
                        optimizationModel.Ll0 = model.FoundationModel.Ll;
                        optimizationModel.Lp0 = model.FoundationModel.Lp;
                    }
                    if (model.FoundationModel.eFoundationType == EFoundationType.Stepped
                        || model.FoundationModel.eFoundationType == EFoundationType.Trapezoidal)
                    {
                        optimizationModel.h10 = model.FoundationModel.h1;
                        // The second height is stored as the remainder h - h1 rather than read
                        // from h2: h=1.2 and h1=0.5 give h20=0.7 whatever h2 holds.
                        optimizationModel.h20 = model.FoundationModel.h - model.FoundationModel.h1;
                        optimizationModel.B10 = model.FoundationModel.B1;
                        optimizationModel.L10 = model.FoundationModel.L1;
                    }
                }
            }

            /// <summary>
            /// Writes a CreateOptimizationData snapshot back onto the model; a null snapshot leaves
            /// the model unchanged. The connection-type, foundation-type and RestrictionInOneWay
            /// conditions are read again at restore time. If they changed after the snapshot was
            /// taken (ReleaseFixedDimensions clears RestrictionInOneWay), the matching fields are
            /// either skipped or filled from values the snapshot never set.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void AddBackMainDimensions(
             WorkModel model,
             OptimizationModal optimizationModel)
            {
                {
                    if (optimizationModel == null)
                        return;

                    model.FoundationModel.h = optimizationModel.h0;
                    if (model.FoundationModel.eConnectionType == EConnectionType.Circular)
                    {
                        model.FoundationModel.R = optimizationModel.R0;
                        model.FoundationModel.De = optimizationModel.De0;
                    }
                    else
                    {
                        model.FoundationModel.B = optimizationModel.B0;
                        // A fixed L keeps its current value instead of the snapshot's, and strip
                        // foundations skip L as the snapshot did.
                        if (!model.FoundationModel.isFixL
                            && model.FoundationModel.eConnectionType != EConnectionType.Strip)
                            model.FoundationModel.L = optimizationModel.L0;
                    }
                    model.FoundationModel.ey = optimizationModel.ey0;
                    model.FoundationModel.ex1 = optimizationModel.ex10;
                    model.FoundationModel.ex2 = optimizationModel.ex20;

                    if (model.DesignParamModel.Optimization.RestrictionInOneWay)
                    {
                        model.FoundationModel.Bb = optimizationModel.Bb0;
                        model.FoundationModel.Bu = optimizationModel.Bu0;
                        model.FoundationModel.Lp = optimizationModel.Lp0;
                        model.FoundationModel.Ll = optimizationModel.Ll0;
                    }
                    if (model.FoundationModel.eFoundationType == EFoundationType.Stepped
                        || model.FoundationModel.eFoundationType == EFoundationType.Trapezoidal)
                    {
                        model.FoundationModel.B1 = optimizationModel.B10;
                        model.FoundationModel.L1 = optimizationModel.L10;
                        model.FoundationModel.h1 = optimizationModel.h10;
                        // h2 comes back as the h - h1 remainder that was stored, not as the
                        // model's earlier h2.
                        model.FoundationModel.h2 = optimizationModel.h20;
                    }
                }
            }

            /// <summary>
            /// Unlocks every dimension. Afterwards, ChangeDimensionCircular steps R and h whenever
            /// ConsiderOptimization is on and adjusts neither the column offset nor De.
            /// AddBackMainDimensions then restores L but no longer restores Bb, Bu, Lp or Ll.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void ReleaseFixedDimensions(WorkModel model)
            {
                model.DesignParamModel.Optimization.RestrictionInOneWay = false;
                model.FoundationModel.isFixB = false;
                model.FoundationModel.isFixBu = false;
                model.FoundationModel.isFixh = false;
                model.FoundationModel.isFixL = false;
                model.FoundationModel.isFixR = false;
                model.FoundationModel.isFixDe = false;
                model.FoundationModel.isFixBb = false;
            }

            /// <summary>
            /// Records the current state as the next history entry, and has to snapshot before
            /// cloning so that the entry holds the current dimensions. Step numbers start at 1: the
            /// first entry added to an empty list gets step 1, the fifth gets step 5. The list
            /// receives the value returned by Clone, while model.OptimizationModal keeps
            /// optimizationModel itself.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void AddToOptimizationData(
             WorkModel model,
             List<OptimizationModal> optimization,
             OptimizationModal optimizationModel)
            {
                CreateOptimizationData(model, optimizationModel);
                optimizationModel.step = optimization.Count + 1;
                optimizationModel.IsOptimization = false;
                optimization.Add(optimizationModel.Clone());
                model.OptimizationModal = optimizationModel;
            }

            /// <summary>
            /// Restores the model from the second-last history entry and passes over the newest
            /// one. It needs at least two entries; with fewer, index is negative and the list
            /// indexer throws ArgumentOutOfRangeException. Unlike AddBackMainDimensions, it copies
            /// every field regardless of connection type, foundation type or fix flags. Fields the
            /// snapshot never wrote, such as L0 for a strip, therefore overwrite the model as well.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void UpdateParametrForGeneratedCalculation(List<OptimizationModal> optimization, WorkModel model)
            {
                {
                    // Posledni analyza je z minuleho cyklu - odpovida kalkulace typu 1 = ct.1
                    // Posledni analyza - v pripade vypoctu typu 2 musim dat pryc
                    int index = optimization.Count - 2;
                    // With five entries, index is 3, which is the entry that AddToOptimizationData
                    // numbered step 4.
                    model.FoundationModel.B = optimization[index].B0;
                    model.FoundationModel.B1 = optimization[index].B10;
                    model.FoundationModel.Bb = optimization[index].Bb0;
                    model.FoundationModel.Bu = optimization[index].Bu0;
                    model.FoundationModel.ex1 = optimization[index].ex10;
                    model.FoundationModel.ex2 = optimization[index].ex20;
                    model.FoundationModel.ey = optimization[index].ey0;
                    model.FoundationModel.h = optimization[index].h0;
                    model.FoundationModel.h1 = optimization[index].h10;
                    model.FoundationModel.h2 = optimization[index].h20;
                    model.FoundationModel.L = optimization[index].L0;
                    model.FoundationModel.L1 = optimization[index].L10;
                    model.FoundationModel.Ll = optimization[index].Ll0;
                    model.FoundationModel.Lp = optimization[index].Lp0;
                    model.FoundationModel.R = optimization[index].R0;
                    model.FoundationModel.De = optimization[index].De0;
                }
            }
            #region Variables

            /// <summary>
            /// Each reader in this region returns one value from a critical load combination's
            /// results and dereferences the member chain without any null checks.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetMaxSlchNkReaction(ServiceabilityLimitStateCriticalLC criticalLC)
            {
                return criticalLC.AnalysisResults.ReactionInGround.NkmaxOfColumnReactions;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetMinSlchNkRection(ServiceabilityLimitStateCriticalLC criticalLC)
            {
                return criticalLC.AnalysisResults.ReactionInGround.NkminOfColumnReactions;
            }

            /// <summary>
            /// Reads the same NkmaxOfColumnReactions value as GetMaxSlchNkReaction, but from an
            /// ultimate limit state combination.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetSlchNkmaxOfColumnReactions(UltimateLimitStateCriticalLC criticalLC)
            {
                return criticalLC.AnalysisResults.ReactionInGround.NkmaxOfColumnReactions;
            }

            /// <summary>
            /// Returns true only when the combination's Code is ULSCriticalLCforOverturningcheck;
            /// every other code gives false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool SkipOverturingCalculationCheck(UltimateLimitStateCriticalLC criticalLC)
            {
                return criticalLC.Code == ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetEffect(UltimateLimitStateCriticalLC criticalLC)
            {
                return criticalLC.Overturningcheck.Effect;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetResistance(UltimateLimitStateCriticalLC criticalLC)
            {
                return criticalLC.Overturningcheck.Resistance;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetSlidingUlsNkReaction(
             UltimateLimitStateCriticalLC criticalLC)
            {
                // Returns the same value as GetSlchNkmaxOfColumnReactions for the same
                // combination.
                return criticalLC.AnalysisResults.ReactionInGround.NkmaxOfColumnReactions;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool SkipSliding(UltimateLimitStateCriticalLC criticalLC)
            {
                // Returns true only for the ULSCriticalLCforSlidingcheck code.
                return criticalLC.Code == ECriticalLoadCombinations.ULSCriticalLCforSlidingcheck;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetEmmdouble(UltimateLimitStateCriticalLC criticalLC)
            {
                return criticalLC.SlidingCheck.Emmd;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetEmmdInseconds(UltimateLimitStateCriticalLC criticalLC)
            {
                return criticalLC.SlidingCheck.EmmdInseconds;
            }

            /// <summary>
            /// Takes the SlidingCheck directly instead of reaching it through a combination, as
            /// GetEmmdouble does.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetEffektivni(SlidingCheck slidingCheck)
            {
                return slidingCheck.EmmdEffect;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetRezistivni(SlidingCheck slidingCheck)
            {
                return slidingCheck.EmmdResistance;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetAUtilization(UltimateLimitStateCriticalLC criticalLC)
            {
                return criticalLC.SlidingCheck.Utilization;
            }

            /// <summary>
            /// Returns the same Utilization that GetAUtilization reads, when given that
            /// combination's SlidingCheck.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double GetSlidingUtilization(SlidingCheck slidingCheck)
            {
                return slidingCheck.Utilization;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool SkipUplift(UltimateLimitStateCriticalLC criticalLC)
            {
                // Returns true only for the ULSCriticalLCforUpliftcheck code.
                return criticalLC.Code == ECriticalLoadCombinations.ULSCriticalLCforUpliftcheck;
            }


            /// <summary>
            /// Reads the utilization of the foundation pressure limit state rather than of the
            /// sliding check.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static double foundationPressureUtilization(UltimateLimitStateCriticalLC a)
                => a.FoundationPressureLimitState.Utilization;
            #endregion
        } 
    }
}
