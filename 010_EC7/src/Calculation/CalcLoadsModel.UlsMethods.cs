/*
 * Fills a caller's dictionary of combination builders, keyed by combination number, with the
 * subset that fits the load natures set in the flags (dead, live, snow and wind). A given number
 * always maps to the same builder in every branch, so callers can look a combination up by number
 * whatever natures are present. The branch conditions exclude one another, so at most one branch
 * adds entries. Dictionary.Add throws on a duplicate key, so the dictionary must not already hold
 * any key the chosen branch adds.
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
            /// Adds entries to the dictionary passed in and never replaces it. Flag sets not
            /// matched by any branch add nothing: the empty set, and any set without dead loads
            /// that holds two or more of live, snow and wind.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void FillMethodsULS610(ref Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination>> combinations, ELimiteStateNature nature)
            {
                // When this check with argument 192 returns true, the method returns before adding
                // anything, so the dictionary stays as the caller passed it.
                if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(192))
                    return;

                // Each flag counts only when all of its bits are set in nature. Other bits in
                // nature do not affect these four tests.
                bool dead = (nature & ELimiteStateNature.DeadLoads) == ELimiteStateNature.DeadLoads;
                bool life = (nature & ELimiteStateNature.LifeLoads) == ELimiteStateNature.LifeLoads;
                bool snow = (nature & ELimiteStateNature.SnowLoads) == ELimiteStateNature.SnowLoads;
                bool wind = (nature & ELimiteStateNature.WindLoads) == ELimiteStateNature.WindLoads;

                // With all four natures present, every number from 1 to 26 is filled. Keys 14 to
                // 26 repeat the builders of keys 1 to 13 in the same order, offset by 13.
                if (dead && life && snow && wind)
                {
                    combinations.Add(1, BuildSafetyCombinationFunc);
                    combinations.Add(2, CalculateStateLimit610aSet12_2Func);
                    combinations.Add(3, CalculateStateLimit610bSet3_2Func);
                    combinations.Add(4, CalculateStateLimit610bSet3_4Func);
                    combinations.Add(5, BuildGeoCombination5Func);
                    combinations.Add(6, BuildGeoCombination6Func);
                    combinations.Add(7, BuildGeoCombination7Func);
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(9, CombineSnowLeadingFunc);
                    combinations.Add(10, CombineLiveLoadFunc);
                    combinations.Add(11, CombineWindFunc);
                    combinations.Add(12, CombineSnowFunc);
                    combinations.Add(13, GetDeadLoadCombinationFunc);
                    combinations.Add(14, BuildSafetyCombinationFunc);
                    combinations.Add(15, CalculateStateLimit610aSet12_2Func);
                    combinations.Add(16, CalculateStateLimit610bSet3_2Func);
                    combinations.Add(17, CalculateStateLimit610bSet3_4Func);
                    combinations.Add(18, BuildGeoCombination5Func);
                    combinations.Add(19, BuildGeoCombination6Func);
                    combinations.Add(20, BuildGeoCombination7Func);
                    combinations.Add(21, CombineWindLeadingFunc);
                    combinations.Add(22, CombineSnowLeadingFunc);
                    combinations.Add(23, CombineLiveLoadFunc);
                    combinations.Add(24, CombineWindFunc);
                    combinations.Add(25, CombineSnowFunc);
                    combinations.Add(26, GetDeadLoadCombinationFunc);
                }

                // Without snow, the keys that appear only in snow branches (6, 7, 8, 9 and 12, and
                // their partners) are left out. The result is five pairs: 4/17, 5/18, 10/23, 11/24
                // and 13/26.
                if (dead && life && !snow && wind)
                {
                    combinations.Add(4, CalculateStateLimit610bSet3_4Func);
                    combinations.Add(5, BuildGeoCombination5Func);
                    combinations.Add(10, CombineLiveLoadFunc);
                    combinations.Add(11, CombineWindFunc);
                    combinations.Add(13, GetDeadLoadCombinationFunc);
                    combinations.Add(17, CalculateStateLimit610bSet3_4Func);
                    combinations.Add(18, BuildGeoCombination5Func);
                    combinations.Add(23, CombineLiveLoadFunc);
                    combinations.Add(24, CombineWindFunc);
                    combinations.Add(26, GetDeadLoadCombinationFunc);
                }

                // Without wind only the formulas free of wind remain, still paired as n and n+13.
                if (dead && life && snow && !wind)
                {
                    combinations.Add(6, BuildGeoCombination6Func);
                    combinations.Add(7, BuildGeoCombination7Func);
                    combinations.Add(10, CombineLiveLoadFunc);
                    combinations.Add(12, CombineSnowFunc);
                    combinations.Add(13, GetDeadLoadCombinationFunc);
                    combinations.Add(19, BuildGeoCombination6Func);
                    combinations.Add(20, BuildGeoCombination7Func);
                    combinations.Add(23, CombineLiveLoadFunc);
                    combinations.Add(25, CombineSnowFunc);
                    combinations.Add(26, GetDeadLoadCombinationFunc);
                }

                // Without live loads, numbers 8 to 13 stay except 10, which is the live-load
                // combination. Their n+13 partners are added with them.
                if (dead && !life && snow && wind)
                {
                    combinations.Add(8, CombineWindLeadingFunc);
                    combinations.Add(9, CombineSnowLeadingFunc);
                    combinations.Add(11, CombineWindFunc);
                    combinations.Add(12, CombineSnowFunc);
                    combinations.Add(13, GetDeadLoadCombinationFunc);
                    combinations.Add(21, CombineWindLeadingFunc);
                    combinations.Add(22, CombineSnowLeadingFunc);
                    combinations.Add(24, CombineWindFunc);
                    combinations.Add(25, CombineSnowFunc);
                    combinations.Add(26, GetDeadLoadCombinationFunc);
                }

                // A case traced through: nature = Dead | Life gives keys 10, 13, 23 and 26. The
                // live-load and dead-load builders each appear twice.
                if (dead && life && !snow && !wind)
                {
                    combinations.Add(10, CombineLiveLoadFunc);
                    combinations.Add(13, GetDeadLoadCombinationFunc);
                    combinations.Add(23, CombineLiveLoadFunc);
                    combinations.Add(26, GetDeadLoadCombinationFunc);
                }

                if (dead && !life && !snow && wind)
                {
                    combinations.Add(11, CombineWindFunc);
                    combinations.Add(13, GetDeadLoadCombinationFunc);
                    combinations.Add(24, CombineWindFunc);
                    combinations.Add(26, GetDeadLoadCombinationFunc);
                }

                if (dead && !life && snow && !wind)
                {
                    combinations.Add(12, CombineSnowFunc);
                    combinations.Add(13, GetDeadLoadCombinationFunc);
                    combinations.Add(25, CombineSnowFunc);
                    combinations.Add(26, GetDeadLoadCombinationFunc);
                }

                // Dead loads alone give only the dead-load combination, under both 13 and 26.
                if (dead && !life && !snow && !wind)
                {
                    combinations.Add(13, GetDeadLoadCombinationFunc);
                    combinations.Add(26, GetDeadLoadCombinationFunc);
                }

                // Without dead loads, a single variable action gets only its number from 10 to 12,
                // with no n+13 partner and no key 13. For example, live alone yields just key 10.
                if (!dead && life && !snow && !wind)
                    combinations.Add(10, CombineLiveLoadFunc);

                if (!dead && !life && snow && !wind)
                    combinations.Add(12, CombineSnowFunc);

                if (!dead && !life && !snow && wind)
                    combinations.Add(11, CombineWindFunc);
            }
        }
    }
}
