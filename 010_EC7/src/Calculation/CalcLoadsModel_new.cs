/*
 * Fills a caller-supplied dictionary with the combination builders that apply to one mix of dead,
 * live, snow and wind loads. The flags value is reduced to four booleans. Each of the eleven
 * blocks tests all four, so at most one block runs. The five mixes no block covers add nothing: no
 * dead load together with two or more other loads, or no load at all. Entries map integer keys to
 * delegates, and the dictionary is filled in place without being cleared first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
            /// <summary>
            /// Precondition: combinations must not already hold any key the matching block adds, or
            /// Dictionary.Add throws ArgumentException and the keys added before the failing one
            /// stay in place. The parameter is passed by ref but is only added to, never
            /// reassigned.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void FillMethodsULS610a(ref Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination>> combinations, ELimiteStateNature limitStateNature)
            {
                // Each flag is tested as (value & flag) == flag, so other set bits are ignored.
                // For example, DeadLoads | WindLoads makes isDead and isWind true and the other
                // two false, which selects the dead-plus-wind block adding keys 6, 8, 14 and 16.
                bool isDead = (limitStateNature & ELimiteStateNature.DeadLoads) == ELimiteStateNature.DeadLoads;
                bool isLive = (limitStateNature & ELimiteStateNature.LifeLoads) == ELimiteStateNature.LifeLoads;
                bool isSnow = (limitStateNature & ELimiteStateNature.SnowLoads) == ELimiteStateNature.SnowLoads;
                bool isWind = (limitStateNature & ELimiteStateNature.WindLoads) == ELimiteStateNature.WindLoads;

                // In every dead-load block, key 8 is always added. Key 5 follows live load, key 6
                // wind and key 7 snow. Keys 2, 3 and 4 follow the pairs live+wind, live+snow and
                // snow+wind. Key 1 appears only here, with all four loads. Each key k from 1 to 8
                // is mirrored at k+8 with the same delegate.
                if (isDead && isLive && isSnow && isWind)
                {
                    combinations.Add(1, BuildSafetyCombinationFunc);
                    combinations.Add(2, CalculateStateLimit610aSet12_2Func);
                    combinations.Add(3, CalculateStateLimit610bSet3_2Func);
                    combinations.Add(4, CalculateStateLimit610bSet3_4Func);
                    combinations.Add(5, BuildGeoCombination5Func);
                    combinations.Add(6, BuildGeoCombination6Func);
                    combinations.Add(7, BuildGeoCombination7Func);
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(9, BuildSafetyCombinationFunc);
                    combinations.Add(10, CalculateStateLimit610aSet12_2Func);
                    combinations.Add(11, CalculateStateLimit610bSet3_2Func);
                    combinations.Add(12, CalculateStateLimit610bSet3_4Func);
                    combinations.Add(13, BuildGeoCombination5Func);
                    combinations.Add(14, BuildGeoCombination6Func);
                    combinations.Add(15, BuildGeoCombination7Func);
                    combinations.Add(16, CombineWindLeadingFunc);
                }

                if (isDead && isLive && !isSnow && isWind)
                {
                    combinations.Add(2, CalculateStateLimit610aSet12_2Func);
                    combinations.Add(5, BuildGeoCombination5Func);
                    combinations.Add(6, BuildGeoCombination6Func);
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(10, CalculateStateLimit610aSet12_2Func);
                    combinations.Add(13, BuildGeoCombination5Func);
                    combinations.Add(14, BuildGeoCombination6Func);
                    combinations.Add(16, CombineWindLeadingFunc);
                }

                if (isDead && isLive && isSnow && !isWind)
                {
                    combinations.Add(3, CalculateStateLimit610bSet3_2Func);
                    combinations.Add(5, BuildGeoCombination5Func);
                    combinations.Add(7, BuildGeoCombination7Func);
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(11, CalculateStateLimit610bSet3_2Func);
                    combinations.Add(13, BuildGeoCombination5Func);
                    combinations.Add(15, BuildGeoCombination7Func);
                    combinations.Add(16, CombineWindLeadingFunc);
                }

                if (isDead && !isLive && isSnow && isWind)
                {
                    combinations.Add(4, CalculateStateLimit610bSet3_4Func);
                    combinations.Add(6, BuildGeoCombination6Func);
                    combinations.Add(7, BuildGeoCombination7Func);
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(12, CalculateStateLimit610bSet3_4Func);
                    combinations.Add(14, BuildGeoCombination6Func);
                    combinations.Add(15, BuildGeoCombination7Func);
                    combinations.Add(16, CombineWindLeadingFunc);
                }

                if (isDead && isLive && !isSnow && !isWind)
                {
                    combinations.Add(5, BuildGeoCombination5Func);
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(13, BuildGeoCombination5Func);
                    combinations.Add(16, CombineWindLeadingFunc);
                }

                if (isDead && !isLive && !isSnow && isWind)
                {
                    combinations.Add(6, BuildGeoCombination6Func);
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(14, BuildGeoCombination6Func);
                    combinations.Add(16, CombineWindLeadingFunc);
                }

                if (isDead && !isLive && isSnow && !isWind)
                {
                    combinations.Add(7, BuildGeoCombination7Func);
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(15, BuildGeoCombination7Func);
                    combinations.Add(16, CombineWindLeadingFunc);
                }

                // Dead load alone still yields the wind-leading builder, under keys 8 and 16.
                if (isDead && !isLive && !isSnow && !isWind)
                {
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(16, CombineWindLeadingFunc);
                }

                // Without dead load, only a single live, snow or wind load is handled. It gives
                // one key (5, 7 or 6), with no key 8 and no mirrored key above 8.
                if (!isDead && isLive && !isSnow && !isWind)
                {
                    combinations.Add(5, BuildGeoCombination5Func);
                }

                if (!isDead && !isLive && isSnow && !isWind)
                {
                    combinations.Add(7, BuildGeoCombination7Func);
                }

                if (!isDead && !isLive && !isSnow && isWind)
                {
                    combinations.Add(6, BuildGeoCombination6Func);
                }
            }
        }
    }
}
