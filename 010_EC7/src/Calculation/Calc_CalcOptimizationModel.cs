/*
 * Enlarges a foundation step by step until the largest check ratio over its critical load
 * combinations is 1 or below, for either the serviceability or the ultimate checks.
 * CalcOptimization records the starting state, measures the ratio with GetMaxProportion, and then
 * loops: it logs the current dimensions, picks one resizing strategy and measures again. The
 * Change* and OptimizeSetback helpers write straight into model.FoundationModel, so each step
 * starts from the dimensions left by the one before. OptimizeSetback runs from the decreasing
 * branches of the width and length helpers to keep an inner block within the outer plan.
 */
using System;
using System.Collections.Generic;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        /// <summary>
        /// 最適化関連の計算
        /// Calculation associated with optimization
        /// </summary>
        public static partial class CalcOptimizationModel
        {
            /// <summary>
            /// Dimension optimisation run by ProjectData.Calculate. While the largest check ratio of
            /// the critical load combinations is above 1, the foundation grows by the increment step
            /// of the design parameters; each tried state is logged. Past 100 steps the first
            /// dimensions are put back and warning 8 (optimisation stopped) is set.
            /// </summary>
            public static OptimizationModal CalcOptimization(WorkModel model, CalculationType calculationType)
            {
                // optimization is the log of tried states that drives the step cap and the
                // restore. optimizationModel is the object handed back to the caller.
                List<OptimizationModal> optimization = new List<OptimizationModal>();
                OptimizationModal optimizationModel = new OptimizationModal();
                DesignOptimization settings = model.DesignParamModel?.Optimization;
                // Runs before any dimension changes and before the first ratio is measured, so it
                // sees the foundation as it was given.
                CreateOptimizationData(model, optimizationModel);
                double ratio = GetMaxProportion(model, calculationType);
                // Because the tests are written as !(x > 0) and !(x > 1), a NaN step or a NaN
                // ratio also returns here without changing any dimension. GetMaxProportion gives
                // NaN when there is no critical load combination.
                if (settings == null || !settings.ConsiderOptimization || !(settings.IncresementStep > 0) || !(ratio > 1))
                    return optimizationModel;

                double GRAD = settings.IncresementStep;
                // A NaN ratio from a later measurement also ends the loop, because NaN > 1 is
                // false.
                while (ratio > 1)
                {
                    // The state is logged before it is changed. This makes optimization[0] the
                    // untouched starting dimensions, which ChangeThickness and the restore below
                    // both rely on.
                    AddToOptimizationData(model, optimization, optimizationModel);
                    if (GetVariantCount(optimization) > 100)
                    {
                        // Puts the first logged dimensions back so the caller is not left with an
                        // oversized, half-finished foundation.
                        AddBackMainDimensions(model, optimization[0]);
                        SetWarnings(8);
                        return optimizationModel;
                    }
                    // The branches are checked in a fixed order. A circular connection wins over
                    // constant volume, and constant volume wins over width-first, whatever the
                    // other settings say.
                    if (model.FoundationModel.eConnectionType == EConnectionType.Circular)
                        ChangeDimensionCircular(model, GRAD, false);
                    else if (settings.ConstantVolume)
                        ChangeThickness(model, optimization[0], GRAD);
                    else if (settings.RestrictionInOneWay)
                        ChangeDimensionsWidthFirst(model, GRAD, false);
                    else
                    {
                        // Width grows first, so the B/h > 4 test inside ChangeDimensionH uses the
                        // new width. With B=2.0, h=0.4 and GRAD=0.1, B becomes 2.1; 2.1/0.4 = 5.25
                        // is above 4, so h becomes 0.5.
                        ChangeDimensionW(model, GRAD, false);
                        if (model.FoundationModel.eConnectionType != EConnectionType.Strip)
                            ChangeDimensionL(model, GRAD, false);
                        ChangeDimensionH(model, GRAD, false);
                    }
                    // The checks are run again on the changed model, so each pass re-evaluates
                    // every critical combination.
                    ratio = GetMaxProportion(model, calculationType);
                }
                // Logs the final state that passed, so the log ends with the dimensions that are
                // kept.
                AddToOptimizationData(model, optimization, optimizationModel);
                // This is false when the loop ended on a NaN ratio, that is, when no critical
                // combination was found.
                optimizationModel.IsOptimization = ratio <= 1;
                return optimizationModel;
            }

            /// <summary>
            /// Largest ratio of the checks of the calculation type (SLS: settlement and differential
            /// settlement; otherwise bearing, sliding, overturning and uplift); NaN when no critical
            /// load combination is found.
            /// </summary>
            private static double GetMaxProportion(WorkModel model, CalculationType calculationType)
            {
                // max stays NaN only if the loop body never runs. This covers both an empty list
                // and a null list, which the ?? turns into an empty one.
                double max = double.NaN;
                // A ratio that is not finite (a zero resistance) is skipped.
                Func<double, double> Finite = ratio => double.IsNaN(ratio) || double.IsInfinity(ratio) ? 0 : ratio;
                // The SLS path checks only settlement and differential settlement. Every other
                // calculation type takes the ultimate checks below.
                if (calculationType == CalculationType.SLS)
                {
                    foreach (ServiceabilityLimitStateCriticalLC lc in CalcServiceabilityLimitStateModel.CriticalLoadCombination(model) ?? new List<ServiceabilityLimitStateCriticalLC>())
                    {
                        // The getters return a check object or null. A missing check adds 0
                        // instead of being skipped outright, which keeps Math.Max from seeing
                        // null.
                        object settlement = GetSettlementValid(lc), differential = GetDifferentialSettlementValid(lc);
                        // On the first combination the NaN start is replaced by 0 before the
                        // comparison. For example, settlement 0.8 and differential 1.2 give max =
                        // 1.2. A later combination at 0.9 leaves max at 1.2.
                        max = Math.Max(double.IsNaN(max) ? 0 : max, Math.Max(settlement == null ? 0 : Finite(GetSettlementProportion(settlement)),
                            differential == null ? 0 : Finite(GetDifferentialSettlementProportion(differential))));
                    }
                    return max;
                }
                // This path is also taken when calculationType is not SLS, so every non-SLS type
                // uses the ultimate checks.
                foreach (UltimateLimitStateCriticalLC lc in CalcUltimaLimitStateModel.CriticalLoadCombination(model) ?? new List<UltimateLimitStateCriticalLC>())
                {
                    object substrata = GetLayeredSubstrata(lc), overturning = GetOverturningCheck(lc), uplift = GetFailureByUplift(lc);
                    // The three sliding ratios are always included, because they are read straight
                    // from the combination without a null guard.
                    double value = Math.Max(Finite(GetMaxSlidingHd(lc)), Math.Max(Finite(GetMaxSlidingHxd(lc)), Finite(GetMaxSlidingHyd(lc))));
                    // Bearing is only considered when layered substrata data is present for the
                    // combination.
                    if (substrata != null) value = Math.Max(value, Finite(GetQultProportion(substrata)));
                    if (overturning != null)
                        value = Math.Max(value, Math.Max(Finite(GetMOverturningProportion(overturning)), Math.Max(Finite(GetMxOverturningProportion(overturning)), Finite(GetMyOverturningProportion(overturning)))));
                    if (uplift != null) value = Math.Max(value, Finite(GetVdstdProportion(uplift)));
                    // As in the SLS path, the first combination turns the NaN start into 0 before
                    // taking the larger value.
                    max = Math.Max(double.IsNaN(max) ? 0 : max, value);
                }
                return max;
            }

            /// <summary>
            /// 幅を優先した寸法の修正
            /// Modification of dimensions, width first
            /// </summary>
            /// <param name="model">モデル input model</param>
            /// <param name="GRAD">増減の幅 Width of increase/ decrease</param>
            /// <param name="reverse">True: 減少 true: decrease　False: 増加 false: increase</param>
            private static void ChangeDimensionsWidthFirst(WorkModel model, double GRAD, Boolean reverse)
            {
                // A circular plan has a single size, so it is handed to the circular helper and
                // none of the steps below apply.
                if (model.FoundationModel.eConnectionType == EConnectionType.Circular)
                {
                    ChangeDimensionCircular(model, GRAD, reverse);
                    return;
                }

                // B moves only when it is not fixed. So the method stops here whenever B is free,
                // and L and H change only once B is fixed.
                ChangeDimensionW(model, GRAD, reverse);
                if (!model.FoundationModel.IsBFixed)
                {
                    return;
                }

                // A strip has no length to change, so only width and height are considered for it.
                if (model.FoundationModel.eConnectionType != EConnectionType.Strip)
                {
                    ChangeDimensionL(model, GRAD, reverse);
                }
                ChangeDimensionH(model, GRAD, reverse);
            }

            /// <summary>
            /// 長さを優先した寸法の修正
            /// Modification of dimensions, length first
            /// </summary>
            /// <param name="model">モデル input model</param>
            /// <param name="GRAD">増減の幅 Width of increase/ decrease</param>
            /// <param name="reverse">True: 減少 true: decrease　False: 増加 false: increase</param>
            private static void ChangeDimensionsLengthFirst(WorkModel model, double GRAD, Boolean reverse)
            {
                if (model.FoundationModel.eConnectionType == EConnectionType.Circular)
                {
                    ChangeDimensionCircular(model, GRAD, reverse);
                    return;
                }

                // Length comes first. Width and height follow only when L is fixed, which mirrors
                // the width-first method.
                if (model.FoundationModel.eConnectionType != EConnectionType.Strip)
                {
                    ChangeDimensionL(model, GRAD, reverse);
                }

                if (model.FoundationModel.IsLFixed)
                {
                    ChangeDimensionW(model, GRAD, reverse);
                    ChangeDimensionH(model, GRAD, reverse);
                }
            }

            /// <summary>
            /// 基礎の厚さの減少と平面寸法の修正
            /// Reduction of foundation thickness and modification of plan dimensions
            /// </summary>
            /// <param name="model">モデル input model</param>
            /// <param name="optimization">初期寸法 initial dimensions</param>
            /// <param name="GRAD">減少の幅 Width of decrease</param>
            private static void ChangeThickness(WorkModel model, OptimizationModal optimization, double GRAD)
            {
                // foundation refers to the model's object, so every assignment below changes the
                // model directly.
                var foundation = model.FoundationModel;
                double ratio;
                double increaseL = 0.0;
                double increaseB = 0.0;

                // Pad: thickness drops by GRAD and the plan area is scaled from the starting L0·B0
                // by h0/(h−GRAD), which keeps the starting volume. Example: h0=1.0, h=1.0,
                // GRAD=0.1 gives ratio 1/0.9−1 ≈ 0.111.
                if (foundation.eFoundationType == EFoundationType.Pad && foundation.eConnectionType != EConnectionType.Circular)
                {
                    ratio = optimization.h0 / (foundation.h - GRAD) - 1;
                    if (foundation.IsBFixed)
                    {
                        // Only L takes the extra area. With L0=2 and ratio 0.111, the new L is
                        // about 2.222.
                        increaseL = optimization.L0 * ratio;
                    }
                    else if (foundation.IsLFixed)
                    {
                        increaseB = optimization.B0 * ratio;
                    }
                    else
                    {
                        // Both sides grow by the same x, found by solving (L0+x)(B0+x) =
                        // L0·B0·(1+ratio) for its positive root. Example: L0=B0=2 and area 0.444
                        // give root ≈ 4.216 and x ≈ 0.108. Then 2.108² ≈ 4.444.
                        var area = ratio * (optimization.L0 * optimization.B0);
                        var root = Math.Sqrt((optimization.L0 + optimization.B0) * (optimization.L0 + optimization.B0) + 4 * area);
                        increaseB = (-optimization.B0 - optimization.L0 + root) / 2;
                        increaseL = increaseB;
                    }

                    // B and L are rebuilt from B0 and L0, not added to the current values.
                    // Repeated passes therefore do not pile up, and a fixed side is put back to
                    // its starting value.
                    foundation.h -= GRAD;
                    foundation.B = optimization.B0 + (foundation.IsBFixed ? 0 : increaseB);
                    foundation.L = optimization.L0 + (foundation.IsLFixed ? 0 : increaseL);
                    return;
                }

                if (foundation.eFoundationType == EFoundationType.Stepped)
                {
                    // Stepped: the lower step h1 is thinned while it is more than half of h and h
                    // stays above 0.6+GRAD. If B or L is fixed, this branch returns with nothing
                    // changed.
                    if (foundation.h1 > foundation.h / 2 && foundation.h > 0.6 + GRAD)
                    {
                        if (foundation.IsBFixed || foundation.IsLFixed)
                        {
                            return;
                        }

                        // This uses the same equal-increment root as the pad case, scaled from h10
                        // and the starting B0 and L0. In this branch h is not changed, only h1.
                        ratio = optimization.h10 / (foundation.h1 - GRAD) - 1;
                        var area = ratio * (optimization.L0 * optimization.B0);
                        var root = Math.Sqrt((optimization.L0 + optimization.B0) * (optimization.L0 + optimization.B0) + 4 * area);
                        var increase = (-optimization.B0 - optimization.L0 + root) / 2;

                        foundation.h1 -= GRAD;
                        foundation.B = optimization.B0 + increase;
                        foundation.L = optimization.L0 + increase;
                        return;
                    }

                    // Otherwise the upper step h2 and the total h are both reduced. The upper plan
                    // B1/L1 is widened from B10/L10 using the same root.
                    if (foundation.h > 0.6 + GRAD)
                    {
                        ratio = optimization.h20 / (foundation.h2 - GRAD) - 1;
                        var area = ratio * (optimization.L10 * optimization.B10);
                        var root = Math.Sqrt((optimization.L10 + optimization.B10) * (optimization.L10 + optimization.B10) + 4 * area);
                        var increase = (-optimization.B10 - optimization.L10 + root) / 2;

                        foundation.h -= GRAD;
                        foundation.h2 -= GRAD;
                        foundation.B1 = optimization.B10 + increase;
                        foundation.L1 = optimization.L10 + increase;
                    }
                    return;
                }

                if (foundation.eFoundationType == EFoundationType.Trapezoidal)
                {
                    // The method works on local copies so the volume lambda sees the trial values.
                    // The copies are written back together at the end.
                    var l = foundation.L;
                    var b = foundation.B;
                    var h1 = foundation.h1;
                    var h2 = foundation.h2;
                    var b1 = foundation.B1;
                    var l1 = foundation.L1;

                    /// 基礎の体積 volume of foundation
                    Func<double> volume = () => h1 * b * l + h2 / 3d * (l * b + l1 * b1 + Math.Sqrt(l * b * l1 * b1));
                    // The volume is a prism h1·b·l plus a frustum h2/3·(A1 + A2 + √(A1·A2))
                    // between the lower and upper plans.
                    var initialVolume = volume();

                    // h1 is thinned, then l and b grow together in GRAD steps. The loop continues
                    // while the previous gap is larger than the magnitude of the new one. The last
                    // widening is then undone, so the result is one step short of where the gap
                    // stopped shrinking.
                    if (foundation.h1 > foundation.h / 2 && foundation.h > 0.6 + GRAD)
                    {
                        h1 -= GRAD;
                        var difference = initialVolume - volume();
                        double previous;
                        do
                        {
                            previous = difference;
                            l += GRAD;
                            b += GRAD;
                            difference = initialVolume - volume();
                        } while (previous > Math.Abs(difference));
                        l -= GRAD;
                        b -= GRAD;
                    }
                    else if (foundation.h > 0.6 + GRAD)
                    {
                        // This repeats the same search for the upper block. h2 is thinned and l1
                        // and b1 are widened instead.
                        h2 -= GRAD;
                        var difference = initialVolume - volume();
                        double previous;
                        do
                        {
                            previous = difference;
                            l1 += GRAD;
                            b1 += GRAD;
                            difference = initialVolume - volume();
                        } while (previous > Math.Abs(difference));
                        l1 -= GRAD;
                        b1 -= GRAD;
                    }

                    // All values are written back, and h is recomputed as h1+h2. This happens even
                    // when neither branch ran, in which case only h can differ from before.
                    foundation.h1 = h1;
                    foundation.B = b;
                    foundation.L = l;
                    foundation.h2 = h2;
                    foundation.h = h1 + h2;
                    foundation.B1 = b1;
                    foundation.L1 = l1;
                    return;
                }

                // The ratio comes from the current h, not from a stored start value. With h=1.0
                // and GRAD=0.1 it is about 0.111, so D grows by about 11.1% in this pass.
                ratio = foundation.h / (foundation.h - GRAD) - 1;
                foundation.h -= GRAD;
                // D is scaled by old h / new h, so over all passes by h0 / new h, i.e. linearly with thickness, not as an area.
                foundation.D = foundation.D + foundation.D * ratio;
            }

            /// <summary>
            /// 最適化修正
            /// Optimization correction
            /// </summary>
            /// <param name="model">モデル input model</param>
            /// <param name="gRAD">減少の幅　Width of decrease</param>
            private static void OptimizeSetback(WorkModel model, double gRAD)
            {
                // Only a rectangular connection has the inner B1/L1 block handled here. Every
                // other connection type is left as it is.
                if (model.FoundationModel.eConnectionType != EConnectionType.Rectangular)
                {
                    return;
                }

                // B1 shrinks while the inner block, shifted by ey1, sticks out past half of B, and
                // only while B1 stays more than 0.1+gRAD above b1. Example: B=2, B1=1.5, ey1=0.5,
                // b1=0.5, gRAD=0.25 gives 1.25 and then 1.0. At 1.0 the edge is 0.5+0.5=1.0, which
                // no longer exceeds 1.
                while (model.FoundationModel.B1 / 2 + Math.Abs(model.FoundationModel.ey1) > model.FoundationModel.B / 2
                    && model.FoundationModel.B1 - model.FoundationModel.b1 > 0.1 + gRAD)
                {
                    model.FoundationModel.B1 -= gRAD;
                }

                // This is the same rule along the length, using L1, ex1 and l1.
                while (model.FoundationModel.L1 / 2 + Math.Abs(model.FoundationModel.ex1) > model.FoundationModel.L / 2
                    && model.FoundationModel.L1 - model.FoundationModel.l1 > 0.1 + gRAD)
                {
                    model.FoundationModel.L1 -= gRAD;
                }
            }

            /// <summary>
            /// 基礎の幅の修正
            /// Modification of foundation width
            /// </summary>
            /// <param name="model">モデル input model</param>
            /// <param name="GRAD">増減の幅 Width of increase/ decrease</param>
            /// <param name="reverse">True: 減少 true: decrease　False: 増加 false: increase</param>
            private static void ChangeDimensionW(WorkModel model, double GRAD, Boolean reverse)
            {
                // When decreasing, B shrinks unless it is fixed or optimisation is off. Bu and Bb
                // each lose half a step whatever the fixed flags say.
                if (reverse)
                {
                    model.FoundationModel.B = model.FoundationModel.B - (model.DesignParamModel.Optimization.ConsiderOptimization && !model.FoundationModel.IsBFixed ? GRAD : 0);
                    OptimizeSetback(model, GRAD);
                    model.FoundationModel.Bu -= GRAD * 0.5;
                    model.FoundationModel.Bb -= GRAD * 0.5;
                    return;
                }

                // When increasing, B grows by GRAD only if optimisation is on and B is not fixed.
                // Otherwise B is left unchanged.
                model.FoundationModel.B = model.FoundationModel.B + (model.DesignParamModel.Optimization.ConsiderOptimization && !model.FoundationModel.IsBFixed ? GRAD : 0);

                // The split of B into Bu and Bb is only updated when cantilevers are considered
                // and B actually grew.
                if (!model.DesignParamModel.Optimization.ConsiderCantilever || model.FoundationModel.IsBFixed)
                {
                    return;
                }

                if (model.FoundationModel.IsBuFixed)
                {
                    // With Bu held, Bb takes all the growth and the eccentricity is recomputed.
                    // Example: B=2.5 and Bu=1.0 give ey=0.25 and Bb=1.5.
                    model.FoundationModel.ey = model.FoundationModel.B / 2 - model.FoundationModel.Bu;
                    model.FoundationModel.Bb = model.FoundationModel.B - model.FoundationModel.Bu;
                }
                else if (model.FoundationModel.IsBbFixed)
                {
                    // With Bb held, Bu takes the growth instead. Example: B=2.5 and Bb=1.0 give
                    // ey=−0.25 and Bu=1.5.
                    model.FoundationModel.ey = model.FoundationModel.Bb - model.FoundationModel.B / 2;
                    model.FoundationModel.Bu = model.FoundationModel.B - model.FoundationModel.Bb;
                }
                else
                {
                    // With neither side held, the growth is split evenly, which leaves ey
                    // unchanged.
                    model.FoundationModel.Bu += GRAD * 0.5;
                    model.FoundationModel.Bb += GRAD * 0.5;
                }
            }

            /// <summary>
            /// 基礎の長さの修正（幅） 片持梁
            /// Modification of foundation length (width) cantilever beam
            /// </summary>
            /// <param name="model">モデル input model</param>
            /// <param name="GRAD">増減の幅 Width of increase/ decrease</param>
            /// <param name="reverse">True: 減少 true: decrease　False: 増加 false: increase</param>
            public static void ChangeDimensionL(WorkModel model, double GRAD, Boolean reverse)
            {
                // This mirrors the width case. L shrinks unless it is fixed, and Lp and Lm each
                // lose half a step.
                if (reverse)
                {
                    model.FoundationModel.L = model.FoundationModel.L - (model.DesignParamModel.Optimization.ConsiderOptimization && !model.FoundationModel.IsLFixed ? GRAD : 0);
                    OptimizeSetback(model, GRAD);
                    model.FoundationModel.Lp -= GRAD * 0.5;
                    model.FoundationModel.Lm -= GRAD * 0.5;
                    return;
                }

                // When increasing, L grows only if optimisation is on and L is not fixed.
                // Otherwise L is left unchanged.
                model.FoundationModel.L = model.FoundationModel.L + (model.DesignParamModel.Optimization.ConsiderOptimization && !model.FoundationModel.IsLFixed ? GRAD : 0);

                // As with width, Lp and Lm are only redistributed when cantilevers are considered
                // and L actually grew.
                if (!model.DesignParamModel.Optimization.ConsiderCantilever || model.FoundationModel.IsLFixed)
                {
                    return;
                }

                if (model.FoundationModel.IsLmFixed)
                {
                    // With Lm held, ex is Lm−L/2 and Lp takes the rest, minus the spacing e2 for
                    // two columns. Example: L=3.0, Lm=1.0, e2=0.5 give ex=−0.5 and Lp=1.5.
                    model.FoundationModel.ex = model.FoundationModel.Lm - model.FoundationModel.L / 2;
                    model.FoundationModel.Lp = model.FoundationModel.eColumnType == EColumnType.Two
                        ? model.FoundationModel.L - model.FoundationModel.Lm - model.FoundationModel.e2
                        : model.FoundationModel.L - model.FoundationModel.Lm;
                }
                else if (model.FoundationModel.IsLpFixed)
                {
                    // With Lp held, ex is L/2−Lp and Lm takes the rest, again less e2 for two
                    // columns.
                    model.FoundationModel.ex = model.FoundationModel.L / 2 - model.FoundationModel.Lp;
                    model.FoundationModel.Lm = model.FoundationModel.eColumnType == EColumnType.Two
                        ? model.FoundationModel.L - model.FoundationModel.Lp - model.FoundationModel.e2
                        : model.FoundationModel.L - model.FoundationModel.Lp;
                }
                else
                {
                    // With neither held, the growth is split evenly between the two cantilevers.
                    model.FoundationModel.Lp += GRAD * 0.5;
                    model.FoundationModel.Lm += GRAD * 0.5;
                }
            }

            /// <summary>
            /// 基礎の寸法の修正（幅・高さ・厚さ）
            /// Modification of foundation dimensions (width, height, thickness)
            /// </summary>
            /// <param name="model">モデル input model</param>
            /// <param name="GRAD">増減の幅 Width of increase/ decrease</param>
            /// <param name="reverse">True: 減少 true: decrease　False: 増加 false: increase</param>
            public static void ChangeDimensionH(WorkModel model, double GRAD, Boolean reverse)
            {
                // Only the increasing direction changes h. A call with reverse set to true has no
                // effect.
                if (!reverse)
                {
                    // h grows only while the plan stays slender. For B=2.0, h=0.4 gives 5 > 4, so
                    // h grows. At h=0.5 the ratio is exactly 4, so h stays.
                    model.FoundationModel.h = model.FoundationModel.h + (model.DesignParamModel.Optimization.ConsiderOptimization && !model.FoundationModel.IsHFixed && model.FoundationModel.B / model.FoundationModel.h > 4 ? GRAD : 0);
                }
            }
        }
    }
}
