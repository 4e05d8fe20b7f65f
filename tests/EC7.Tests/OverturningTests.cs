using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EC7.Calculation;
using EC7.Data;
using EC7.Models;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // The overturning resistance takes the vertical load about the base edge, R from
    // the centre of a circular pad and L/2 (the side the load's Mx and eccentricity run along) of a
    // rectangle, whether the load is in the kern or not. Under Mono the overturning step stops at the
    // self weight, so its resistance is taken as the step takes it, from the eccentricity step.
    // Circle R 1.5, V 600, Mx 150, Hx 15 (e = 0.265 m): 600 x 1.5 - 150 = 750 kN m (it was
    // 600 x -666.666 / 2 - 150). Pad 2.5 x 3, V 600, Mx 700 (e = 1.167 m > L/3, a base reaction):
    // 600 x 1.5 - 700 = 200 kN m (it was 600 x -666.666 - 700).
    public class OverturningTests
    {
        static double Myres(SelectionTypes type, double v, double hx, double mx)
        {
            var element = new ElementModel();
            element.FoundationModel.SelectionType = type;
            element.FoundationModel.B = 2.5;
            element.FoundationModel.L = 3;
            element.FoundationModel.R = 1.5;
            element.FoundationModel.h = 0.6;
            element.SoilModel.FormationLevel_z = -1;
            var issue = new IssueData().IssueModel;
            issue.LoadsModel.DesignCasesLoads = true;
            issue.LoadsModel.DesignLoads.UserLoadsCombination = new ObservableCollection<Load> { new Load
            {
                Name = "1", LimiteState = ELimiteStateNature.ULS, IsUse = true, CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads(), new ColumnLoads() },
                VA = v, HxA = hx, MxA = mx
            } };
            var work = new WorkModel(element, issue, new GeneralModel { DesignSettingModel = NewProjectTests.TemplateDesignSettings() });
            Load lc = (issue.LoadsModel.DesignLoads.LoadsCombination = Calc.CalcLoadsModel.CalcCombination(work, true))[0];
            var e = Calc.CalcUltimaLimitStateModel.GetLoadEccentricity(work.FoundationModel, work, lc);
            return Calc.CalcLoadsModel.CalcMyres(lc.MxD, lc.HxD, Calc.CalcDesignParamModel.R(work, e.EccentricityType),
                lc.FyD * work.DesignSettingModel.SetCombinationSetsDesignApproach[0].actionsGEO.Ygpos, Calc.CalcDesignParamModel.L(work, e.EccentricityType));
        }

        [Fact]
        public void OverturningResistanceTakesTheLeverToTheEdge()
        {
            Assert.Equal(750, Myres(SelectionTypes.CircPadOne, 600, 15, 150), 9);
            Assert.Equal(200, Myres(SelectionTypes.PadOne, 600, 0, 700), 9);
        }

        // A circular pad's overturning ratio sets the load's moment Mx + Hx R (no soil
        // moment in the kern) against that resistance: 172.5 / 750 = 0.23, and with Mx and Hx doubled
        // 345 / 600 = 0.575 (it was 0 whatever the load).
        [LimitStateVerdictTests.NeedsWpfFact]
        public void CircularPadOverturningRatioRisesWithTheLoad()
        {
            double Ratio(double hx, double mx)
            {
                var work = LimitStateVerdictTests.Run(SelectionTypes.CircPadOne, LimitStateVerdictTests.Sand, LimitStateVerdictTests.Lc(600, hx, 0, mx));
                work.FoundationModel.R = 1.5;
                return LimitStateVerdictTests.Uls(work, ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck).Overturningcheck.MxOTProportion;
            }
            Assert.Equal(172.5 / 750, Ratio(15, 150), 9);
            Assert.Equal(345.0 / 600, Ratio(30, 300), 9);
        }
    }
}
