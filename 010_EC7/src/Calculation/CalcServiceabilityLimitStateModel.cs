/*
 * Derives the serviceability critical load combinations from the ultimate-limit-state ones. It
 * takes the ULS results and keeps only those that passed overturning. It runs the settlement and
 * differential-settlement checks on each of them. From that list it picks one entry for the
 * settlement check and one for the differential-settlement check, tagging each with its role.
 * Exceptions from empty or missing data are caught, and whatever has been gathered so far is
 * returned.
 */
using EC7.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using WorkModel = EC7.Models.WorkModel;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        /// <summary>
        /// 根据正常使用极限状态确定临界荷载组合
        /// </summary>
        public static partial class CalcServiceabilityLimitStateModel
        {
            /// <summary>
            /// 计算正常使用极限状态下的临界荷载组合
            /// </summary>
            public static List<ServiceabilityLimitStateCriticalLC> CriticalLoadCombination(WorkModel model)
            {
                // If any sub-model is missing, no check can run, so an empty list is returned
                // before the shared warnings counter is touched.
                if (model == null || model.FoundationModel == null || model.DesignSettingModel == null || model.LoadsModel == null || model.DesignParamModel == null || model.SoilModel == null)
                    return new List<ServiceabilityLimitStateCriticalLC>();
                // Resets the warnings counter shared across the partial Calc class, so counts from
                // an earlier call don't carry into this one.
                warnings = 0;
                List<ServiceabilityLimitStateCriticalLC> result = new List<ServiceabilityLimitStateCriticalLC>();
                try
                {
                    List<ServiceabilityLimitStateCriticalLC> UltimateResults = new List<ServiceabilityLimitStateCriticalLC>();
                    // The as cast yields null if the ULS call returns another list type; the Where
                    // below then throws NullReferenceException, which the first catch handles.
                    List<UltimateLimitStateCriticalLC> uls = CalcUltimaLimitStateModel.CriticalLoadCombination(model, false) as List<UltimateLimitStateCriticalLC>;


                    // Only combinations that passed the overturning check go on to the
                    // serviceability checks.
                    foreach (UltimateLimitStateCriticalLC item in uls.Where(x => x.OverTurningValid == true).ToList())
                    {
                        ServiceabilityLimitStateCriticalLC serviceabilityLimitState = new ServiceabilityLimitStateCriticalLC();
                        serviceabilityLimitState.SettlementValid = CalculateSettlement(model, item);//判断变形是否满足要求
                        serviceabilityLimitState.DifferentialSettlementValid = DifferentialSettlement(model, item);//判断差异沉降是否满足要求
                        serviceabilityLimitState.CurrentLC = item.CurrentLC;                   //当前验算荷载组合信息
                        UltimateResults.Add(serviceabilityLimitState);
                    }
                    UltimateResults.Min(x => x.sCenter);
                    var max_s = UltimateResults.Max(x => x.sCenter);
                    //最优沉降计算结果
                    var CriticalLCOptimalS = new ServiceabilityLimitStateCriticalLC();
                    // First throws InvalidOperationException when no entry meets the
                    // differential-settlement condition, so the catch returns an empty result.
                    CriticalLCOptimalS = UltimateResults.Where(x => x.DifferentialSettlementValid.SCondition).Select(x => x).First();
                    CriticalLCOptimalS.CriticalLoadCombinations = ECriticalLoadCombinationsServiceability.SLSCriticalLCforSettlementcheck;
                    result.Add(CriticalLCOptimalS);
                    UltimateResults.Min(x => x.DifferentialSettlement);
                    max_s = UltimateResults.Max(x => x.sCenter);
                    //最优不均匀沉降计算结果
                    var CriticalLCOptimalDifferentialS = new ServiceabilityLimitStateCriticalLC();
                    // If no entry meets the settlement condition, First throws, and the catch
                    // returns result holding only the entry added above.
                    CriticalLCOptimalDifferentialS = UltimateResults.Where(x => x.SettlementValid.SCondition).Select(x => x).First();
                    CriticalLCOptimalDifferentialS.CriticalLoadCombinations = ECriticalLoadCombinationsServiceability.SLSCriticalLCforDifferentialSettlementcheck;
                    result.Add(CriticalLCOptimalDifferentialS);
                    return result;
                }
                catch (System.NullReferenceException)//集合为空，before or firstelemnt需要异常捕获
                {
                    // result is never null here; it holds whatever entries were added before the
                    // exception.
                    return result ?? new List<ServiceabilityLimitStateCriticalLC>();
                }
                catch (InvalidOperationException)//集合为空
                {
                    return result ?? new List<ServiceabilityLimitStateCriticalLC>();
                }
            }
        }
    }
}
