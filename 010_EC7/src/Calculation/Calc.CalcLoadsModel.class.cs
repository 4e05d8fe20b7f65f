/*
 * Combines column load data for limit-state checks. One method adds a flag for each load category
 * found in a collection. Two overloads call a combination function picked by index from a caller's
 * table, store its value in one force component of a ColumnLoads, and copy its per-load factors
 * into a Combination. Both overloads pass the four values as first, third, fourth, second and
 * write through ref, so repeated calls for different forces fill one ColumnLoads, while the
 * Combination keeps only the latest call's factors.
 */
namespace EC7.Calculation
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using EC7.Models;

    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
            /// <summary>
            /// Starts from the given nature and ORs in one flag for each category with at least one
            /// matching load, so flags the caller already set are kept; an empty collection returns
            /// nature unchanged.
            /// </summary>
            private static ELimiteStateNature GetLimiteState(ObservableCollection<Load> pt, ELimiteStateNature nature)
            {
                IEnumerable<Load> loads = default;

                loads = pt.Where(IsDeadLoad);

                // Count() walks the whole filtered sequence; only whether it is above zero matters
                // here.
                if (loads.Count() > 0)
                {
                    nature |= ELimiteStateNature.DeadLoads;
                }

                loads = pt.Where(IsLifeLoad);

                if (loads.Count() > 0)
                {
                    nature |= ELimiteStateNature.LifeLoads;
                }

                loads = pt.Where(IsSnowLoad);

                if (loads.Count() > 0)
                {
                    nature |= ELimiteStateNature.SnowLoads;
                }

                loads = pt.Where(IsWindLoad);

                if (loads.Count() > 0)
                {
                    nature |= ELimiteStateNature.WindLoads;
                }

                return nature;
            }

            /// <summary>
            /// The table is indexed only when set matches one of the three names, and a missing
            /// index then throws KeyNotFoundException.
            /// </summary>
            private static void CalcForceCombination(int index, OnActionsGEO actions, bool flag, EForces force, CorrelationSafetyFactors factors, LoadCombinationsAccording according, double first, double second, double third, double fourth, Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination>> ULS, ref ColumnLoads columnLoads, ref Combination combination, string set)
            {
                SafetyCombination result = new SafetyCombination();

                // The last argument is chosen by index for each set: under UlsA1Set2 or UlsA1Set3,
                // index 14 passes true and 13 passes false; under UlsA3Set2 the cut is above 8, so
                // 9 passes true. Any other set name leaves result as the freshly constructed
                // SafetyCombination.
                if (set == "UlsA1Set2")
                {
                    result = ULS[index](first, third, fourth, second, factors, actions, flag, according, index > 13);
                }

                if (set == "UlsA3Set2")
                {
                    result = ULS[index](first, third, fourth, second, factors, actions, flag, according, index > 8);
                }

                if (set == "UlsA1Set3")
                {
                    result = ULS[index](first, third, fourth, second, factors, actions, flag, according, index > 13);
                }

                // Only the component named by force is written, and the other four keep their
                // previous values; a force outside these five writes none.
                if (force == EForces.V)
                {
                    columnLoads.V = result.Value;
                }
                else

                if (force == EForces.My)
                {
                    columnLoads.My = result.Value;
                }
                else

                if (force == EForces.Mx)
                {
                    columnLoads.Mx = result.Value;
                }
                else

                if (force == EForces.Hx)
                {
                    columnLoads.Hx = result.Value;
                }
                else

                if (force == EForces.Hy)
                {
                    columnLoads.Hy = result.Value;
                }

                // The seven factors are copied whatever the force, overwriting those of any
                // earlier call.
                combination.Dead = result.combination.Dead;
                combination.Life1 = result.combination.Life1;
                combination.Life2 = result.combination.Life2;
                combination.Life3 = result.combination.Life3;
                combination.Life4 = result.combination.Life4;
                combination.Wind = result.combination.Wind;
                combination.Snow = result.combination.Snow;
            }

            /// <summary>
            /// Works like the ULS overload without choosing by set name: flag reaches the function
            /// unchanged, and no actions or according value is passed.
            /// </summary>
            private static void CalcForceCombination(int index, EForces force, CorrelationSafetyFactors factors, double first, double second, double third, double fourth, bool flag, Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination>> SLS, ref ColumnLoads columnLoads, ref Combination combination)
            {
                SafetyCombination result = new SafetyCombination();
                result = SLS[index](first, third, fourth, second, factors, flag);

                if (force == EForces.V)
                {
                    columnLoads.V = result.Value;
                }
                else

                if (force == EForces.My)
                {
                    columnLoads.My = result.Value;
                }
                else

                if (force == EForces.Mx)
                {
                    columnLoads.Mx = result.Value;
                }
                else

                if (force == EForces.Hx)
                {
                    columnLoads.Hx = result.Value;
                }
                else

                if (force == EForces.Hy)
                {
                    columnLoads.Hy = result.Value;
                }

                combination.Dead = result.combination.Dead;
                combination.Life1 = result.combination.Life1;
                combination.Life2 = result.combination.Life2;
                combination.Life3 = result.combination.Life3;
                combination.Life4 = result.combination.Life4;
                combination.Wind = result.combination.Wind;
                combination.Snow = result.combination.Snow;
            }
        }
    }
}
