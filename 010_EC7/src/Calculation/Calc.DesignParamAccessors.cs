/*
 * Static helpers for calculation code that reads and writes fields of a `WorkModel` and its
 * design, soil, geometry, optimization and load objects. Each method's body is one statement: it
 * reads one member, assigns one member, or forwards its arguments to `Math`, a collection or
 * enumerator call, or another calculation routine. The class holds no state. Setters change the
 * caller's model objects in place, so a getter run after the matching setter on the same instance
 * returns the value just written. A null object argument throws `NullReferenceException` on the
 * member access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcDesignParamModel
        {
            /// <summary>
            /// The result is typed `object`, so a caller must cast it to `DesignParamModel` before
            /// passing it to `GetLargeEccentricity` or `GetSlidingResistance`, which take that
            /// type. A wrong cast throws `InvalidCastException`.
            /// </summary>
            internal static object GetDesignParamModel(WorkModel model)
            {
                return model.DesignParamModel;
            }

            /// <summary>
            /// Also returns `object`; cast it to `DesignLargeEccentricity` before calling
            /// `GetWorkTolerance` or `GetOverturningCheck`.
            /// </summary>
            internal static object GetLargeEccentricity(DesignParamModel designParamModel)
            {
                return designParamModel.LargeEccentricity;
            }

            internal static bool GetWorkTolerance(DesignLargeEccentricity largeEccentricity)
            {
                return largeEccentricity.WorkTolerance;
            }

            /// <summary>
            /// `L` comes from `GeometryModel`, while `L0` in `GetL0` comes from
            /// `OptimizationModal`. The same split holds for `h` and `h0`, so callers pick the
            /// source by the method they call.
            /// </summary>
            internal static double GetL(GeometryModel geometry)
            {
                return geometry.L;
            }

            internal static double GetL0(OptimizationModal optimization)
            {
                return optimization.L0;
            }

            internal static double GetR(GeometryModel geometry)
            {
                return geometry.R;
            }

            internal static double Geth(GeometryModel geometry)
            {
                return geometry.h;
            }

            internal static double Geth0(OptimizationModal optimization)
            {
                return optimization.h0;
            }

            /// <summary>
            /// Returns `object`; cast it to `DesignSlidingResistance` before calling the
            /// `PassiveOfSoil`, `Hsoil`, `SoilCohesion` or `ActivePreassureFromSoil` getters.
            /// </summary>
            internal static object GetSlidingResistance(DesignParamModel designParamModel)
            {
                return designParamModel.SlidingResistance;
            }

            internal static bool GetPassiveOfSoil(DesignSlidingResistance slidingResistance)
            {
                return slidingResistance.PassiveOfSoil;
            }

            internal static double GetHsoil(DesignSlidingResistance slidingResistance)
            {
                return slidingResistance.Hsoil;
            }

            /// <summary>
            /// The sliding setters write straight into the `DesignSlidingCheck` passed in. Every
            /// other reference to that object sees the new value at once, and no copy is made.
            /// </summary>
            internal static void SetSlidingHtop(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.Htop = value;
            }

            internal static object GetSoilModel(WorkModel model)
            {
                return model.SoilModel;
            }

            internal static double GetFormationLevel(SoilModel soilModel)
            {
                return soilModel.FormationLevel_z;
            }

            /// <summary>
            /// `Math.Abs` on a double turns -2.5 into 2.5 and leaves NaN as NaN, so a NaN result
            /// from earlier steps passes through unchanged.
            /// </summary>
            internal static double Abs(double value)
            {
                return Math.Abs(value);
            }

            internal static void SetSlidingHcrit(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.hcrit = value;
            }

            internal static void SetSlidingQ(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.q = value;
            }

            internal static void SetSlidingHLevelTF(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.hLVL_TF = value;
            }

            internal static void SetSlidingHLevelFL(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.hLVL_FL = value;
            }

            /// <summary>
            /// Reads back what `SetSlidingHLevelFL` stored on the same instance; it returns
            /// whatever value was last assigned.
            /// </summary>
            internal static double GetSlidingHLevelFL(DesignSlidingCheck slidingCheck)
            {
                return slidingCheck.hLVL_FL;
            }

            internal static void SetSlidingRpxd(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.Rpxd = value;
            }

            internal static double GetSlidingRpxd(DesignSlidingCheck slidingCheck)
            {
                return slidingCheck.Rpxd;
            }

            /// <summary>
            /// NaN compares unequal to everything, itself included, so `x == double.NaN` is always
            /// false. This test is the way to detect it.
            /// </summary>
            internal static bool IsNaN(double value)
            {
                return double.IsNaN(value);
            }

            /// <summary>
            /// Returns 0 for an empty collection; a null collection throws rather than counting as
            /// empty.
            /// </summary>
            internal static int GetSoilPressureCount(ICollection<SoilPressure> soilPressures)
            {
                return soilPressures.Count;
            }

            internal static double GetPressureBottom(SoilPressure soilPressure)
            {
                return soilPressure.pB;
            }

            internal static void SetSlidingPLevelTF(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.pLVL_TF = value;
            }

            internal static void SetSlidingRpyd(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.Rpyd = value;
            }

            internal static double GetPressureK(SoilPressure soilPressure)
            {
                return soilPressure.K;
            }

            internal static void SetSlidingKp(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.Kp = value;
            }

            internal static double GetSlidingRpyd(DesignSlidingCheck slidingCheck)
            {
                return slidingCheck.Rpyd;
            }

            internal static double GetPressureTop(SoilPressure soilPressure)
            {
                return soilPressure.pT;
            }

            internal static void SetSlidingPLevelFL(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.pLVL_FL = value;
            }

            internal static bool GetSoilCohesion(DesignSlidingResistance slidingResistance)
            {
                return slidingResistance.SoilCohesion;
            }

            internal static void SetSlidingRdadd(DesignSlidingCheck slidingCheck, double value)
            {
                slidingCheck.Rdadd = value;
            }

            internal static double GetSlidingRdadd(DesignSlidingCheck slidingCheck)
            {
                return slidingCheck.Rdadd;
            }

            /// <summary>
            /// These setters mirror the sliding ones but take a `DesignLargeLoadEccentricity`, a
            /// different parameter type from the `DesignLargeEccentricity` used by
            /// `GetWorkTolerance`.
            /// </summary>
            internal static void SetEccentricityHtop(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.Htop = value;
            }

            internal static void SetEccentricityHLevelTF(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.hLVL_TF = value;
            }

            internal static void SetEccentricityHLevelFL(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.hLVL_FL = value;
            }

            /// <summary>
            /// Returns `object`, so the caller casts before reading loads such as `qsur` through
            /// `GetSurfaceLoad`.
            /// </summary>
            internal static object GetLoadsModel(WorkModel model)
            {
                return model.LoadsModel;
            }

            internal static bool GetActivePressureFromSoil(DesignSlidingResistance slidingResistance)
            {
                return slidingResistance.ActivePreassureFromSoil;
            }

            internal static double GetSurfaceLoad(Load load)
            {
                return load.qsur;
            }

            internal static double GetEccentricityHLevelTF(DesignLargeLoadEccentricity eccentricity)
            {
                return eccentricity.hLVL_TF;
            }

            internal static void SetEccentricityPLevelTF(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.pLVL_TF = value;
            }

            internal static double GetEccentricityHLevelFL(DesignLargeLoadEccentricity eccentricity)
            {
                return eccentricity.hLVL_FL;
            }

            internal static void SetEccentricityPLevelFL(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.pLVL_FL = value;
            }

            internal static void SetEccentricityRxa(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.Rxa = value;
            }

            internal static void SetEccentricityRya(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.Rya = value;
            }

            internal static void SetEccentricityKa(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.Ka = value;
            }

            /// <summary>
            /// `Rxa` and `Rya` are read back from the fields that `SetEccentricityRxa` and
            /// `SetEccentricityRya` wrote on the same instance.
            /// </summary>
            internal static double GetEccentricityRxa(DesignLargeLoadEccentricity eccentricity)
            {
                return eccentricity.Rxa;
            }

            internal static double GetEccentricityRya(DesignLargeLoadEccentricity eccentricity)
            {
                return eccentricity.Rya;
            }

            internal static bool GetOverturningCheck(DesignLargeEccentricity largeEccentricity)
            {
                return largeEccentricity.OverturningCheck;
            }

            internal static double GetEccentricityPLevelTF(DesignLargeLoadEccentricity eccentricity)
            {
                return eccentricity.pLVL_TF;
            }

            internal static double GetEccentricityPLevelFL(DesignLargeLoadEccentricity eccentricity)
            {
                return eccentricity.pLVL_FL;
            }

            internal static void SetEccentricityHRa(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.hRa = value;
            }

            internal static void SetEccentricityMyOsoil(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.MyOsoil = value;
            }

            internal static double GetEccentricityHRa(DesignLargeLoadEccentricity eccentricity)
            {
                return eccentricity.hRa;
            }

            internal static double GetEccentricityMxOsoil(DesignLargeLoadEccentricity eccentricity)
            {
                return eccentricity.MxOsoil;
            }

            /// <summary>
            /// Writing `MxOsoil` replaces the previous value with no accumulation, so a caller that
            /// sums terms must read with `GetEccentricityMxOsoil`, add, and then set.
            /// </summary>
            internal static void SetEccentricityMxOsoil(DesignLargeLoadEccentricity eccentricity, double value)
            {
                eccentricity.MxOsoil = value;
            }

            /// <summary>
            /// Forwards all four arguments, in order, to `EC7.MathT.MathT.CalcMiddleOutput` and
            /// returns its result unchanged.
            /// </summary>
            internal static double CalcMiddleOutput(double a, double b, double c, bool d)
            {
                return EC7.MathT.MathT.CalcMiddleOutput(a, b, c, d);
            }

            /// <summary>
            /// Passes all eight arguments in the same order to `Calculate_SoilWeight` of the
            /// enclosing `Calc` class, which a nested class can call directly. Seven of the
            /// parameters are doubles, so swapping two of them still compiles and silently changes
            /// the result.
            /// </summary>
            internal static double CalcSoilWeight(double dftFoundationTopLevel, double dftFoundationBaseArea, double dftVoidHeight, double dftVoidVolume, bool fVoidSharpDrop, double dftSoilTopLevel, double dftSoilThickness, double dftSoilDensity)
            {
                return Calculate_SoilWeight(dftFoundationTopLevel, dftFoundationBaseArea, dftVoidHeight, dftVoidVolume, fVoidSharpDrop, dftSoilTopLevel, dftSoilThickness, dftSoilDensity);
            }

            internal static double GetLayerZ(SoilLayer soilLayer)
            {
                return soilLayer.Z;
            }

            internal static double GetLayerH(SoilLayer soilLayer)
            {
                return soilLayer.H;
            }

            internal static bool GetIsWaterLevel(SoilModel soilModel)
            {
                return soilModel.IsWaterLevel_z;
            }

            internal static double GetWaterLevel(SoilModel soilModel)
            {
                return soilModel.WaterLevel_z;
            }

            /// <summary>
            /// If either argument is NaN, `Math.Min` returns NaN. For example, `Min(3.0,
            /// double.NaN)` is NaN, not 3.0.
            /// </summary>
            internal static double Min(double a, double b)
            {
                return Math.Min(a, b);
            }

            /// <summary>
            /// Delegates to the layer's `Y_s_by_Div`, passing `value` through as its argument.
            /// </summary>
            internal static double GetLayerValue(SoilLayer soilLayer, double value)
            {
                return soilLayer.Y_s_by_Div(value);
            }

            /// <summary>
            /// Delegates to the layer's `Y_d_by_Div` with `Yy`.
            /// </summary>
            internal static double GetLayerYdByDiv(SoilLayer soilLayer, double Yy)
            {
                return soilLayer.Y_d_by_Div(Yy);
            }

            /// <summary>
            /// Advances a non-generic enumerator and returns false once it has passed the last
            /// element. It must return true before `Current` is read.
            /// </summary>
            internal static bool MoveNext(IEnumerator enumerator)
            {
                return enumerator.MoveNext();
            }

            /// <summary>
            /// Calls `Dispose` on the object given, for example an enumerator obtained from
            /// `GetEnumerator`, once the loop is finished.
            /// </summary>
            internal static void Dispose(IDisposable disposable)
            {
                disposable.Dispose();
            }

            internal static double GetPressureEp(SoilPressure soilPressure)
            {
                return soilPressure.Ep;
            }

            /// <summary>
            /// Takes radians, so `Sin(Math.PI / 6)` is about 0.5. A value in degrees must be
            /// converted first.
            /// </summary>
            internal static double Sin(double value)
            {
                return Math.Sin(value);
            }

            /// <summary>
            /// Also in radians: `Tan(Math.PI / 4)` is about 1. Near π/2 the result grows very large
            /// instead of failing.
            /// </summary>
            internal static double Tan(double value)
            {
                return Math.Tan(value);
            }

            /// <summary>
            /// `Pow(2, 3)` is 8. A negative base with a fractional power, such as `Pow(-8, 1.0 /
            /// 3)`, returns NaN rather than -2.
            /// </summary>
            internal static double Pow(double value, double power)
            {
                return Math.Pow(value, power);
            }
        }
    }
}
