using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EC7.Calculation
{
    /// <summary>
    /// Расчетный класс
    /// </summary>
    public static partial class Calc
    {
        public static partial class CalcUltimaLimitStateModel
        {
            #region CriticalLoadCombination

            // Count of the stress warnings already shown; ResetCountWarningStress clears it.
            private static int stressWarningCount;

            /// <summary>
            /// Загрузка критических расчетов 
            /// </summary>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static IList<Models.UltimateLimitStateCriticalLC> CriticalLoadCombination(Models.WorkModel model, bool IsulsCriticalLC = true)
            {
                if (model == null || model.FoundationModel == null || model.DesignSettingModel == null || model.LoadsModel == null || model.DesignParamModel == null || model.SoilModel == null)
                    return null;

                bool isStresses = true;
                Calc.warnings = 0;


                IEnumerable<Models.Load> xxLC;
                Models.UltimateLimitStateCriticalLC tempxxLC;
                IList<Models.UltimateLimitStateCriticalLC> results;
                IList<Models.UltimateLimitStateCriticalLC> criticalResults = new List<Models.UltimateLimitStateCriticalLC>();
                List<Models.SoilQult> Soilqult = new List<Models.SoilQult>();

                try
                {
                    results = new List<Models.UltimateLimitStateCriticalLC>();

                    Models.DesignLoadsModel<Models.Load> loadsModel = model.LoadsModel.DesignCasesLoads ? model.LoadsModel.DesignLoads : model.LoadsModel.NatureLoads;

                    int CC = Math.Min(loadsModel.LoadsCombination.Count, loadsModel.CombinationCorrelation.Count);
                    for (int c = 0; c < CC; c++)
                    {
                        if (loadsModel.CombinationCorrelation[c].NameLoad.CompareTo(loadsModel.LoadsCombination[c].Name) == 0)
                            loadsModel.LoadsCombination[c].IsUse = loadsModel.CombinationCorrelation[c].IsUse;
                    }

                    xxLC = loadsModel.LoadsCombination.Where(lc => lc.IsUse);
                    double DesignLoadSum = loadsModel.UserLoadsCombination.Where(dls => dls.IsDesignLoad).Sum(gs => gs.Ffact);
                    
                    if (xxLC == null)
                        return results;

                    CheckLayersinFoundation(model);

                    foreach (Models.Load lc in xxLC)
                    {
                        tempxxLC = new Models.UltimateLimitStateCriticalLC();
                        tempxxLC.CurrentLC = lc;

                        tempxxLC.Load_eccentricity = GetLoadEccentricity(model.FoundationModel, model, lc);
                        tempxxLC.IsBelowLayer = (Math.Abs(model.SoilModel.FormationLevel_z) < Math.Abs(model.SoilModel.WaterLevel_z) && model.SoilModel.IsWaterLevel_z);

                        // 1. Определение режимов контакта ⇒ расчетных сопротивлений грунтов
                        tempxxLC.Stresses_distribution = GetStressesDistribution(
                            tempxxLC.Load_eccentricity,
                            model.FoundationModel.eConnectionType,
                            model,
                            lc, out isStresses);

                        if (isStresses == false && stressWarningCount < 1)
                        {
                            Calc.warnings = 10;
                            stressWarningCount++;
                        }

                        // 2. Определение шага итерации, которая ищет максимальную нагрузку на странице Фундамент
                        //    путем раздельного пересчета эпюр напряжений под фундаментом, подбора расчетных сопротивлений для каждого слоя и определения   
                        //    их соответствия друг другу.
                        double max_qult = 0;
                        var bearings = new List<Models.Bearing>();

                        Int16 I1 = 0; // номер итерации 
                        Int16 I2 = 0; // номер итерации с максимальным qultProportion
                        foreach (Models.SoilLayer s in model.SoilModel.CollectionSoilLayer)
                        {
                            Models.LayeredSubstrata layered = GetModelingUltimaLimitState(
                                model, tempxxLC.Load_eccentricity, lc, s, I1);

                            Models.DrainedCondition DrainedCondition = Calculate_DrainedCondition(model,
                                tempxxLC.Load_eccentricity,
                                tempxxLC.Stresses_distribution,
                                layered, lc, s, I1);

                            Models.UndrainedConditions UndrainedConditions = Calculate_UndrainedConditions(model,
                                tempxxLC.Load_eccentricity,
                                tempxxLC.Stresses_distribution,
                                layered, lc, s);

                            layered.qult = (s.IsCohesion && model.DesignParamModel.SlidingResistance.UnDrainedCondition)
                                ? (model.SoilModel.IsQmax ? model.SoilModel.Qmax : Math.Min(DrainedCondition.qultD, UndrainedConditions.qultUD))
                                : (model.SoilModel.IsQmax ? model.SoilModel.Qmax : DrainedCondition.qultD);

                            if (!model.SoilModel.IsQmax)
                                layered.qult = (model.DesignSettingModel.SetCombinationSetsDesignApproach[0].factors.YRv != 0 ? layered.qult / model.DesignSettingModel.SetCombinationSetsDesignApproach[0].factors.YRv : 0); // коэффициент надежности по сопротивлению грунта

                            // 3. Определение соответствия расчетного сопротивления грунта нагрузкам на странице Фундамент путем деления расчетного сопротивления грунта
                            //    на максимальную краевую нормальную составляющую давления по подошве фундамента
                            layered.qultProportion = layered.qult != 0 ? Math.Abs(tempxxLC.Stresses_distribution.qmax / layered.qult) : -666d;
                            layered.qultCondition = layered.qultProportion >= 0d && layered.qultProportion <= 1.0 ? true : false;

                            if (s.Z < model.SoilModel.FormationLevel_z)
                            {
                                max_qult = Math.Max(max_qult, layered.qultProportion);
                                if (max_qult == layered.qultProportion) I2 = I1;
                            }

                            bearings.Add(new Models.Bearing {
                                LayeredSubstrata = layered,
                                DrainedCondition = DrainedCondition,
                                UndrainedConditions = UndrainedConditions });

                            // Для сообщений
                            Soilqult.Add(new Models.SoilQult { qult = layered.qult, nameSoil = layered.SoilName, nameLC = lc.Name });

                            I1 += 1;
                        }

                        Models.Bearing firstBearing =
                            bearings
                            .Where(bbb => bbb.LayeredSubstrata.qultProportion == max_qult)
                            .Select(t => t)
                            .FirstOrDefault();

                        model.SoilModel.CollectionSoilLayer[I2].IsCriticalLayer = true;

                        tempxxLC.Layeredsubstrata = firstBearing.LayeredSubstrata;
                        tempxxLC.Drainedcondition.Add(firstBearing.DrainedCondition);
                        tempxxLC.Undrainedconditions.Add(firstBearing.UndrainedConditions);

                        // 6. Определение критерия несущей способности фундамента на странице Фундамент путем деления расчетного сопротивления грунта
                        //    на максимальную краевую нормальную составляющую давления по подошве фундамента
                        tempxxLC.Slidingcheck.Add(CalcSlidingCheck(model,
                            tempxxLC.Load_eccentricity,
                            tempxxLC.Layeredsubstrata,
                            lc, Calc.CalcSoilModel.FLSoilLayer(model)));

                        tempxxLC.Overturningcheck = CalCulateOverturningCheck(model, tempxxLC.Load_eccentricity, lc);
                        tempxxLC.OverTurningValid = tempxxLC.Overturningcheck != null && (model.FoundationModel.ColumnType == Models.EColumnType.One ? tempxxLC.Overturningcheck.MxOCondition : tempxxLC.Overturningcheck.MOTCondition);

                        tempxxLC.Failurebyuplift = CalculatetFailureByUplift(model, tempxxLC.Load_eccentricity, lc,
                            Calc.CalcSoilModel.FLSoilLayer(model), DesignLoadSum);

                        tempxxLC.CriticalLoadCombinations = model.UltimaLimitStateModel.CriticalLoadCombinations;

                        results.Add(tempxxLC);
                    }

                    if (IsulsCriticalLC)
                        criticalResults = GetCriticalLCForEachULSCheckType(model, results, model.UltimaLimitStateModel.CriticalLoadCombinations, model.FoundationModel.eConnectionType, Soilqult);

                    Models.UltimateLimitStateCriticalLC tempRes = null;
                    try
                    {
                        foreach (Models.UltimateLimitStateCriticalLC res in results)
                        {
                            if (res.Load_eccentricity.IsBaseReaction == true)
                            {
                                tempRes = res.Clone();
                                break;
                            }
                        }

                        if (tempRes != null && tempRes.Load_eccentricity.IsBaseReaction == true && model.DesignParamModel.LargeEccentricity.WorkTolerance == false && model.DesignParamModel.LargeEccentricity.OverturningCheck == false)
                            Calc.warnings = 2;
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
                catch (NullReferenceException)
                {
                    return criticalResults ?? new List<Models.UltimateLimitStateCriticalLC>();
                }
                catch (InvalidOperationException)
                {
                    return criticalResults ?? new List<Models.UltimateLimitStateCriticalLC>();
                }

                if (IsulsCriticalLC)
                {
                    results = null;
                    return criticalResults;
                }
                return results;
            }

            // Удалить слои, которые не входят в зону влияния фундамента.
            [MethodImpl(MethodImplOptions.NoInlining)]
            static void CheckLayersinFoundation(Models.WorkModel model)
            {
                var f = model.FoundationModel;
                double ktrap = (f.SelectionType == ViewModels.SelectionTypes.Strip || f.SelectionType == ViewModels.SelectionTypes.StepStrip || f.SelectionType == ViewModels.SelectionTypes.TrapezStrip) ? 1d : f.L;
                double delt = f.SelectionType == ViewModels.SelectionTypes.CircPadOne ? 4d * f.R : Math.Max(2d * f.B, 2d * ktrap);

                List<Models.SoilLayer> errorLayer = new List<Models.SoilLayer>();
                for (int i = 0; i < model.SoilModel.CollectionSoilLayer.Count; i++)
                {
                    Models.SoilLayer layer = model.SoilModel.CollectionSoilLayer[i];

                    if (model.SoilModel.CollectionSoilLayer.Count <= 1)
                        continue;

                    double tempZ = layer.Z + layer.H;
                    double AFL = Math.Max(model.SoilModel.FormationLevel_z - tempZ, 0);
                    if (AFL >= delt)
                    {
                        errorLayer.Add(layer);
                        continue;
                    }

                    if (Math.Abs(layer.Z - model.SoilModel.FormationLevel_z) > delt)
                    {
                        double oldZ = layer.Z;
                        layer.Z = (-1d * delt) + model.SoilModel.FormationLevel_z;
                        layer.H = layer.H - Math.Abs(oldZ - layer.Z);
                    }
                }

                foreach (Models.SoilLayer l in errorLayer)
                {
                    model.SoilModel.CollectionSoilLayer.Remove(l);
                }
            }

            // Определяется сочетание нагрузок с максимальным использованием несущей способности грунта основания.
            [MethodImpl(MethodImplOptions.NoInlining)]
            static Models.UltimateLimitStateCriticalLC MaxQultIinCriticalLC(Models.WorkModel model, IList<Models.UltimateLimitStateCriticalLC> listULSLC, List<Models.SoilQult> Soilqult, bool boolPrm)
            {
                Models.UltimateLimitStateCriticalLC tempuls = new Models.UltimateLimitStateCriticalLC();

                int ListCount = listULSLC.Count;
                if (ListCount == 0) return tempuls;

                Int16 i = 1;
                int index = 0;
                double maxqultProportion = listULSLC[0].Layeredsubstrata.qultProportion;
                for (; i < ListCount; i++)
                {
                    double temp;
                    maxqultProportion = Math.Max((temp = maxqultProportion), listULSLC[i].Layeredsubstrata.qultProportion);
                    if (maxqultProportion > temp)
                        index = i;
                }
                tempuls = listULSLC[index].Clone();

                tempuls.CriticalLoadCombinations = Models.ECriticalLoadCombinations.ULSCriticalLCforBearingcheck;
                tempuls.IsCriticalLoadCombinations = boolPrm;
                tempuls.LCNameX = tempuls.CurrentLC.Name;
                tempuls.LCNameY = tempuls.CurrentLC.Name;

                i = 0;
                ListCount = Soilqult.Count();
                for (; i < ListCount; i++)
                    if (Soilqult[i].nameLC == tempuls.CurrentLC.Name)
                        tempuls.Soilqult.Add(Soilqult[i]);

                return tempuls;
            }

            // Сравнение по проверке сдвига по подошве
            [MethodImpl(MethodImplOptions.NoInlining)]
            static int MinSlidingForBottomCheck(Models.UltimateLimitStateCriticalLC a, Models.UltimateLimitStateCriticalLC b)
            {
                double minA = a.Slidingcheck.Max(s => s.SlidingForBottomCheck);
                double minB = b.Slidingcheck.Max(s => s.SlidingForBottomCheck);

                return (minA == minB ? 0 : minA > minB ? -1 : 1);
            }

            // Сравнение UDSLS
            [MethodImpl(MethodImplOptions.NoInlining)]
            static int USLScompareByFFactorminusEccentricity(Models.UltimateLimitStateCriticalLC a, Models.UltimateLimitStateCriticalLC b)
            {
                double minA;
                double minB = a.Slidingcheck.Max(s => s.FFactorSlidingResistance);
                double minC = b.Slidingcheck.Max(s => s.FFactorSlidingResistance);

                minA = minB - minC;

                return (minA == 0 ? 0 : minA > 0 ? -1 : 1);
            }

            // Сравнение по запасу устойчивости относительно опрокидывания
            [MethodImpl(MethodImplOptions.NoInlining)]
            static int OverturningcheckFS(Models.UltimateLimitStateCriticalLC a, Models.UltimateLimitStateCriticalLC b)
            {
                double minA;
                double minB = a.Slidingcheck.Max(s => s.OverturningFS);
                double minC = b.Slidingcheck.Max(s => s.OverturningFS);

                return (minA = minB - minC) == 0d ? 0 : minA > 0 ? -1 : 1;
            }

            /// <summary>
            /// Сброс предупреждения об превышении предельного сопротивления грунта основания
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void ResetCountWarningStress()
            {
                stressWarningCount = 0;
                Calc.warnings = 0;
            }

            #endregion
        }
    }
}
