using System;
using EC7.Models;

namespace EC7.ViewModels
{
    public partial class LoadsViewModel : BaseViewModel
    {
        /// <summary>
        /// Each predicate tests a single LimiteState value, so a load falls in exactly one of dead,
        /// live, wind or snow.
        /// </summary>
        private static Boolean IsLifeLoad(Load a)
            {
                return a.LimiteState == ELimiteStateNature.LifeLoads;
                    
            }
        private static Boolean IsSnowLoad(Load a)
            {
                return a.LimiteState == ELimiteStateNature.SnowLoads;        
            }
        private static Boolean IsWindLoad(Load a)
        {
              return a.LimiteState == ELimiteStateNature.WindLoads;
            }
        private Boolean IsSelectedLoad(Load a)
        {
            // Matches by Load.CompareTo, not by reference, so a copy of the selected load that
            // compares equal counts as selected. Throws if a is null; the selected field may be
            // null only if CompareTo accepts null.
            return a.CompareTo(_builtLoad) == 0;
        }
        /// <summary>
        /// Event handler; the sender and arguments are ignored.
        /// </summary>
        private void OnLoadsImported(object a, EventArgs b)
        {
            GetImportedLoads();
        }

        private void OnLoadUpdated(object a, EventArgs b)
        {
            UpdatePair();
        }

        private Boolean HasSelectedLoadName(Load a)
             {
                // Compares names only, ordinally by culture rules of String.CompareTo; two loads
                // with the same name but different values both match. Throws if either name or the
                // selected load is null.
                return a.Name.CompareTo(_builtLoad.Name) == 0;
}

        private Boolean MatchesSelectedLoad(Load a)
        {
            return a.CompareTo(_builtLoad) == 0;
        }

        private Boolean HasSameNameAsSelected(Load a)
            {
                return a.Name.CompareTo(_builtLoad.Name) == 0;
        }

        private static Boolean IsDeadLoad(Load a)
            {
                return a.LimiteState == ELimiteStateNature.DeadLoads;
            }
        private static Boolean IsLifeLoadType(Load a)
        {
            return a.LimiteState == ELimiteStateNature.LifeLoads;
        }

        private static Boolean IsSnowLoadType(Load a)
            {
                return a.LimiteState == ELimiteStateNature.SnowLoads;
            }
        private static Boolean IsWindLoadType(Load a)
        {
            return a.LimiteState == ELimiteStateNature.WindLoads;
        }

        private Boolean EqualsSelectedLoad(Load a)
            {
                return a.CompareTo(_builtLoad) == 0;
            }
    }
}
