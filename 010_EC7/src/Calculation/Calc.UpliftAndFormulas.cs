/*
 * Computes the uplift check for a foundation under one load case, and holds small formula helpers
 * used across the ultimate limit state model. The uplift path takes the first combination set's
 * factor, or a new default set when none exist. It builds the resisting reaction R from weight,
 * eccentricity and loads, derives water heights h1 and h3 from the soil model, and computes the
 * destabilising value Vdstd over a circular or rectangular area. The ratio Vdstd/R becomes the
 * stability value and its pass flag. The other members are one-line accessors on check results and
 * closed-form bearing, inclination, load and moment expressions with no shared state.
 */
using System;
using System.Linq;
using EC7;
using EC7.Models;

namespace EC7.Calculation
{
    /// <summary>
    ///     Calculation class
    /// </summary>
    public static partial class Calc
    {
        public static partial class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Calculates Failure By Uplift
            /// </summary>
            /// <param name="workModel"></param>
            /// <param name="loadEccentricity"></param>
            /// <param name="load"></param>
            /// <param name="layer"></param>
            /// <param name="totalWeight"></param>
            /// <returns></returns>
            private static FailureByUplift CalculatetFailureByUplift(WorkModel workModel, LoadEccentricity loadEccentricity, Load load, SoilLayer layer, double totalWeight)
            {
                // Returns the larger of the uplift term reduced by weight·h3·area and the
                // weight·h1·area term; e.g. upliftForce 100, weight 10, h3 -2, h1 1, area 4 gives
                // max(-180, 40) = 40.
                Func<double, double, double, double, double, double> velocityCoef;
                // Computes (weight + eccentricity · (load + self weight + soil weight)) · factor;
                // e.g. 50 + 0.5·(100 + 20 + 30) = 125, times factor 1.1 gives 137.5.
                Func<double, double, double, double, double, double, double> failCoef;

                setCombinationSetsDesignApproach setDesignApproach;

                velocityCoef =
                    (upliftForce, weight, h3, h1, area) =>
                        Math.Max(-upliftForce + weight * h3 * area, weight * h1 * area);

                failCoef =
                    (weight, eccentricity, loadValue, selfWeight, soilWeight, factor) =>
                        (weight + eccentricity * (loadValue + selfWeight + soilWeight)) * factor;

                // Only the first configured combination set is read. With an empty list, a newly
                // constructed set supplies FactorSP, passed through ToSafeDouble.
                if (workModel.DesignSettingModel.SetCombinationSetsDesignApproach.Count() > 0)
                {
                    setDesignApproach = workModel.DesignSettingModel.SetCombinationSetsDesignApproach[0];
                }
                else
                {
                    setDesignApproach = new setCombinationSetsDesignApproach();
                }

                var failByUplift = new FailureByUplift();

                // set support reaction

                try
                {
                    // Soil weight is sampled at ground level plus the geometry height. An
                    // IndexOutOfRangeException from any of these lookups leaves R at zero instead
                    // of ending the check.
                    failByUplift.R = failCoef(
                        totalWeight,
                        loadEccentricity.NormalEccentricity,
                        load.VerticalLoad,
                        workModel.SelfWeight,
                        workModel.GetSoilWeight(workModel.SoilModel.GroundLevel_z + workModel.Geometry.Height),
                        setDesignApproach.FactorSP.ToSafeDouble());
                }
                catch (IndexOutOfRangeException)
                {
                    failByUplift.R = 0;
                }

                // h1 is formation level minus water level, clamped to zero or above, and stays 0
                // without a water level; e.g. formation 5, water 3 gives 2, while formation 2,
                // water 3 gives 0.
                var h1 = 0d;

                if (workModel.SoilModel.IsWaterLevel)
                    h1 = Math.Max(workModel.SoilModel.FormationLevel_z.ToSafeDouble() - workModel.SoilModel.WaterLevel_z.ToSafeDouble(), 0d);

                var h3 = 0d;

                // h3 is ground level minus water level, clamped to zero or below; e.g. ground 2,
                // water 3 gives -1, while ground 4, water 3 gives 0. A negative h3 lowers the
                // first term of velocityCoef.
                if (workModel.SoilModel.IsWaterLevel)
                    h3 = Math.Min(workModel.SoilModel.GroundLevel_z.ToSafeDouble() - workModel.SoilModel.WaterLevel_z.ToSafeDouble(), 0d);

                // Circular connections use a circle of the effective radius, and others use B
                // times L, all for the tangential eccentricity. The uplift force is
                // CalcLoadsModel.V with a first argument of 0.
                if (workModel.Geometry.ConnectionType == EConnectionType.Circular)
                {
                    failByUplift.Vdstd = velocityCoef(
                        CalcLoadsModel.V(0, load, workModel),
                        layer.Weight,
                        h3,
                        h1,
                        CircleArea(
                            Calc.CalcDesignParamModel.R(workModel, loadEccentricity.TangentialEccentricity)));
                }
                else
                {
                    failByUplift.Vdstd = velocityCoef(
                        CalcLoadsModel.V(0, load, workModel),
                        layer.Weight,
                        h3,
                        h1,
                        Multiply(
                            Calc.CalcDesignParamModel.B(workModel, loadEccentricity.TangentialEccentricity),
                            Calc.CalcDesignParamModel.L(workModel, loadEccentricity.TangentialEccentricity)));
                }

                // calc stability

                failByUplift.Stability = (failByUplift.Vdstd / failByUplift.R).ToSafeDouble();
                // The proportion reported is the same Vdstd/R ratio as the stability value.
                failByUplift.VdstdProportion = failByUplift.Stability;
                // The condition holds while the ratio is at most 1, so a ratio of exactly 1 still
                // passes.
                failByUplift.VdstdCondition = !(failByUplift.Stability > 1d);

                return failByUplift;
            }

