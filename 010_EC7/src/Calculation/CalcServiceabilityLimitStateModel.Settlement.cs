/*
 * Computes a pad foundation's settlement by cutting the soil under its base into slices and adding
 * up each slice's settlement. Soil layers below the base are walked in order. Each layer is cut
 * into slices no thicker than half the base radius or width, after a zero-thickness slice at the
 * base itself. For each slice, its midpoint depth, a shape influence factor and the mean contact
 * pressure go into StressesSettlement, whose Sc and Ss values are totalled. Slicing stops at a
 * depth limit, a stress ratio or a slice count, and the total is then checked against the soil
 * model's allowed settlement.
 */
using System;
using System.Linq;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcServiceabilityLimitStateModel
        {
            /// <summary>
            /// Returns an empty SettlementCheck when either input is null; otherwise the result
            /// holds every slice plus the totals, the limit and the pass flag.
            /// </summary>
            private static SettlementCheck CalculateSettlement(WorkModel work, UltimateLimitStateCriticalLC lc)
            {
                if (work == null)
                    return new SettlementCheck();

                if (lc == null)
                    return new SettlementCheck();

                // The stress distribution and eccentricity used for the slices are read from this
                // copy.
                var critical = lc.Clone();

                // The influence factors under the centre of the base, as DifferentialSettlement takes
                // them: a circle's at x = z/R, a rectangle's at L/B = x and z/B = y; both fall from 1
                // at the base with depth.
                Func<double, double> fun = x => 1 - Math.Pow(x, 3) / Math.Pow(1 + x * x, 1.5);

                Func<double, double, double> fun2 = (x, y) => 2 / Math.PI * (Math.Atan(x / (2 * y * Math.Sqrt(1 + x * x + 4 * y * y)))
                    + 2 * x * y / Math.Sqrt(1 + x * x + 4 * y * y) * (1 / (1 + 4 * y * y) + 1 / (x * x + 4 * y * y)));

                double z;

                // A circular pad uses its radius and any other pad its width B; H keeps that value
                // as the scale for slice thickness.
                if (work.FoundationModel.SelectionTypes == ViewModels.SelectionTypes.CircPadOne)
                {
                    z = CalcDesignParamModel.R(work, critical.LoadEccentricity.IsBaseReaction);
                }
                else
                {
                    z = CalcDesignParamModel.B(work, critical.LoadEccentricity.IsBaseReaction);
                }

                double H = z;
                // h marks the first slice, which has zero thickness and an influence factor of 1,
                // so it records the pressure right at the base.
                bool h = true;

                var resultSettlement = new SettlementCheck();

                foreach (var layer in work.SoilModel.CollectionSoilLayer)
                {
                    // With more than one layer, layers whose Z lies above or at the base depth are
                    // skipped.
                    if (work.SoilModel.CollectionSoilLayer.Count > 1 &&
                        Math.Abs(layer.Z) <= Math.Abs(work.SoilModel.MasterOutBottomFloor))
                        continue;

                    double EHi;

                    if (work.SoilModel.CollectionSoilLayer[work.SoilModel.CollectionSoilLayer.Count - 1] == layer)
                    {
                        // The bottom layer is given a thickness of 10000 less the base depth. Its
                        // slicing therefore runs until a stop check below ends it, unless that
                        // depth is used up first.
                        EHi = 10000 - Math.Abs(work.SoilModel.MasterOutBottomFloor);
                    }
                    else if (Math.Abs(layer.Z) > Math.Abs(work.SoilModel.MasterOutBottomFloor))
                    {
                        // Z acts as the layer's lower boundary: the remaining thickness is
                        // measured from the base, less what earlier slices already took.
                        EHi = Math.Abs(layer.Z) - Math.Abs(work.SoilModel.MasterOutBottomFloor) -
                              (resultSettlement.StressesSettlement.Count != 0
                                  ? resultSettlement.StressesSettlement.Sum(x => x.Hi)
                                  : 0);
                    }
                    else
                    {
                        EHi = Math.Abs(layer.Hr);
                    }

                    bool EHiCalc = true;

                    while (EHiCalc)
                    {
                        double hi;

                        // After the first slice, a slice is half of H or the rest of the layer if
                        // that is smaller. With H = 2 and 2.5 left, the slices are 1, 1 and 0.5.
                        if (h)
                        {
                            hi = 0;
                        }
                        else if (EHi > 0.5 * H)
                        {
                            hi = 0.5 * H;
                        }
                        else
                        {
                            hi = EHi;
                        }

                        // The slice midpoint's depth is the base depth plus all earlier slice
                        // thicknesses plus half of this slice.
                        double zi = Math.Abs(work.SoilModel.MasterOutBottomFloor) +
                                    resultSettlement.StressesSettlement.Sum(x => x.Hi) + hi / 2;

                        double n;

                        if (work.FoundationModel.ConnectionType == EC7.Models.EConnectionType.Circular)
                        {
                            n = CalcDesignParamModel.R(work, critical.LoadEccentricity.IsBaseReaction);
                        }
                        else
                        {
                            n = CalcDesignParamModel.B(work, critical.LoadEccentricity.IsBaseReaction);
                        }

                        // With the base at 1.5, n = 2 and a first 1-thick slice, zi = 2.0 and ksi
                        // = 0.5 / 2 = 0.25.
                        double ksi = (zi - Math.Abs(work.SoilModel.MasterOutBottomFloor)) / n;
                        double Eta1 = work.FoundationModel.ConnectionType == EC7.Models.EConnectionType.Circular
                            ? 0
                            : CalcDesignParamModel.L(work, critical.LoadEccentricity.IsBaseReaction) /
                              CalcDesignParamModel.B(work, critical.LoadEccentricity.IsBaseReaction);

                        double alpha;

                        if (h)
                        {
                            alpha = 1;
                        }
                        else
                        {
                            // For a circle at ksi = 1, fun gives 1 - 1 / 2^1.5 ≈ 0.646.
                            alpha = work.FoundationModel.ConnectionType != EC7.Models.EConnectionType.Circular
                                ? fun2(Eta1, ksi)
                                : fun(ksi);
                        }

                        // The mean contact pressure is the average of the four corner stresses, or
                        // of qmax and qmin for a circular connection.
                        double EsM1 = work.FoundationModel.ConnectionType != EC7.Models.EConnectionType.Circular
                            ? (critical.StressesDistribution.q1 + critical.StressesDistribution.q2 +
                               critical.StressesDistribution.q3 + critical.StressesDistribution.q4) / 4
                            : (critical.StressesDistribution.qmax + critical.StressesDistribution.qmin) / 2;

                        var stresses = new StressesSettlement(work, layer, zi, EsM1, alpha, hi);
                        stresses.Eta = Eta1;
                        stresses.Ksi = ksi;

                        resultSettlement.StressesSettlement.Add(stresses);

                        // The depth limit is three times B, or three times the diameter 2R for a
                        // circular pad. With B = 2, slicing stops once the slices total more than
                        // 6.
                        double pult = 3 * (work.FoundationModel.SelectionTypes == ViewModels.SelectionTypes.CircPadOne ?
                                        2 * CalcDesignParamModel.R(work, lc.LoadEccentricity.IsBaseReaction) :
                                        CalcDesignParamModel.B(work, lc.LoadEccentricity.IsBaseReaction));

                        if (resultSettlement.StressesSettlement.Sum(x => x.Hi) > pult)
                            break;

                        // Slicing also stops once the slice's Ep drops below a fifth of its P.
                        if (stresses.Ep < 0.2 * stresses.P)
                            break;

                        // Because the test is Count > 100, at most 101 slices are stored.
                        if (resultSettlement.StressesSettlement.Count > 100)
                            break;

                        // The first slice has zero thickness, so it takes nothing from the layer.
                        EHi -= hi;

                        // Leaving EHiCalc true after a break is what the check after this loop
                        // uses to stop every deeper layer.
                        if (EHi <= 0)
                        {
                            EHiCalc = false;
                        }

                        h = false;
                    }

                    // A stop check above ends the slicing of every deeper layer too.
                    if (EHiCalc)
                        break;
                }

                resultSettlement.Sci = work.SoilModel.Sci;
                // The consolidation and secondary parts are summed separately over all slices and
                // then added to give S.
                resultSettlement.Sc = resultSettlement.StressesSettlement.Sum(x => x.Sc);
                resultSettlement.Ss = resultSettlement.StressesSettlement.Sum(x => x.Ss);

                resultSettlement.S = resultSettlement.Sc + resultSettlement.Ss;
                // Checked against the allowed settlement of the soil model [mm].
                resultSettlement.SLimit = resultSettlement.Sallow = work.SoilModel.Sallow;
                resultSettlement.SConditionCalc = ToMilli(resultSettlement.S);

                // If the limit is zero, the percentage is set to 100 rather than divided. The
                // check passes only when the computed value is strictly below the limit.
                resultSettlement.SCheckPercentage = resultSettlement.SLimit != 0 ? resultSettlement.SConditionCalc / resultSettlement.SLimit : 100;
                resultSettlement.SCondition = resultSettlement.SConditionCalc < resultSettlement.SLimit;
                resultSettlement.SProportion = resultSettlement.SCheckPercentage;

                return resultSettlement;
            }
        }
    }
}
