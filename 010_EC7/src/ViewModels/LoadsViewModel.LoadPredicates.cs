/*
 * Provides predicates for filtering loads. The static ones test a load's limit-state nature. The
 * instance ones compare a load with the _builtLoad field, either as a whole through Load.CompareTo
 * or by name alone. Two event handlers forward an import to GetImportedLoads and an update to
 * UpdatePair.
 */
using System;
using EC7.Models;

namespace EC7.ViewModels
{
    public partial class LoadsViewModel : BaseViewModel
    {
        /// <summary>
        /// Reads only the load and no view-model state, so it works without an instance.
        /// </summary>
        private static Boolean IsLifeLoad(Load load)
            {
                return load.LimiteState == ELimiteStateNature.LifeLoads;
                    
            }
        private static Boolean IsSnowLoad(Load load)
            {
                return load.LimiteState == ELimiteStateNature.SnowLoads;        
            }
        private static Boolean IsWindLoad(Load load)
        {
              return load.LimiteState == ELimiteStateNature.WindLoads;
            }
        private Boolean IsSelectedLoad(Load load)
        {
            // Matches by Load.CompareTo, not by reference, so a copy of the selected load that
            // compares equal counts as selected. Throws if load is null; the selected field may be
            // null only if CompareTo accepts null.
            return load.CompareTo(_builtLoad) == 0;
        }
        /// <summary>
        /// Ignores sender and arguments, so every raise triggers the same reload.
        /// </summary>
        private void OnLoadsImported(object sender, EventArgs e)
        {
            GetImportedLoads();
        }

        private void OnLoadUpdated(object sender, EventArgs e)
        {
            UpdatePair();
        }

        /// <summary>
        /// Uses String.CompareTo, which compares by culture, so zero means equal under the current
        /// culture, not ordinally. Throws if load, its Name or _builtLoad is null; a null selected
        /// name just yields false.
        /// </summary>
        private Boolean HasSelectedLoadName(Load load)
             {
                return load.Name.CompareTo(_builtLoad.Name) == 0;
}

        private Boolean MatchesSelectedLoad(Load load)
        {
            return load.CompareTo(_builtLoad) == 0;
        }

        private Boolean HasSameNameAsSelected(Load load)
            {
                return load.Name.CompareTo(_builtLoad.Name) == 0;
        }

        /// <summary>
        /// Only LimiteState is checked, so other fields never affect the match.
        /// </summary>
        private static Boolean IsDeadLoad(Load load)
            {
                return load.LimiteState == ELimiteStateNature.DeadLoads;
            }
        private static Boolean IsLifeLoadType(Load load)
        {
            return load.LimiteState == ELimiteStateNature.LifeLoads;
        }

        private static Boolean IsSnowLoadType(Load load)
            {
                return load.LimiteState == ELimiteStateNature.SnowLoads;
            }
        private static Boolean IsWindLoadType(Load load)
        {
            return load.LimiteState == ELimiteStateNature.WindLoads;
        }

        private Boolean EqualsSelectedLoad(Load load)
            {
                return load.CompareTo(_builtLoad) == 0;
            }
    }
}