            private static bool IsWaterLoad(Load load)
            {
                return load.IsWaterLoad;
            }

            private static bool IsDeadLoad(Load load)
            {
                return load.NatureOfLimitState == ELimiteStateNature.DeadLoads;
            }

            /// <summary>
            /// Adds buoyancy to weight, so a load's effective weight includes its buoyancy term.
            /// </summary>
            private static double GetWeightWithBouyancy(Load load)
            {
                return load.Bouyancy + load.Weight;
            }

            private static Bearing BearingArea(Bearing bearing)
            {
                return bearing;
            }

            private static double SlidingCheckHx(SlidingCheck check)
            {
                return check.HxdProportion;
            }

            private static double Hxd(SlidingCheck check)
            {
                return check.Hxdm;
            }

            /// <summary>
            /// Returns the same Hrdm field as Hrd.
            /// </summary>
            private static double HrdHZHs(SlidingCheck check)
            {
                return check.Hrdm;
            }

            private static double Hrd(SlidingCheck check)
            {
                return check.Hrdm;
            }

            private static double CheckStabilityOnSlide(SlidingCheck check)
            {
                return check.Check;
            }

            /// <summary>
            /// Returns the same Check field as CheckStabilityOnSlide.
            /// </summary>
            private static double ScCv(SlidingCheck check)
            {
                return check.Check;
            }

            private static double Rd(UltimateLimitStateCriticalLC criticalLc)
            {
                return criticalLc.Rd;
            }

            private static double Ed(UltimateLimitStateCriticalLC criticalLc)
            {
                return criticalLc.Ed;
            }

            private static double OverturningBa(UltimateLimitStateCriticalLC criticalLc)
            {
                return criticalLc.Overturningba;
            }

            private static double BearingStabilty(UltimateLimitStateCriticalLC criticalLc)
            {
                // Reads the Check of the nested bearing capacity result; BearingStabiltyValue
                // reads its Value instead.
                return criticalLc.Bearingcapacitycheck.Check;
            }

            private static double Stability(UltimateLimitStateCriticalLC criticalLc)
            {
                return criticalLc.Overturningcheck.Check;
            }

            private static UltimateLimitStateCriticalLC CastToUltLimStCrLC(UltimateLimitStateCriticalLC value)
            {
                return (UltimateLimitStateCriticalLC)value;
            }

            private static UltimateLimitStateCriticalLC CastToUltLimStCrLcOverturning(UltimateLimitStateCriticalLC value)
            {
                return (UltimateLimitStateCriticalLC)value;
            }

            private static double BearingStabiltyValue(UltimateLimitStateCriticalLC criticalLc)
            {
                return criticalLc.Bearingcapacitycheck.Value;
            }

            private static UltimateLimitStateCriticalLC CastToUltLimStCrLcBearingCap(UltimateLimitStateCriticalLC load)
            {
                return (UltimateLimitStateCriticalLC)load;
            }

            private static double UpliftStability(UltimateLimitStateCriticalLC criticalLc)
            {
                // Reads the Stability set by CalculatetFailureByUplift, the Vdstd/R ratio.
                return criticalLc.FailureByUplift.Stability;
            }

            private static UltimateLimitStateCriticalLC CastToUltLimStCrLcUplift(UltimateLimitStateCriticalLC load)
            {
                return (UltimateLimitStateCriticalLC)load;
            }

            private static double Difference(double total, double atthisTime)
            {
                // Returns total minus the part already accounted for at this time.
                return total - atthisTime;
            }

            //COwalls --------------

