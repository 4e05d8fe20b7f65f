using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using CommunicationComponents;
using System.Windows;
using System.Windows.Controls;
using EC7.Models;
using Utils = BraveRex.Common.Utils;
using BraveRex.Common;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {


            /// <summary>
            /// Exposed as a delegate field rather than a method so callers can pass it around or
            /// swap it; reassigning it changes every later use in the process.
            /// </summary>
            public static Func<double, double, double> H = (A, B) => A + B;

            /// <summary>
            /// Multiplies A by the sum of B, F and H, then adds N. With A=2, B=1, F=3, H=4, N=5 the
            /// result is 2*(1+3+4)+5 = 25. N is outside the product, so it is never scaled by A.
            /// </summary>
            public static Func<double, double, double, double, double, double> FG = (A, B, F, H, N) => A * (B + F + H) + N;

            /// <summary>
            /// Uses the geometry model passed in; the result depends on EvaluateFswt, so a null
            /// geometry is handled there or not at all.
            /// </summary>
            public static Func<double, EC7.Models.GeometryModel, double> Fswt = EvaluateFswt;

            public static Func<double, double, double, double, double, double, double> Formula6 = EvaluateFormula6;

            public static Func<double, double, double, double> v = EvaluateV;

            /// <summary>
            /// The int and EForces arguments select which loads are totalled; the same collection
            /// gives different sums for different selections.
            /// </summary>
            public static Func<ObservableCollection<Load>, int, EC7.Models.EForces, double> LoadSum = SumLoads;

            /// <summary>
            /// Unlike LoadSum, this returns one value per matching load instead of a single total,
            /// so callers can apply factors to each term.
            /// </summary>
            public static Func<ObservableCollection<Load>, EC7.Models.ELifeLoadsAct, int, EC7.Models.EForces, List<double>> PMLoads = CollectPMLoads;

            public static Func<ObservableCollection<Load>, int, EC7.Models.EForces, List<double>> VMLoads = CollectVMLoads;

            /// <summary>
            /// Takes the same arguments as LoadSum but is kept as a separate delegate, so the two
            /// may total the same loads differently.
            /// </summary>
            public static Func<ObservableCollection<Load>, int, EC7.Models.EForces, double> LoadSumAlt = SumLoadsAlt;

            /// <summary>
            /// All thirteen GeoCombination delegates share one signature, so callers can keep them
            /// in a list and call them in turn; the body for each is in the matching
            /// BuildGeoCombination method.
            /// </summary>
            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination1 = BuildGeoCombination1;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination2 = BuildGeoCombination2;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination3 = BuildGeoCombination3;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination4 = BuildGeoCombination4;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination5 = BuildGeoCombination5;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination6 = BuildGeoCombination6;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination7 = BuildGeoCombination7;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination8 = BuildGeoCombination8;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination9 = BuildGeoCombination9;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination10 = BuildGeoCombination10;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination11 = BuildGeoCombination11;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination12 = BuildGeoCombination12;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, EC7.Models.OnActionsGEO, bool, EC7.Models.LoadCombinationsAccording, bool, EC7.Models.SafetyCombination> GeoCombination13 = BuildGeoCombination13;

            /// <summary>
            /// These thirteen take no OnActionsGEO, LoadCombinationsAccording or second bool, so
            /// they cannot vary with those settings the way the GeoCombination set can.
            /// </summary>
            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination1 = BuildCombination1;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination2 = BuildCombination2;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination3 = BuildCombination3;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination4 = BuildCombination4;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination5 = BuildCombination5;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination6 = BuildCombination6;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination7 = BuildCombination7;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination8 = BuildCombination8;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination9 = BuildCombination9;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination10 = BuildCombination10;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination11 = BuildCombination11;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination12 = BuildCombination12;

            public static Func<double, double, double, double, EC7.Models.CorrelationSafetyFactors, bool, EC7.Models.SafetyCombination> Combination13 = BuildCombination13;
             }
    }
}
