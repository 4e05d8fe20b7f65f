/*
 * Builds the set of combination functions for a given mix of load natures and gathers per-column
 * force values for a load combination. FillMethodsSLS reads which load natures are flagged and
 * registers the matching combination delegates under fixed integer keys in a dictionary the caller
 * owns. GetForceValues fills four lists the caller owns, keeping them in step with one entry per
 * processed column. Both methods write only through their ref arguments and return nothing, so the
 * caller must create the collections first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
            #region Methods

            #region Sets of coefficient combinations of safety factors
            /// <summary>
            /// Picks delegates from the exact mix of the four natures, trying the all-four case
            /// first and then narrower mixes. The more natures are present, the more keys from 51
            /// to 63 it adds. Key 63 (CombinationPermanentFunc) is added in every branch where dead
            /// loads are set. Dictionary.Add throws on an existing key, so the dictionary must not
            /// already hold any key that the chosen branch adds.
            /// </summary>
            private static void FillMethodsSLS(
                ref Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination>> combinations,
                ELimiteStateNature dle_full_calc)
            {
                // Each flag is true only when its bit is set in the argument. For example,
                // DeadLoads | WindLoads makes dead and wind true, which selects the branch that
                // adds keys 61 and 63.
                bool dead = (dle_full_calc & ELimiteStateNature.DeadLoads) == ELimiteStateNature.DeadLoads;
                bool life = (dle_full_calc & ELimiteStateNature.LifeLoads) == ELimiteStateNature.LifeLoads;
                bool snow = (dle_full_calc & ELimiteStateNature.SnowLoads) == ELimiteStateNature.SnowLoads;
                bool wind = (dle_full_calc & ELimiteStateNature.WindLoads) == ELimiteStateNature.WindLoads;

                // Branches are tried in order and at most one runs. A mix with no matching branch,
                // such as no flags at all or life and snow without dead, leaves the dictionary
                // unchanged.
                if (dead && life && snow && wind)
                {
                    // With all four natures present, every leading-action variant and every
                    // single-action function is registered, thirteen keys in all.
                    combinations.Add(51, GetLiveLeadingCombinationFunc);
                    combinations.Add(52, GetWindLeadingCombinationFunc);
                    combinations.Add(53, GetSnowLeadingCombinationFunc);
                    combinations.Add(54, GetLiveLeadingWindOnlyCombinationFunc);
                    combinations.Add(55, GetWindLeadingLiveOnlyCombinationFunc);
                    combinations.Add(56, GetLiveLeadingSnowOnlyCombinationFunc);
                    combinations.Add(57, GetSnowLeadingLiveOnlyCombinationFunc);
                    combinations.Add(58, GetWindLeadingSnowOnlyCombinationFunc);
                    combinations.Add(59, CombinationSnowWindFunc);
                    combinations.Add(60, CombinationLiveFunc);
                    combinations.Add(61, CombinationWindFunc);
                    combinations.Add(62, CombinationSnowFunc);
                    combinations.Add(63, CombinationPermanentFunc);
                }
                else if (dead && life && !snow && wind)
                {
                    combinations.Add(54, GetLiveLeadingWindOnlyCombinationFunc);
                    combinations.Add(55, GetWindLeadingLiveOnlyCombinationFunc);
                    combinations.Add(60, CombinationLiveFunc);
                    combinations.Add(61, CombinationWindFunc);
                    combinations.Add(63, CombinationPermanentFunc);
                }
                else if (dead && life && snow && !wind)
                {
                    combinations.Add(56, GetLiveLeadingSnowOnlyCombinationFunc);
                    combinations.Add(57, GetSnowLeadingLiveOnlyCombinationFunc);
                    combinations.Add(60, CombinationLiveFunc);
                    combinations.Add(62, CombinationSnowFunc);
                    combinations.Add(63, CombinationPermanentFunc);
                }
                else if (dead && !life && snow && wind)
                {
                    combinations.Add(58, GetWindLeadingSnowOnlyCombinationFunc);
                    combinations.Add(59, CombinationSnowWindFunc);
                    combinations.Add(61, CombinationWindFunc);
                    combinations.Add(62, CombinationSnowFunc);
                    combinations.Add(63, CombinationPermanentFunc);
                }
                else if (dead && life && !snow && !wind)
                {
                    combinations.Add(60, CombinationLiveFunc);
                    combinations.Add(63, CombinationPermanentFunc);
                }
                else if (dead && !life && !snow && wind)
                {
                    combinations.Add(61, CombinationWindFunc);
                    combinations.Add(63, CombinationPermanentFunc);
                }
                else if (dead && !life && snow && !wind)
                {
                    combinations.Add(62, CombinationSnowFunc);
                    combinations.Add(63, CombinationPermanentFunc);
                }
                else if (dead && !life && !snow && !wind)
                {
                    combinations.Add(63, CombinationPermanentFunc);
                }
                else if (!dead && life && !snow && !wind)
                {
                    // Without dead loads, only the single-action function for the one flagged
                    // nature is added, and no permanent combination.
                    combinations.Add(60, CombinationLiveFunc);
                }
                else if (!dead && !life && snow && !wind)
                {
                    combinations.Add(62, CombinationSnowFunc);
                }
                else if (!dead && !life && !snow && wind)
                {
                    combinations.Add(61, CombinationWindFunc);
                }
            }
            #endregion

            /// <summary>
            /// Appends one value to each of the four lists per processed column, so the lists grow
            /// together and entry i in each refers to the same column. loads_combination must hold
            /// at least one load, because element 0 is read.
            /// </summary>
            private static void GetForceValues(ObservableCollection<Load> loads_combination, EForces force, ELifeLoadsAct lifeLoadsAct, ref List<double> lastLoadValues, ref List<double> lastLoadCombinationValues, ref List<List<double>> lifeLoadValues, ref List<List<double>> previousLoadValues)
            {

                // Unlike the check in FillMethodsSLS, this one returns when the result is
                // true, with argument 204.
                if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(204))
                {
                    return;
                }

                // The column count is taken from the first load only.
                for (int j = 0; j < loads_combination[0].CollectionColumnLoads.Count; j++)
                {
                    // Only columns 0 and 1 are processed. With five columns, each list gains two
                    // entries and the method returns when j reaches 2.
                    if (j > 1)
                    {
                        return;
                    }

                    // All four calls receive the same column index and force. lifeLoadValues gains
                    // a whole list per column from GetLoadVariationsFunc, which makes it a list of
                    // lists.
                    lastLoadValues.Add(TrySumActiveLoadsFunc(loads_combination, j, force));
                    lastLoadCombinationValues.Add(SumActiveLoadsFunc(loads_combination, j, force));
                    lifeLoadValues.Add(GetLoadVariationsFunc(loads_combination, lifeLoadsAct, j, force));
                    previousLoadValues.Add(GetActiveLoadValuesFunc(loads_combination, j, force));

                }
            }

            #endregion
        }
    }
}
