using System.Collections.Generic;
using System.Linq;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    // The loads page (LoadsViewModel, WPF fields) and the Robot import (ImportReactionFromARSA, a WPF
    // ValidationRule) do not load under Mono, nor does a whole combination run (its steps ask the
    // assembly's check first); the edit, the import and the combination are followed in the code.
    public class Issue25LoadsTests
    {
        static Load Surface(ELimiteStateNature nature, double q) =>
            new Load { LimiteState = nature, qsur = q, CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads() } };

        // The surface loads each combination sums, read as CalcLoadsModel.2 reads them: a dead
        // load's is permanent, a live, snow or wind load's long-term variable, a design load's
        // neither: 10 and 5 + 2 + 1 kN/m².
        [Fact]
        public void CombinationsSumTheSurfaceLoadsByNature()
        {
            var loads = new[] { Surface(ELimiteStateNature.DeadLoads, 10), Surface(ELimiteStateNature.LifeLoads, 5),
                Surface(ELimiteStateNature.SnowLoads, 2), Surface(ELimiteStateNature.WindLoads, 1), Surface(ELimiteStateNature.ULS, 100) };
            Assert.Equal(10, loads.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                              && x.ActionsType == EActionsType.ПОСТОЯННАЯ && x.GsurF_G).Sum(x => x.Q));
            Assert.Equal(8, loads.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                             && x.ActionsType == EActionsType.ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ && x.GsurF_Q).Sum(x => x.Q));
        }
    }
}