            private static double CPlAs0(double e2)
            {
                // Evaluates e^(π·tan φ)·tan²(π/4 + φ/2), the drained Nq form, with the angle in
                // radians; e2 = 0 gives 1.
                return Math.Exp(Math.PI * Math.Tan(e2)) * Math.Pow(Math.Tan(Math.PI / 4d + e2 / 2d), 2);
            }

            private static double LambdaLyCy(double ly, double ay, double cy)
            {
                // When tan(cy) is zero the cotangent is taken as positive infinity instead of
                // dividing by zero; e.g. ly 2, cy π/4 gives 1. The ay argument is not read.
                return (ly - 1.0d) * (Math.Tan(cy) != 0d ? 1d / Math.Tan(cy) : double.PositiveInfinity);
            }

            private static double AlphaLyCy(double ly, double cy)
            {
                // Angle in radians; e.g. ly 2, cy π/4 gives 2·1·1 = 2.
                return (2.0d * (ly - 1.0d) * Math.Tan(cy));
            }

            private static double ChyCy(double ly, double chy)
            {
                // Squares (1 − ly·tan chy); e.g. ly 0.5, chy π/4 gives 0.25.
                return Math.Pow((1.0d - ly * Math.Tan(chy)), 2);
            }

            private static double EtaLyCy(double ly, double ay, double cy)
            {
                // Computes ly − (1 − ly)/(ay·tan cy); e.g. ly 2, ay 1, cy π/4 gives 3.
                return (ly - ((1.0d - ly) / (ay * Math.Tan(cy))));
            }

            private static double CK0nKu(double k0, double ku, double cy)
            {
                return (1.0d + k0 / ku * Math.Sin(cy));
            }

            private static double HuCh0(double h, double ch0)
            {
                // Linear reduction with the h/ch0 ratio; e.g. h 3, ch0 10 gives 0.91.
                return 1.0d - 0.3d * (h / ch0);
            }

            private static double AlphaLzCz(double lz, double cz)
            {
                // Returns an angle in radians in (−π/2, π/2); lz 1, cz 1 gives π/4.
                return Math.Atan(lz / cz);
            }

            private static double CwAlpha0Chz(double cw, double chz)
            {
                // With r = cw/chz this is (2 + r)/(1 + r), equal to 2 at r = 0 and falling toward
                // 1 as r grows; r = 1 gives 1.5.
                return ((2.0d + cw / chz) / (1.0d + cw / chz));
            }

            private static double InclinationExponent(double mL, double mB, double theta)
            {
                // Blends mL at theta 0 with mB at theta π/2 through cos² and sin²; theta π/4 gives
                // their average.
                return mL * Math.Pow(Math.Cos(theta), 2) + mB * Math.Pow(Math.Sin(theta), 2);
            }

            private static double ResultantLoad(double hx, double hy)
            {
                // Vector length of the two horizontal components; 3 and 4 give 5.
                return Math.Sqrt(Math.Pow(hx, 2) + Math.Pow(hy, 2));
            }

            private static double InclinationFactorIq(double h, double v, double area, double cohesion, double phi, double m)
            {
                // Computes (1 − H/(V + A·c·cot φ))^m, capped at 1 so a negative H cannot raise the
                // factor above 1; e.g. H 10, V 100, c 0, m 2 gives 0.81.
                return Math.Min(Math.Pow(1.0d - h / (v + area * cohesion / Math.Tan(phi)), m), 1.0d);
            }

            private static double InclinationFactorIGamma(double h, double v, double area, double cohesion, double phi, double m)
            {
                // Same base as the iq factor but with exponent m + 1; the same inputs give 0.729.
                return Math.Min(Math.Pow(1.0d - h / (v + area * cohesion / Math.Tan(phi)), m + 1.0d), 1.0d);
            }

            private static double DrainedBearingResistance(
                double cohesion, double nc, double bc, double sc, double ic,
                double q, double nq, double bq, double sq, double iq,
                double gamma, double width, double nGamma, double bGamma, double sGamma, double iGamma)
            {
                // Sums the cohesion, surcharge and self-weight terms, each a product of its
                // factors; the last term uses half of gamma times width.
                return cohesion * nc * bc * sc * ic
                       + q * nq * bq * sq * iq
                       + 0.5d * gamma * width * nGamma * bGamma * sGamma * iGamma;
            }

            private static double CzChz(double alpha)
            {
                // Falls linearly from 1 at alpha 0, with alpha in radians; alpha π/4 gives about
                // 0.69.
                return 1.0d - 2.0d * alpha / (Math.PI + 2.0d);
            }

            private static double ShapeFactorScUndrained(double width, double length)
            {
                // e.g. width 2, length 4 gives 1.1.
                return 1.0d + 0.2d * (width / length);
            }

