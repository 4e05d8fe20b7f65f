/*
 * Computes the soil pressure distribution under a rectangular, strip or circular foundation for a
 * selected load combination. GetStressesDistribution first takes linear-elastic corner or edge
 * pressures from the vertical load, the eccentricities and the base dimensions, and saves them
 * through NegParamCalc. Where the base partly lifts off, it then replaces them: a uniform
 * effective-area pressure or a directional recomputation for rectangles, a reduced contact area
 * for circles, and a triangular distribution for strips. Side information leaves the call through
 * the shared static members Calc.warnings and _s_fUseEffectiveArea.
 */
using System;
using EC7.Models;
using EC7;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Returns null when the model, its foundation, its loads or the load combination is
            /// null. The stress output is set to false only in one rectangular case further down.
            /// For EConnectionType.Circular, loadeccentricity must be a CircularLoadEccentricity,
            /// or the cast below throws InvalidCastException.
            /// </summary>
            public static StressesDistribution GetStressesDistribution(LoadEccentricity loadeccentricity, EConnectionType type,
                WorkModel model, Load SelectedLoadCombination,
                out bool stress)
            {
                stress = true;

                if (model == null || model.FoundationModel == null)
                    return null;

                if (model.LoadsModel == null)
                    return null;

                if (SelectedLoadCombination == null)
                    return null;

                FactoryStressesDistribution factory = new FactoryStressesDistribution();
                StressesDistribution stressdist = factory.GetStressesDistribution(type);

                // N is the vertical load at index 0. Bu, S_lim and Lu all depend on
                // IsBaseReaction, so the pressures use the same base dimensions as the
                // eccentricities.
                double N = CalcLoadsModel.V(0, SelectedLoadCombination, model);
                double Bu = CalcDesignParamModel.B(model, loadeccentricity.IsBaseReaction);
                double S_lim = CalcDesignParamModel.R(model, loadeccentricity.IsBaseReaction);
                double Lu = CalcDesignParamModel.L(model, loadeccentricity.IsBaseReaction);
                
                EConnectionType sd = type;

                switch (sd)
                {
                    case EConnectionType.Rectangular:
                        stressdist.q1 = StressMinusMinus(N, loadeccentricity.A, loadeccentricity.eTx, Lu, loadeccentricity.eTy, Bu);
                        stressdist.q2 = StressMinusPlus(N, loadeccentricity.A, loadeccentricity.eTx, Lu, loadeccentricity.eTy, Bu);
                        stressdist.q3 = StressPlusMinus(N, loadeccentricity.A, loadeccentricity.eTx, Lu, loadeccentricity.eTy, Bu);
                        stressdist.q4 = StressPlusPlus(N, loadeccentricity.A, loadeccentricity.eTx, Lu, loadeccentricity.eTy, Bu);
                        // qmin and qmax take the results of CombineFour and CombineFourSecond over
                        // the four corner values.
                        stressdist.qmin = CombineFour(stressdist.q1, stressdist.q2, stressdist.q3, stressdist.q4);
                        stressdist.qmax = CombineFourSecond(stressdist.q1, stressdist.q2, stressdist.q3, stressdist.q4);
                        break;
                    // A strip has one value per edge, copied into q2 and q4 so the corner-based
                    // negative count below works for every type.
                    case EConnectionType.Strip:
                        stressdist.q1 = StressPlus(N, loadeccentricity.A, loadeccentricity.eTx, Bu);
                        stressdist.q2 = stressdist.q1;
                        stressdist.q3 = StressMinus(N, loadeccentricity.A, loadeccentricity.eTx, Bu);
                        stressdist.q4 = stressdist.q3;
                        stressdist.qmin = Minimum(stressdist.q1, stressdist.q3);
                        stressdist.qmax = Maximum(stressdist.q1, stressdist.q3);
                        break;
                    case EConnectionType.Circular:
                        {
                            CircularLoadEccentricity circular = (CircularLoadEccentricity)loadeccentricity;
                            // The moment is passed as N times the circular eccentricity, with
                            // S_lim as the radius.
                            stressdist.q1 = CircularStressMax(N, loadeccentricity.A, N * circular.e, S_lim);
                            stressdist.q2 = stressdist.q1;
                            stressdist.q3 = CircularStressMin(N, loadeccentricity.A, N * circular.e, S_lim);
                            stressdist.q4 = stressdist.q3;
                            stressdist.qmin = Minimum(stressdist.q1, stressdist.q3);
                            stressdist.qmax = Maximum(stressdist.q1, stressdist.q3);
                        }
                        break;
                    // Any other connection type throws a plain Exception.
                    default: throw new Exception();
                }

                // Must run before any of the adjustments below, so the Original fields keep the
                // unadjusted linear values.
                NegParamCalc(ref stressdist);

                // Counts corners with negative (tensile) pressure. Because strip and circle
                // duplicate their values, one negative side gives 2 and both give 4. Three or more
                // set warning 3, which this method never clears.
                int i = 0;
                if (stressdist.q1 < 0)
                    i++;
                if (stressdist.q2 < 0)
                    i++;
                if (stressdist.q3 < 0)
                    i++;
                if (stressdist.q4 < 0)
                    i++;

                if (i >= 3)
                    Calc.warnings = 3;

                stressdist.x1 = stressdist.x2 = stressdist.y2 = stressdist.y1 = 0;
                stressdist.Corners = ECorners.RigidFastening;

                // A static flag shared across calls that reflects only the latest call. It becomes
                // true only for a rectangle inside the linear kern.
                _s_fUseEffectiveArea = false;

                if (type == EConnectionType.Rectangular)
                {
                    stressdist.Area = loadeccentricity.A;

                    if (IsInsideLinearKern(Bu, Lu, loadeccentricity.eTx, loadeccentricity.eTy))
                    {
                        _s_fUseEffectiveArea = true;

                        // Uniform pressure over the reduced area. For example, N = 400, B = 2, L =
                        // 3, eTy = 0.25 and eTx = 0.5 give 1.5 x 2 = 3, so k is about 133.3.
                        double k = N / ((Bu - 2 * Math.Abs(loadeccentricity.eTy)) * (Lu - 2 * Math.Abs(loadeccentricity.eTx)));
                        stressdist.q1 = k;
                        stressdist.q2 = k;
                        stressdist.q3 = k;
                        stressdist.q4 = k;
                        stressdist.qmax = k;
                        stressdist.qmin = k;
                    }
                    else if (IsInsideEllipticalKern(Bu, Lu, loadeccentricity.eTx, loadeccentricity.eTy))
                    {
                        // Pairs of negative corners on one side are tested first, choosing the X
                        // or Y recomputation. Any remaining negative corner falls to the corner
                        // method. With no negative corner, the linear values stay.
                        if ((stressdist.q1 < 0 && stressdist.q2 < 0) || (stressdist.q3 < 0 && stressdist.q4 < 0))
                            CalcStressesAlongX(ref stressdist, loadeccentricity, type, model, SelectedLoadCombination);
                        else if ((stressdist.q1 < 0 && stressdist.q3 < 0) || (stressdist.q2 < 0 && stressdist.q4 < 0))
                            CalcStressesAlongY(ref stressdist, loadeccentricity, type, model, SelectedLoadCombination);
                        else if ((i < 2 && stressdist.q1 < 0) || stressdist.q2 < 0 || stressdist.q3 < 0 || stressdist.q4 < 0)
                            CalcStressesAtCorners(ref stressdist, loadeccentricity, type, model, SelectedLoadCombination);
                    }
                    else if (Math.Abs(loadeccentricity.eTx) > 0.5 * Lu || Math.Abs(loadeccentricity.eTy) > 0.5 * Bu)
                    {
                        // The resultant lies beyond half the length or width, outside the base.
                        // The warning is set, but stress stays true.
                        Calc.warnings = 3;
                    }
                    else
                    {
                        // The eccentricity is within the base but outside the elliptical kern, so
                        // the result is marked as not usable by setting stress to false.
                        stress = false;
                        Calc.warnings = 3;
                    }
                }
                else if (type == EConnectionType.Circular)
                {
                    // This sets A, not Area. Area is set only in the lift-off branch.
                    stressdist.A = loadeccentricity.A;

                    if (stressdist.qmin < 0)
                    {
                        // Contact length measured from the loaded edge. For example, R = 1 and eTx
                        // = 0.5 give x1 = 1.5.
                        stressdist.x1 = stressdist.x2 = 3 * (S_lim - Math.Abs(loadeccentricity.eTx));

                        double angle = 2 * Math.Acos((stressdist.x1 - S_lim) / S_lim);
                        // Math.Acos returns NaN when its argument falls outside [-1, 1]. A contact
                        // length past the diameter (R/4 < e < R/3) keeps the whole base, angle 0;
                        // a load beyond the edge takes pi, which gives an area of pi/2 R^2.
                        if (double.IsNaN(angle))
                            angle = stressdist.x1 > S_lim ? 0 : Math.PI;

                        // Circle area minus the uncompressed segment. Continuing with R = 1 and x1
                        // = 1.5, the angle is 2pi/3, about 2.094, and sin is about 0.866, so the
                        // area is pi - 0.614, about 2.527. N = 300 then gives q3 of about 237.4.
                        stressdist.Area = Math.Pow(S_lim, 2) * (Math.PI - 0.5 * (angle - Math.Sin(angle)));
                        stressdist.q1 = 0;
                        stressdist.q3 = 2 * N / stressdist.Area;
                        stressdist.qmin = stressdist.q1;
                        stressdist.qmax = stressdist.q3;
                        stressdist.dy = stressdist.dx = 0;
                        stressdist.Corners = ECorners.ToLeftToRightCorners;
                    }
                    else
                    {
                        // Full contact, so the length equals the diameter.
                        stressdist.x1 = stressdist.x2 = CalcDesignParamModel.R(model, loadeccentricity.IsBaseReaction) * 2;
                    }
                }
                else if (type == EConnectionType.Strip)
                {
                    // The full area is kept unless one side lifts off.
                    stressdist.Area = loadeccentricity.A;

                    if (stressdist.qmin < 0)
                    {
                        if (stressdist.q1 < 0)
                        {
                            stressdist.q1 = 0;
                            // Triangular pressure when the base lifts off along one edge. The peak
                            // is 2N / (3(B/2 - |eTx|)), eTx being the eccentricity across the width
                            // (the strip's Mx). For example, N = 300, B = 2 and eTx = 0.5 give
                            // 1.5 x 2 - 1.5 = 1.5, so q3 = 400.
                            stressdist.q3 = 2 * N / (1.5 * (model.FoundationModel.IsStrip ? model.FoundationModel.Width : model.GetFoundation().B) - 3 * Math.Abs(loadeccentricity.eTx));
                            stressdist.qmin = stressdist.q1;
                            stressdist.qmax = stressdist.q3;
                        }
                        else
                        {
                            // The opposite case: the q3 edge lifts off, so the peak moves to q1
                            // with the same formula. The width comes from the foundation model
                            // rather than from Bu.
                            stressdist.q3 = 0;
                            stressdist.q1 = 2 * N / (1.5 * (model.FoundationModel.IsStrip ? model.FoundationModel.Width : model.GetFoundation().B) - 3 * Math.Abs(loadeccentricity.eTx));
                            stressdist.qmin = stressdist.q3;
                            stressdist.qmax = stressdist.q1;
                        }

                        stressdist.dy = stressdist.dx = 0;
                        stressdist.Corners = ECorners.ToLeftToRightCorners;
                    }
                }

                // A strip with no negative side and a circle with full contact return their linear
                // values unchanged.
                return stressdist;
            }

            /// <summary>
            /// Copies the six current pressures into their Original counterparts. Later steps
            /// overwrite q1 to qmax, but these copies stay.
            /// </summary>
            private static void NegParamCalc(ref StressesDistribution a)
            {
                a.q1Original = a.q1;
                a.q2Original = a.q2;
                a.q3Original = a.q3;
                a.q4Original = a.q4;
                a.qminOriginal = a.qmin;
                a.qmaxOriginal = a.qmax;
            }
        }
    }
}
