using System.Collections.Generic;
using System.Collections.ObjectModel;
using EC7.Models;
using Xunit;
using L = EC7.Calculation.Calc.CalcLoadsModel;

namespace EC7.Tests
{
    // Loads and combinations (CalcLoadsModel): the characteristic loads are split by nature and
    // combined with the partial factors of the design approach. The public delegate fields keep
    // the names the program's fragments call them by.
    public class LoadsCalcTests
    {
        static Load Ld(ELimiteStateNature nature, double v) =>
            new Load { LimiteState = nature, CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads { V = v } } };

        [Fact]
        public void CharacteristicLoadsAreSplitByNature()
        {
            var loads = new ObservableCollection<Load> { Ld(ELimiteStateNature.DeadLoads, 100), Ld(ELimiteStateNature.LifeLoads, 20),
                Ld(ELimiteStateNature.LifeLoads, 30), Ld(ELimiteStateNature.WindLoads, 10), Ld(ELimiteStateNature.SnowLoads, 5) };
            Assert.Equal(100.0, L.TrySumActiveLoadsFunc(loads, 0, EForces.V));
            Assert.Equal(5.0, L.SumActiveLoadsFunc(loads, 0, EForces.V));
            Assert.Equal(new List<double> { 10 }, L.GetActiveLoadValuesFunc(loads, 0, EForces.V));
            Assert.Equal(new List<double> { 20, 30, 50 }, L.GetLoadVariationsFunc(loads, ELifeLoadsAct.NotNecessarilySameTime, 0, EForces.V));
            Assert.Equal(new List<double> { 50 }, L.GetLoadVariationsFunc(loads, ELifeLoadsAct.SameTime, 0, EForces.V));
            Assert.Equal(new List<double> { 20, 30 }, L.GetLoadVariationsFunc(loads, ELifeLoadsAct.Independently, 0, EForces.V));
        }

        [Fact]
        public void DesignValueFollowsEquation610Or610b()
        {
            // As the design settings fill them: unfavourable (neg) and favourable (pos) factors.
            var gamma = new OnActionsGEO { Ygneg = 1.35, Ygpos = 1.0, Yqneg = 1.5, Yqpos = 0 };
            var psi = new CorrelationSafetyFactors { PsiOE = 0.7, PsiOW = 0.6, PsiOS = 0.5 };
            var eq610 = new LoadCombinationsAccording { isActive610 = true };
            // Permanent + imposed leading: 100 * 1.35 + 50 * 1.5.
            Assert.Equal(210, L.CombineLiveLoadFunc(100, 50, 0, 0, psi, gamma, false, eq610, false).Value, 6);
            // 6.10b, wind leading: 0.85 * 100 * 1.35 + 50 * 1.5 * 0.7 + 10 * 1.5 + 5 * 1.5 * 0.5.
            var eq610b = new LoadCombinationsAccording { isActive610b = true };
            Assert.Equal(186, L.CalculateStateLimit610aSet12_2Func(100, 50, 10, 5, psi, gamma, false, eq610b, false).Value, 6);
            // Favourable permanent, imposed leading, wind accompanying with psi0: 100 * 1.0 + 50 * 1.5 + 10 * 1.5 * 0.6.
            var c = L.CalculateStateLimit610bSet3_4Func(100, 50, 10, 0, psi, gamma, false, eq610, true);
            Assert.Equal(184, c.Value, 6);
            Assert.Equal("1", c.combination.Dead);
            // Design loads (isDesign) take every partial factor as 1.0.
            Assert.Equal(150, L.CombineLiveLoadFunc(100, 50, 0, 0, psi, gamma, true, eq610, true).Value, 6);
        }
    }
}
