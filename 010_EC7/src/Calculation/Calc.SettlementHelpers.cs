/*
 * Holds helpers for the serviceability-limit-state settlement calculation: two closed-form factor
 * formulas, named for a rectangle and a strip, and many one-line accessors. The accessors read or
 * write fields of StressesSettlement, SoilLayer, SoilModel, WorkModel, the critical load-case
 * types and the settlement check records. Apart from a field read or write, a return typed as
 * object, or a forward to Math, an enumerator or another calculation method, they add no logic of
 * their own. The factor methods return -666.666 on the zero inputs they test, so callers must tell
 * that value apart from a real factor.
 */
using EC7.Models;
using EC7.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        
        public static partial class CalcServiceabilityLimitStateModel
        {
            /// <summary>
            /// Computes the rectangle factor from dimensionless a and b; NoInlining keeps this and
            /// the other attributed helpers as separate JIT call frames instead of folding them
            /// into callers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double InfluenceFactorRectangle(double a, double b)
            {
                double tmp_So;
                // Both branches evaluate the same expression; only the else branch first tests for
                // a zero input, so when this check is true, a or b equal to zero goes straight
                // into the formula.
                if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(104))
                {
                    // Worked case a = 1, b = 1: the root is √3 ≈ 1.732, Atan(1/1.732) = π/6 ≈
                    // 0.5236, the second term is 1/1.732 × (1/2 + 1/2) ≈ 0.5774, and the sum
                    // 1.1010 divided by 2π gives about 0.1752.
                    tmp_So = (1 / (2 * Math.PI)) * (Math.Atan(a / (b * Math.Sqrt(1 + Math.Pow(a, 2) + Math.Pow(b, 2))))
                            + (a * b) / Math.Sqrt(1 + Math.Pow(a, 2) + Math.Pow(b, 2)) * (1 / (1 + Math.Pow(b, 2)) + 1 / (Math.Pow(a, 2) + Math.Pow(b, 2))));
                }

                else
                {
                    // A zero a or b would divide by zero in a/(b·√…) or in 1/(a²+b²), so this path
                    // returns -666.666 before evaluating anything.
                    if ((a == 0) || (b == 0))
                        return -666.666;
                    // With a and b both nonzero, both square-root arguments are at least 1 and a²
                    // + b² is positive, so only a/(b·√…) can turn negative, when a and b differ in
                    // sign.
                    tmp_So = (1 / (2 * Math.PI)) * (Math.Atan(a / (b * Math.Sqrt(1 + Math.Pow(a, 2) + Math.Pow(b, 2))))
                            + (a * b) / Math.Sqrt(1 + Math.Pow(a, 2) + Math.Pow(b, 2)) * (1 / (1 + Math.Pow(b, 2)) + 1 / (Math.Pow(a, 2) + Math.Pow(b, 2))));
                }

                return tmp_So;

            }
            /// <summary>
            /// Computes the strip factor from a single dimensionless a.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double InfluenceFactorStrip(double a)
            {
                // Zero returns -666.666 even though the formula itself would give 0.5 at a = 0.
                if (a == 0)
                    return -666.666;
                // Algebraically 0.5·(1 + a²/(1−a²)) for a² ≠ 1; for a = 0.5 this is 0.5·(1 +
                // 0.1875/0.5625) ≈ 0.6667, while a = ±1 makes numerator and denominator zero, so
                // the double result is NaN.
                return (0.5 * (1 + Math.Pow(a, 2) * (1 - Math.Pow(a, 2)) / Math.Pow(1 - Math.Pow(a, 2), 2)));
            }

            /// <summary>
            /// GetHi1, GetHi2 and GetHi3 all forward to GetHi, which reads the hi field, so they
            /// return identical values; they differ only in being separate non-inlined methods.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double GetHi1(StressesSettlement a)
            {
                return GetHi(a);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double GetHi2(StressesSettlement a)
            {
                return GetHi(a);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double GetHi3(StressesSettlement a)
            {
                return GetHi(a);
            }

            /// <summary>
            /// Reads hi directly rather than through GetHi, giving the same value as GetHi1 to
            /// GetHi3.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double GetHi4(StressesSettlement a)
            {
                return a.hi;
            }

            /// <summary>
            /// GetS0i1 and GetS0i2 forward to GetS0i, and GetS1i1 and GetS1i2 forward to GetS1i, so
            /// each pair returns the same field.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double GetS0i1(StressesSettlement a)
            {
                return GetS0i(a);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double GetS1i1(StressesSettlement a)
            {
                return GetS1i(a);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double GetS0i2(StressesSettlement a)
            {
                return GetS0i(a);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static double GetS1i2(StressesSettlement a)
            {
                return GetS1i(a);
            }

            /// <summary>
            /// Each accessor from here on is a single field read or write on the object passed in;
            /// none checks for null, so a null argument throws NullReferenceException at the member
            /// access.
            /// </summary>
            internal static double GetLayerYw(SoilLayer a) => a.Y_w;
            /// <summary>
            /// Returns the soil model typed as object, so callers must cast it to SoilModel before
            /// using accessors such as GetFormationLevelZ or GetSoilSallow.
            /// </summary>
            internal static object GetSoilModel(WorkModel a) => a.SoilModel;
            internal static double GetFormationLevelZ(SoilModel a) => a.FormationLevel_z;
            internal static void SetSigmazpFL(StressesSettlement a, double value) => a.sigmazpFL = value;
            internal static double GetSigmazpFL(StressesSettlement a) => a.sigmazpFL;
            internal static void SetSigmaop(StressesSettlement a, double value) => a.sigmaop = value;
            internal static void SetHi(StressesSettlement a, double value) => a.hi = value;
            internal static void SetH(StressesSettlement a, double value) => a.H = value;
            internal static void SetZ(StressesSettlement a, double value) => a.Z = value;
            /// <summary>
            /// Unlike its neighbours, this getter does not read a field but computes through
            /// Calc.CalcLoadsModel.Qswt on the whole work model; SetQswt stores a result on a
            /// StressesSettlement.
            /// </summary>
            internal static double GetQswt(WorkModel a) => Calc.CalcLoadsModel.Qswt(a);
            internal static void SetQswt(StressesSettlement a, double value) => a.qswt = value;
            internal static void SetQSLS(StressesSettlement a, double value) => a.qSLS = value;
            internal static double GetQSLS(StressesSettlement a) => a.qSLS;
            internal static void SetQ(StressesSettlement a, double value) => a.q = value;
            internal static double GetZ(StressesSettlement a) => a.Z;
            internal static void SetQLVL(StressesSettlement a, double value) => a.qLVL = value;
            internal static double GetQLVL(StressesSettlement a) => a.qLVL;
            internal static void SetSigmazp(StressesSettlement a, double value) => a.sigmazp = value;
            internal static double GetN(StressesSettlement a) => a.n;
            internal static double GetSigmaop(StressesSettlement a) => a.sigmaop;
            internal static void SetSigmazpIPrim(StressesSettlement a, double value) => a.sigmazp_i_prim = value;
            internal static double GetQ(StressesSettlement a) => a.q;
            internal static void SetSigmazq(StressesSettlement a, double value) => a.sigmazq = value;
            internal static double GetSigmazq(StressesSettlement a) => a.sigmazq;
            internal static double GetSigmazpIPrim(StressesSettlement a) => a.sigmazp_i_prim;
            internal static double Abs(double a) => Math.Abs(a);
            internal static void SetSigmazsi(StressesSettlement a, double value) => a.sigmazsi = value;
            internal static void SetSigmazdi(StressesSettlement a, double value) => a.sigmazdi = value;
            /// <summary>
            /// Stores the layer reference itself, so later changes to that SoilLayer are visible
            /// through the StressesSettlement.
            /// </summary>
            internal static void SetCurrentSoilLayer(StressesSettlement a, SoilLayer b) => a.CurrentSoilLayer = b;
            internal static double GetSigmazdi(StressesSettlement a) => a.sigmazdi;
            internal static double GetHi(StressesSettlement a) => a.hi;
            internal static double GetMoiToKilo(SoilLayer a) => a.Moi_ToKilo;
            internal static void SetS0i(StressesSettlement a, double value) => a.S0i = value;
            internal static double GetSigmazsi(StressesSettlement a) => a.sigmazsi;
            internal static double GetMiToKilo(SoilLayer a) => a.Mi_ToKilo;
            internal static void SetS1i(StressesSettlement a, double value) => a.S1i = value;
            /// <summary>
            /// Returns whatever the load case's Clone produces, typed as object; callers must cast
            /// the result back.
            /// </summary>
            internal static object CloneUltimateLC(UltimateLimitStateCriticalLC a) => a.Clone();
            internal static object GetFoundationModel(WorkModel a) => a.FoundationModel;
            internal static SelectionTypes GetSelectionType(GeometryModel a) => a.SelectionType;
            /// <summary>
            /// Load_eccentricity comes back as object and must be cast to LoadEccentricity before
            /// IsBaseReaction can read it.
            /// </summary>
            internal static object GetLoadEccentricity(UltimateLimitStateCriticalLC a) => a.Load_eccentricity;
            internal static bool IsBaseReaction(LoadEccentricity a) => a.IsBaseReaction;
            internal static int GetLayerCount(Collection<SoilLayer> a) => a.Count;
            internal static double GetLayerZ(SoilLayer a) => a.Z;
            /// <summary>
            /// Forwards to SoilLayer.CompareTo with an object argument; a negative, zero or
            /// positive result gives the ordering that callers use.
            /// </summary>
            internal static int CompareLayers(SoilLayer a, object b) => a.CompareTo(b);
            internal static int GetStressesCount(List<StressesSettlement> a) => a.Count;
            internal static double GetLayerH(SoilLayer a) => a.H;
            internal static EConnectionType GetConnectionType(GeometryModel a) => a.eConnectionType;
            /// <summary>
            /// The distribution comes back as object; it must be cast to StressesDistribution for
            /// GetQmax, GetQ1, GetQ2, GetQ4 or GetQmin.
            /// </summary>
            internal static object GetStressesDistribution(UltimateLimitStateCriticalLC a) => a.Stresses_distribution;
            internal static double GetQmax(StressesDistribution a) => a.qmax;
            internal static double GetQ1(StressesDistribution a) => a.q1;
            internal static double GetQ2(StressesDistribution a) => a.q2;
            internal static double GetQ4(StressesDistribution a) => a.q4;
            /// <summary>
            /// Forwards all six arguments unchanged and in order to GetStressesSettlementObject,
            /// reachable here because this partial class shares its scope; the result is typed as
            /// object.
            /// </summary>
            internal static object ComputeLayerStresses(WorkModel a, SoilLayer b, double c, double d, double e, double g) => GetStressesSettlementObject(a, b, c, d, e, g);
            internal static void SetA(StressesSettlement a, double value) => a.a = value;
            internal static void SetB(StressesSettlement a, double value) => a.b = value;
            internal static double GetSigmazp(StressesSettlement a) => a.sigmazp;
            /// <summary>
            /// Lets callers drive an enumerator by hand: MoveNext until it returns false, then
            /// Dispose to release it.
            /// </summary>
            internal static bool MoveNext(System.Collections.IEnumerator a) => a.MoveNext();
            internal static void Dispose(IDisposable a) => a.Dispose();
            internal static double GetSoilSallow(SoilModel a) => a.Sallow;
            /// <summary>
            /// Converts through BraveRex.Converters.Units.ValueToMilli. Results compared with Sallow
            /// must be in the same unit as Sallow.
            /// </summary>
            internal static double ToMilli(double a) => BraveRex.Converters.Units.ValueToMilli(a);
            /// <summary>
            /// Setters and getters for the SettlementCheck record; GetCheckS reads S, which none of
            /// these setters write.
            /// </summary>
            internal static void SetCheckSallow(SettlementCheck a, double value) => a.Sallow = value;
            internal static void SetCheckS0(SettlementCheck a, double value) => a.S0 = value;
            internal static void SetCheckS1(SettlementCheck a, double value) => a.S1 = value;
            internal static double GetCheckS0(SettlementCheck a) => a.S0;
            internal static double GetCheckS1(SettlementCheck a) => a.S1;
            internal static double GetCheckSallow(SettlementCheck a) => a.Sallow;
            internal static double GetCheckS(SettlementCheck a) => a.S;
            internal static void SetCheckSProportion(SettlementCheck a, double value) => a.SProportion = value;
            internal static double GetQmin(StressesDistribution a) => a.qmin;
            internal static double GetSettlementDifferential(SoilModel a) => a.SettlementDifferential;
            /// <summary>
            /// Accessors for DifferentialSettlementCheck; S0min and Smin only have getters here,
            /// and SetS1min is the only minimum setter.
            /// </summary>
            internal static void SetSdiff(DifferentialSettlementCheck a, double value) => a.Sdiff = value;
            internal static void SetS0max(DifferentialSettlementCheck a, double value) => a.S0max = value;
            internal static void SetS1max(DifferentialSettlementCheck a, double value) => a.S1max = value;
            internal static double GetS0max(DifferentialSettlementCheck a) => a.S0max;
            internal static double GetS1max(DifferentialSettlementCheck a) => a.S1max;
            internal static void SetSmax(DifferentialSettlementCheck a, double value) => a.Smax = value;
            internal static void SetS1min(DifferentialSettlementCheck a, double value) => a.S1min = value;
            internal static double GetS0min(DifferentialSettlementCheck a) => a.S0min;
            internal static double GetS1min(DifferentialSettlementCheck a) => a.S1min;
            internal static double GetSdiff(DifferentialSettlementCheck a) => a.Sdiff;
            internal static double GetSmax(DifferentialSettlementCheck a) => a.Smax;
            internal static double GetSmin(DifferentialSettlementCheck a) => a.Smin;
            internal static void SetDifferentialSProportion(DifferentialSettlementCheck a, double value) => a.SProportion = value;
            internal static void SetSCondition(DifferentialSettlementCheck a, bool value) => a.SCondition = value;
            /// <summary>
            /// CurrentLC, SettlementValid and DifferentialSettlementValid are returned as object,
            /// so each needs a cast at the call site.
            /// </summary>
            internal static object GetCurrentLC(UltimateLimitStateCriticalLC a) => a.CurrentLC;
            internal static ELimiteStateNature GetLimiteState(Load a) => a.LimiteState;
            internal static object GetSettlementValid(ServiceabilityLimitStateCriticalLC a) => a.SettlementValid;
            internal static double GetSProportion(SettlementCheck a) => a.SProportion;
            internal static object CloneServiceabilityLC(ServiceabilityLimitStateCriticalLC a) => a.Clone();
            internal static object GetDifferentialSettlementValid(ServiceabilityLimitStateCriticalLC a) => a.DifferentialSettlementValid;
            /// <summary>
            /// Pow, Sqrt and Atan pass straight to System.Math, so NaN and infinity results follow
            /// the Math rules, for example Sqrt of a negative number gives NaN.
            /// </summary>
            internal static double Pow(double a, double b) => Math.Pow(a, b);
            internal static double Sqrt(double a) => Math.Sqrt(a);
            internal static double Atan(double a) => Math.Atan(a);
            /// <summary>
            /// Plain reads of the per-layer S0i and S1i values that the numbered GetS0i and GetS1i
            /// wrappers above forward to.
            /// </summary>
            internal static double GetS0i(StressesSettlement a) => a.S0i;
            internal static double GetS1i(StressesSettlement a) => a.S1i;
        }
    }
}