            private static double ResultantHorizontalLoad(double hx, double hy)
            {
                return Math.Sqrt(Math.Pow(hx, 2) + Math.Pow(hy, 2));
            }

            private static double InclinationFactorIcUndrained(double h, double area, double cu)
            {
                // H 0 gives 1 and H equal to area·cu gives 0.5. The radicand goes through
                // ToSafeDouble before the square root.
                return 0.5d * (1.0d + Math.Sqrt((1.0d - h / (area * cu)).ToSafeDouble()));
            }

            private static double UndrainedBearingResistance(double cu, double bc, double sc, double ic, double q)
            {
                // Computes (π + 2)·cu·bc·sc·ic + q; with all factors 1, cu 10 and q 5 it gives
                // about 56.4.
                return (Math.PI + 2.0d) * cu * bc * sc * ic + q;
            }

            private static double TotalVerticalLoad(double first, double second, double third)
            {
                // Only the first two terms go through ToSafeDouble; the third is added as given.
                return first.ToSafeDouble() + second.ToSafeDouble() + third;
            }

            private static double DesignLoad(double first, double second, double third, double factor)
            {
                return (first + second + third) * factor;
            }

            private static double SlidingResistance(double verticalLoad, double delta, double partialFactor)
            {
                // e.g. vertical load 100, delta π/4, factor 1 gives 100; delta is in radians.
                return verticalLoad * Math.Tan(delta) / partialFactor;
            }

            private static bool IsLessOEqual(double totalHorThrust, double totalWight, double frictionFactor)
            {
                // Inclusive bound H ≤ 0.4·W·f; weight 100 and factor 1 allow up to 40.
                return totalHorThrust <= 0.4 * totalWight * frictionFactor;
            }

            private static double GetFormula22(double first, double second, double c)
            {
                return first * second / c;
            }

            private static double GetFormula19(double first, double second, double first1, double first2)
            {
                // A zero second value counts as absent, so first is used alone; e.g. (5, 3, 1, 1)
                // gives 5 and (5, 0, 1, 1) gives 7.
                return (second != 0d ? Math.Min(first, second) : first) + first1 + first2;
            }

            private static double ResultantPlus(double first, double second, double addition)
            {
                return Math.Sqrt(Math.Pow(first, 2) + Math.Pow(second, 2)) + addition;
            }

            private static double GetFormula17(double pkMax, double first1, double first2, double c1, double c2) // 17
            {
                // The 0.5 and 2 cancel, giving pkMax·(a² + 2ab)·c1·c2; e.g. pkMax 1, a 2, b 1, c1
                // = c2 = 1 gives 8.
                return 0.5 * pkMax * (Math.Pow(first1, 2) + 2 * first1 * first2) * 2 * c1 * c2;
            }

            private static double GetFormula18(double aKax1, double AKas, double aqs, double aqac, double aLa)
            {
                return aKax1 + AKas + (aqs + aqac) * aLa;
            }

            private static double Sum(double first, double second)
            {
                return first + second;
            }

            private static double TrapezoidLoad(double first, double lowest, double highest, double second, double third)
            {
                // Multiplies the mean of lowest and highest by the other three factors; e.g. 1, 2,
                // 4, 3, 1 gives 9.
                return first * (lowest + highest) * second * third / 2d;
            }

            private static double Add(double first, double second)
            {
                return first + second;
            }

            private static double GetMoment(double lowest, double pressure, double second, double second2, double highest,
                double first2, double factor)
            {
                // Each end pressure acts on its own lever arm, half of second minus its offset
                // times factor.
                return lowest * pressure * (second / 2d - second2 * factor) +
                       highest * pressure * (second / 2d - first2 * factor);
            }

            private static double GetFormula15(double lowest, double pPSj0m, double second, double second2,
                double highest, double factor)
            {
                // Both ends share the lever arm from second2, so it matches GetMoment when second2
                // equals first2.
                return (lowest + highest) * pPSj0m * (second / 2d - second2 * factor);
            }

            private static double CircleArea(double radius)
            {
                // e.g. radius 2 gives 4π, about 12.57.
                return Math.PI * Math.Pow(radius, 2);
            }

            private static double ResultantEccentricLoad(double first, double firstRate, double factor, double second, double secondRate)
            {
                // Shifts each component by its rate times factor before taking the length; (3, 0,
                // 1, 4, 0) gives 5.
                return Math.Sqrt(Math.Pow(first + firstRate * factor, 2) + Math.Pow(second + secondRate * factor, 2));
            }

            private static double ReducedLever(double first, double second, double distance, double x, double y)
            {
                // Uses distance minus the length of (x, y) as the lever; distance 5 with x 3, y 4
                // gives 0.
                return first * second * (distance - Math.Sqrt(x * x + y * y));
            }
        }
    }
}
