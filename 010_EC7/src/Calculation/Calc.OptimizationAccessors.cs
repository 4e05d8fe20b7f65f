/*
 * Gives code that holds only `object` references typed access to fields of geometry,
 * optimization-variant, design-option and limit-state check models, plus thin wrappers over `Math`
 * functions and over Calc's dimension-changing routines. Each accessor casts its argument to one
 * concrete model type and reads or writes a single member, so an argument of the wrong type raises
 * `InvalidCastException` and a null argument fails with `NullReferenceException` at the member
 * access. Setters write straight into the object passed, so the change is visible to every holder
 * of that reference. The limit-state getters work in pairs: one returns a nested check as
 * `object`, and a second casts that object and reads a proportion from it. `SetWarnings` is the
 * one member here that writes shared static state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcOptimizationModel
        {
            /// <summary>
            /// Casts to `GeometryModel` and stores the value in `De`;
            /// `MethodImplOptions.NoInlining`, repeated on most members here, stops the JIT from
            /// folding the body into a caller, so every call stays a separate stack frame.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryDe(object geometry, double value)
            {
                ((GeometryModel)geometry).De = value;
            }

            /// <summary>
            /// Writes `L0` on the variant with no range check, so negative, zero or NaN values are
            /// stored as given.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationL0(object optimization, double value)
            {
                ((OptimizationModal)optimization).L0 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationB0(object optimization, double value)
            {
                ((OptimizationModal)optimization).B0 = value;
            }

            /// <summary>
            /// The target member is the lowercase `h0`, which is the same member that
            /// `GetOptimizationH0` reads back.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationH0(object optimization, double value)
            {
                ((OptimizationModal)optimization).h0 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetGeometryL1(object geometry)
            {
                // Returns the current `L1` of the geometry; `SetOptimizationL10` can store such a
                // value on a variant as `L10`.
                return ((GeometryModel)geometry).L1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationL10(object optimization, double value)
            {
                ((OptimizationModal)optimization).L10 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetGeometryB1(object geometry)
            {
                // Reads `B1`, the member that `SetGeometryB1` writes, so a read after that setter
                // returns the value just set.
                return ((GeometryModel)geometry).B1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationB10(object optimization, double value)
            {
                ((OptimizationModal)optimization).B10 = value;
            }

            /// <summary>
            /// Stores into lowercase `h10`, which `GetOptimizationH10` returns.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationH10(object optimization, double value)
            {
                ((OptimizationModal)optimization).h10 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetGeometryH2(object geometry)
            {
                // Reads `h2`, a member distinct from `h` and `h1`, which the setters below write.
                return ((GeometryModel)geometry).h2;
            }

            /// <summary>
            /// Stores into `h20`, which `GetOptimizationH20` returns.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationH20(object optimization, double value)
            {
                ((OptimizationModal)optimization).h20 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationR0(object optimization, double value)
            {
                ((OptimizationModal)optimization).R0 = value;
            }

            /// <summary>
            /// Stores into `Bu0`, which `GetOptimizationBu0` returns.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationBu0(object optimization, double value)
            {
                ((OptimizationModal)optimization).Bu0 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetGeometryBb(object geometry)
            {
                // Reads the geometry's `Bb`; `SetOptimizationBb0` writes the variant member of the
                // same stem.
                return ((GeometryModel)geometry).Bb;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationBb0(object optimization, double value)
            {
                ((OptimizationModal)optimization).Bb0 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetGeometryLp(object geometry)
            {
                // Reads the geometry's `Lp`; the variant counterpart is written by
                // `SetOptimizationLp0` and read by `GetOptimizationLp0`.
                return ((GeometryModel)geometry).Lp;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationLp0(object optimization, double value)
            {
                ((OptimizationModal)optimization).Lp0 = value;
            }

            /// <summary>
            /// Stores into lowercase `ey0`; `GetOptimizationEy0` reads it back.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationEy0(object optimization, double value)
            {
                ((OptimizationModal)optimization).ey0 = value;
            }

            /// <summary>
            /// `ex10` and `ex20` are separate members, set by this and the next method.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationEx10(object optimization, double value)
            {
                ((OptimizationModal)optimization).ex10 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationEx20(object optimization, double value)
            {
                ((OptimizationModal)optimization).ex20 = value;
            }

            /// <summary>
            /// Stores into `De0`, which `GetOptimizationDe0` returns; `GetGeometryDe` reads the
            /// geometry's own `De`.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationDe0(object optimization, double value)
            {
                ((OptimizationModal)optimization).De0 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetVariantCount(object variants)
            {
                // The cast requires exactly `List<OptimizationModal>`; an array or a list of
                // another element type throws even if it holds the same items, and an empty list
                // gives 0.
                return ((List<OptimizationModal>)variants).Count;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetWarnings(int value)
            {
                // Overwrites the static `Calc.warnings` rather than a field on any model, so the
                // last value written is what every later reader of `Calc.warnings` sees.
                Calc.warnings = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool GetConstantVolume(object designOptimization)
            {
                // Reads the `ConstantVolume` flag; `SetConstantVolume` further down writes the
                // same member.
                return ((DesignOptimization)designOptimization).ConstantVolume;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallApplyVariant(object work, object optimization, double value)
            {
                // Forwards the work model, the variant and the value unchanged to
                // `ChangeThickness`; whatever that routine changes is applied to the objects
                // passed here.
                ChangeThickness((WorkModel)work, (OptimizationModal)optimization, value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallChangeDimensionB(object work, double value, bool reverse)
            {
                // Forwards to `ChangeDimensionW` with the value and the `reverse` flag unchanged.
                ChangeDimensionW((WorkModel)work, value, reverse);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallChangeDimensionBu(object work, double value, bool reverse)
            {
                // Makes the same `ChangeDimensionW` call as `CallChangeDimensionB`, so the two
                // behave identically for the same arguments.
                ChangeDimensionW((WorkModel)work, value, reverse);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallRestoreVariant(object work, object optimization)
            {
                // Passes the work model and the variant to `AddBackMainDimensions`; no value
                // argument is involved.
                AddBackMainDimensions((WorkModel)work, (OptimizationModal)optimization);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsOptimization(object optimization, bool value)
            {
                ((OptimizationModal)optimization).IsOptimization = value;
            }

            /// <summary>
            /// Carries no `NoInlining` attribute, so the JIT may inline it and treat the result as
            /// the constant `true`.
            /// </summary>
            internal static bool AlwaysTrue()
            {
                return true;
            }

            /// <summary>
            /// Like `AlwaysTrue`, this can be inlined; it returns the constant `false`.
            /// </summary>
            internal static bool AlwaysFalse()
            {
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallChangeDimensionLp(object work, double value, bool reverse)
            {
                // Calls `ChangeDimensionL`, the same target as `CallChangeDimensionL`, so both
                // produce the same effect for equal arguments.
                ChangeDimensionL((WorkModel)work, value, reverse);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallChangeDimensionL(object work, double GRAD, bool reverse)
            {
                // `GRAD` is passed to `ChangeDimensionL` as-is, together with the `reverse` flag.
                ChangeDimensionL((WorkModel)work, GRAD, reverse);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallChangeDimensionH(object work, double GRAD, bool reverse)
            {
                // Forwards to `ChangeDimensionH`, with the same argument pattern as the L and W
                // wrappers.
                ChangeDimensionH((WorkModel)work, GRAD, reverse);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallChangeDimensionCircular(object work, double GRAD, bool reverse)
            {
                // Forwards to `ChangeDimensionCircular`, which takes the same `(work, value,
                // reverse)` arguments as the other dimension wrappers.
                ChangeDimensionCircular((WorkModel)work, GRAD, reverse);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static EFoundationType GetFoundationType(object geometry)
            {
                // Returns the `eFoundationType` enum by value, so the caller gets a copy and
                // changing it does not affect the geometry.
                return ((GeometryModel)geometry).eFoundationType;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationH0(object optimization)
            {
                // Reads `h0`, the member that `SetOptimizationH0` writes, so a stored value can be
                // read back from the same variant.
                return ((OptimizationModal)optimization).h0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationL0(object optimization)
            {
                return ((OptimizationModal)optimization).L0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationB0(object optimization)
            {
                return ((OptimizationModal)optimization).B0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double SquareRoot(double value)
            {
                // `Math.Sqrt` does not throw for a negative input: `SquareRoot(16)` gives 4,
                // `SquareRoot(-4)` gives NaN, and NaN then spreads through any arithmetic that
                // uses it.
                return Math.Sqrt(value);
            }

            /// <summary>
            /// Writes the geometry's lowercase `h`, a member distinct from `h1` and `h2`.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryH(object geometry, double value)
            {
                ((GeometryModel)geometry).h = value;
            }

            /// <summary>
            /// Writes the geometry's `L` directly, with no check against other dimensions.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryL(object geometry, double value)
            {
                ((GeometryModel)geometry).L = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationH10(object optimization)
            {
                // Returns `h10`, the value stored by `SetOptimizationH10`.
                return ((OptimizationModal)optimization).h10;
            }

            /// <summary>
            /// Writes `h1`, which is separate from `h`, written just above.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryH1(object geometry, double value)
            {
                ((GeometryModel)geometry).h1 = value;
            }

            /// <summary>
            /// Writes `B`; `B1`, `Bb` and `Bu0` are separate members.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryB(object geometry, double value)
            {
                ((GeometryModel)geometry).B = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationH20(object optimization)
            {
                return ((OptimizationModal)optimization).h20;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationL10(object optimization)
            {
                return ((OptimizationModal)optimization).L10;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationB10(object optimization)
            {
                return ((OptimizationModal)optimization).B10;
            }

            /// <summary>
            /// Writes the geometry's `B1`, which `GetGeometryB1` reads.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryB1(object geometry, double value)
            {
                ((GeometryModel)geometry).B1 = value;
            }

            /// <summary>
            /// Writes the geometry's `L1`, which `GetGeometryL1` reads.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryL1(object geometry, double value)
            {
                ((GeometryModel)geometry).L1 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double Absolute(double value)
            {
                // For doubles `Math.Abs` cannot overflow: `Absolute(-2.5)` gives 2.5, negative
                // zero becomes positive zero, and NaN stays NaN.
                return Math.Abs(value);
            }

            /// <summary>
            /// Writes `R`; the variant counterpart `R0` is read by `GetOptimizationR0`.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryR(object geometry, double value)
            {
                ((GeometryModel)geometry).R = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetGeometrySmallL1(object geometry)
            {
                // Reads lowercase `l1`, which is a different member from `L1` because C# names are
                // case-sensitive.
                return ((GeometryModel)geometry).l1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CallScaleDimensions(object work, double value)
            {
                // Forwards the work model and the value to `OptimizeSetback`.
                OptimizeSetback((WorkModel)work, value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool GetRestrictionInOneWay(object designOptimization)
            {
                // Reads the `RestrictionInOneWay` flag from the design-options object, not from
                // the geometry.
                return ((DesignOptimization)designOptimization).RestrictionInOneWay;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool GetIsFixBu(object geometry)
            {
                // Reads the `isFixBu` flag; this file has a getter for it but no matching setter.
                return ((GeometryModel)geometry).isFixBu;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool GetIsFixBb(object geometry)
            {
                // Reads `isFixBb`, the flag that `SetIsFixBb` writes.
                return ((GeometryModel)geometry).isFixBb;
            }

            /// <summary>
            /// Writes `ey`; the variant holds its own `ey0`, read by `GetOptimizationEy0`.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryEy(object geometry, double value)
            {
                ((GeometryModel)geometry).ey = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool GetIsFixLl(object geometry)
            {
                // Reads `isFixLl`, the flag that `SetIsFixLl` writes.
                return ((GeometryModel)geometry).isFixLl;
            }

            /// <summary>
            /// Writes `ex1`; `SetGeometryEx2` writes the separate `ex2`.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryEx1(object geometry, double value)
            {
                ((GeometryModel)geometry).ex1 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool GetIsFixLp(object geometry)
            {
                // Reads `isFixLp`, the flag that `SetIsFixLp` writes.
                return ((GeometryModel)geometry).isFixLp;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetGeometryE2(object geometry)
            {
                // Reads `e2`; this file has no setter for it.
                return ((GeometryModel)geometry).e2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool GetIsFixDe(object geometry)
            {
                // Reads `isFixDe`, the flag that `SetIsFixDe` writes.
                return ((GeometryModel)geometry).isFixDe;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetGeometryDe(object geometry)
            {
                return ((GeometryModel)geometry).De;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double Cosine(double value)
            {
                // `Math.Cos` takes radians: `Cosine(0)` gives 1, `Cosine(Math.PI)` gives -1, and
                // infinite or NaN input gives NaN.
                return Math.Cos(value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double Sine(double value)
            {
                // Also in radians: `Sine(Math.PI / 2)` gives 1, while `Sine(Math.PI)` gives about
                // 1.2e-16 rather than exactly 0, so exact-zero comparisons on the result fail.
                return Math.Sin(value);
            }

            /// <summary>
            /// Stores `Ll0` on the variant; this file has no getter for it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetOptimizationLl0(object optimization, double value)
            {
                ((OptimizationModal)optimization).Ll0 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationR0(object optimization)
            {
                // Returns `R0`, the value stored by `SetOptimizationR0`.
                return ((OptimizationModal)optimization).R0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationDe0(object optimization)
            {
                return ((OptimizationModal)optimization).De0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationEy0(object optimization)
            {
                return ((OptimizationModal)optimization).ey0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationEx10(object optimization)
            {
                // Returns `ex10`, not `ex20`; the next getter reads `ex20`.
                return ((OptimizationModal)optimization).ex10;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationEx20(object optimization)
            {
                return ((OptimizationModal)optimization).ex20;
            }

            /// <summary>
            /// Writes the geometry's `ex2`.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetGeometryEx2(object geometry, double value)
            {
                ((GeometryModel)geometry).ex2 = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationBu0(object optimization)
            {
                return ((OptimizationModal)optimization).Bu0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetOptimizationLp0(object optimization)
            {
                return ((OptimizationModal)optimization).Lp0;
            }

            /// <summary>
            /// Writes `ConstantVolume` on the design-options object, which `GetConstantVolume`
            /// reads back.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetConstantVolume(object designOptimization, bool value)
            {
                ((DesignOptimization)designOptimization).ConstantVolume = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsFixBb(object geometry, bool value)
            {
                ((GeometryModel)geometry).isFixBb = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsFixLl(object geometry, bool value)
            {
                ((GeometryModel)geometry).isFixLl = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsFixLp(object geometry, bool value)
            {
                ((GeometryModel)geometry).isFixLp = value;
            }

            /// <summary>
            /// Writes `isFixB`; this file has no getter for it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsFixB(object geometry, bool value)
            {
                ((GeometryModel)geometry).isFixB = value;
            }

            /// <summary>
            /// Writes `isFixL`, which is distinct from `isFixLl` and `isFixLp`.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsFixL(object geometry, bool value)
            {
                ((GeometryModel)geometry).isFixL = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsFixDe(object geometry, bool value)
            {
                ((GeometryModel)geometry).isFixDe = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetSettlementValid(object criticalLC)
            {
                // Returns the settlement check as `object`; pass it to `GetSettlementProportion`,
                // which casts it to `SettlementCheck`.
                return ((ServiceabilityLimitStateCriticalLC)criticalLC).SettlementValid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetSettlementProportion(object check)
            {
                // Reads `SProportion` after a cast to `SettlementCheck`; a
                // `DifferentialSettlementCheck` must go to the differential getter instead.
                return ((SettlementCheck)check).SProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetDifferentialSettlementValid(object criticalLC)
            {
                // Returns the differential settlement check as `object`, for use with
                // `GetDifferentialSettlementProportion`.
                return ((ServiceabilityLimitStateCriticalLC)criticalLC).DifferentialSettlementValid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetDifferentialSettlementProportion(object check)
            {
                // Reads the `SProportion` of the differential check, which has the same name as
                // the settlement one but a different cast.
                return ((DifferentialSettlementCheck)check).SProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetLayeredSubstrata(object criticalLC)
            {
                // Returns the ultimate limit state `Layeredsubstrata` member as `object`, for use
                // with `GetQultProportion`.
                return ((UltimateLimitStateCriticalLC)criticalLC).Layeredsubstrata;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetQultProportion(object substrata)
            {
                // Casts to `LayeredSubstrata` and reads `qultProportion`.
                return ((LayeredSubstrata)substrata).qultProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static ECriticalLoadCombinations GetCriticalLoadCombinations(object criticalLC)
            {
                // Returns the critical load combination enum by value.
                return ((UltimateLimitStateCriticalLC)criticalLC).CriticalLoadCombinations;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetMyOverturningProportion(object check)
            {
                // `MyOTProportion`, `MxOTProportion` and `MOTProportion` are three separate
                // members of the same `OverturningCheck`.
                return ((OverturningCheck)check).MyOTProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetMxOverturningProportion(object check)
            {
                return ((OverturningCheck)check).MxOTProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetOverturningCheck(object criticalLC)
            {
                // Returns the overturning check as `object`; the three overturning proportion
                // getters cast it back to `OverturningCheck`.
                return ((UltimateLimitStateCriticalLC)criticalLC).Overturningcheck;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetMOverturningProportion(object check)
            {
                return ((OverturningCheck)check).MOTProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetMaxSlidingHxd(object criticalLC)
            {
                // Returns a `double` straight from the critical load case; this value is not an
                // object, so it is not passed to a `SlidingCheck` getter.
                return ((UltimateLimitStateCriticalLC)criticalLC).GetMaxSlidingCheckHxd;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetMaxSlidingHyd(object criticalLC)
            {
                // Same as the Hxd getter, but for the Hyd sliding value.
                return ((UltimateLimitStateCriticalLC)criticalLC).GetMaxSlidingCheckHyd;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetHxdProportion(object check)
            {
                // Casts to `SlidingCheck` and reads `HxdProportion`; the Hyd and Hd proportions
                // are read by sibling getters.
                return ((SlidingCheck)check).HxdProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetHydProportion(object check)
            {
                return ((SlidingCheck)check).HydProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetMaxSlidingHd(object criticalLC)
            {
                // Returns the combined Hd sliding value as a `double`, alongside the Hxd and Hyd
                // values.
                return ((UltimateLimitStateCriticalLC)criticalLC).GetMaxSlidingCheckHd;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetHdProportion(object check)
            {
                // Reads `HdProportion` from the same `SlidingCheck` type as the other two sliding
                // proportions.
                return ((SlidingCheck)check).HdProportion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetFailureByUplift(object criticalLC)
            {
                // Returns the uplift check as `object`, for use with `GetVdstdProportion`.
                return ((UltimateLimitStateCriticalLC)criticalLC).Failurebyuplift;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double GetVdstdProportion(object check)
            {
                // Casts to `FailureByUplift` and reads `VdstdProportion`; passing any other check
                // type throws `InvalidCastException`.
                return ((FailureByUplift)check).VdstdProportion;
            }
        }

        public static partial class CalcServiceabilityLimitStateModel
        {
        }
    }
}
