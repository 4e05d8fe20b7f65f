/*
 * Exposes the load-model calculations of the nested CalcLoadsModel class as public static delegate
 * fields, so other code can store them, pass them as arguments or call them through a field
 * instead of naming a method. Two fields hold inline lambdas, and every other field is bound to a
 * CalcLoadsModel method group of matching signature. The fields are mutable statics set when the
 * type is initialized and none is readonly, so reassigning one changes the result for every caller
 * that reads it afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {


            /// <summary>
            /// Plain sum of the two arguments, so argument order does not matter; for example
            /// H(2.5, 1.5) gives 4.0.
            /// </summary>
            public static Func<double, double, double> H = (A, B) => A + B;

            /// <summary>
            /// Multiplies A by the sum of B, F and H, then adds N outside the bracket: FG(1.35, 10,
            /// 2, 3, 4) = 1.35 * 15 + 4 = 24.25. Inside this lambda the parameter H hides the
            /// static field H declared above.
            /// </summary>
            public static Func<double, double, double, double, double, double> FG = (A, B, F, H, N) => A * (B + F + H) + N;

            /// <summary>
            /// Delegate form of GetFoundationWeight, whose result depends on both the scalar
            /// argument and the GeometryModel passed in.
            /// </summary>
            public static Func<double, EC7.Models.GeometryModel, double> Fswt = GetFoundationWeight;

            /// <summary>
            /// Bound to CombineProducts, which must keep exactly five double parameters and a
            /// double result or this initializer stops compiling.
            /// </summary>
            public static Func<double, double, double, double, double, double, double> Formula6 = CombineProducts;

            /// <summary>
            /// Three-argument delegate bound to AddValues; its first two type arguments are inputs
            /// and the last is the result.
            /// </summary>
            public static Func<double, double, double, double> v = AddValues;

            /// <summary>
            /// Reduces a load collection, an int and an EForces selector to one double through
            /// TrySumActiveLoads; SumActiveLoadsFunc below has the identical signature, so either
            /// can be passed where this delegate type is expected.
            /// </summary>
            public static Func<ObservableCollection<Load>, int, EC7.Models.EForces, double> TrySumActiveLoadsFunc = TrySumActiveLoads;

            /// <summary>
            /// Unlike the neighbouring load delegates, this one also takes an ELifeLoadsAct value
            /// and returns a list of doubles rather than a single total.
            /// </summary>
            public static Func<ObservableCollection<Load>, EC7.Models.ELifeLoadsAct, int, EC7.Models.EForces, List<double>> GetLoadVariationsFunc = GetLoadVariations;

            /// <summary>
            /// List-returning counterpart to SumActiveLoadsFunc, taking the same collection, int
            /// and EForces arguments.
            /// </summary>
            public static Func<ObservableCollection<Load>, int, EC7.Models.EForces, List<double>> GetActiveLoadValuesFunc = GetActiveLoadValues;

            /// <summary>
            /// Same delegate type as TrySumActiveLoadsFunc, bound instead to SumActiveLoads.
            /// </summary>
            public static Func<ObservableCollection<Load>, int, EC7.Models.EForces, double> SumActiveLoadsFunc = SumActiveLoads;

            /// <summary>
            /// All thirteen ULS combination delegates share one signature, so callers can keep them
            /// in a list and call them in turn (keys 1-13 of FillMethodsULS610).
            /// </summary>
            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> BuildSafetyCombinationFunc = BuildSafetyCombination;

            /// <summary>
            /// Each delegate from here through GetDeadLoadCombinationFunc repeats the full Func
            /// type; renaming or reordering a parameter in any bound method breaks only its own
            /// initializer, not the others.
            /// </summary>
            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> CalculateStateLimit610aSet12_2Func = CalculateStateLimit610aSet12_2;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> CalculateStateLimit610bSet3_2Func = CalculateStateLimit610bSet3_2;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> CalculateStateLimit610bSet3_4Func = CalculateStateLimit610bSet3_4;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> BuildGeoCombination5Func = BuildGeoCombination5;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> BuildGeoCombination6Func = BuildGeoCombination6;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> BuildGeoCombination7Func = BuildGeoCombination7;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> CombineWindLeadingFunc = CombineWindLeading;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> CombineSnowLeadingFunc = CombineSnowLeading;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> CombineLiveLoadFunc = CombineLiveLoad;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> CombineWindFunc = CombineWind;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> CombineSnowFunc = CombineSnow;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GetDeadLoadCombinationFunc = GetDeadLoadCombination;

            /// <summary>
            /// From here on the delegates use a shorter signature, with four doubles, the
            /// correlation factors and one bool but no OnActionsGEO or LoadCombinationsAccording
            /// argument, so they cannot go into a list typed for the longer ULS delegates.
            /// </summary>
            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> GetLiveLeadingCombinationFunc = GetLiveLeadingCombination;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> GetWindLeadingCombinationFunc = GetWindLeadingCombination;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> GetSnowLeadingCombinationFunc = GetSnowLeadingCombination;

            /// <summary>
            /// The paired names in this group differ only in which action leads and which single
            /// other action joins it; each pair is bound to its own method.
            /// </summary>
            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> GetLiveLeadingWindOnlyCombinationFunc = GetLiveLeadingWindOnlyCombination;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> GetWindLeadingLiveOnlyCombinationFunc = GetWindLeadingLiveOnlyCombination;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> GetLiveLeadingSnowOnlyCombinationFunc = GetLiveLeadingSnowOnlyCombination;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> GetSnowLeadingLiveOnlyCombinationFunc = GetSnowLeadingLiveOnlyCombination;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> GetWindLeadingSnowOnlyCombinationFunc = GetWindLeadingSnowOnlyCombination;

            /// <summary>
            /// Bound to CombinationSnowWind and shares the short signature with the surrounding
            /// delegates.
            /// </summary>
            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> CombinationSnowWindFunc = CombinationSnowWind;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> CombinationLiveFunc = CombinationLive;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> CombinationWindFunc = CombinationWind;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> CombinationSnowFunc = CombinationSnow;

            /// <summary>
            /// Last of the short-signature delegates, bound to CombinationPermanent; like the rest
            /// it returns a SafetyCombination built by the bound method.
            /// </summary>
            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> CombinationPermanentFunc = CombinationPermanent;
             }
    }
}
