using EC7.Models;
using System;
using System.Collections.Generic;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
            // Per column (index 0 and 1): permanent and snow sums, imposed-load variants (QX) and
            // wind values (QY) of each force, filled by GetForceValues and reset by ResetCalcData.
            private static List<double> minVList, maxVList, minHxList, maxHxList, minHyList, maxHyList, minMyList, maxMyList, minMxList, maxMxList;
            private static List<List<double>> FvQXV, FvQYV, HxQXV, HxQYV, HyQXV, HyQYV, FmyQXV, FmyQYV, FmxQXV, FmxQYV;

            // Combination rules per key: ULS for eq. 6.10 (U), 6.10a (GF), 6.10b (Fc); SLS (U).
            private static Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination>> dicMetodCalcULS_U, dicMetodCalcULS_GF, dicMetodCalcULS_Fc;
            private static Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination>> dicMetodCalcSLS_U;

            /// <summary>
            /// Whether the combinations are built from design values (partial factors 1.0).
            /// </summary>
            private class getCalc_Fv_Hx_Hy_My_Mx
            {
                public bool isDesign { get; set; }
            }

            // Partial factors of the actions: permanent unfavourable/favourable, variable.
            private static double GetPermanentAction(OnActionsGEO a, bool isDesign) => a.GetYgneg(isDesign);
            private static double GetFixedAction(OnActionsGEO a, bool isDesign) => a.GetYgpos(isDesign);
            private static double GetVariableAction(OnActionsGEO a, bool isDesign) => a.GetYq(isDesign);

            // Combination factors psi0 of imposed, wind and snow loads.
            private static double GetPsiFactorA(CorrelationSafetyFactors f) => f.PsiOE;
            private static double GetPsiFactorB(CorrelationSafetyFactors f) => f.PsiOW;
            private static double GetPsiFactorC(CorrelationSafetyFactors f) => f.PsiOS;

            // Equation 6.10, 6.10a and 6.10b of EN 1990.
            private static bool IsCaseActiveA(LoadCombinationsAccording a) => a.isActive610;
            private static bool IsCaseActiveB(LoadCombinationsAccording a) => a.isActive610a;
            private static bool IsCaseActiveC(LoadCombinationsAccording a) => a.isActive610b;

            private static void SetDeadText(Combination c, string text) => c.Dead = text;
            private static void SetLife1Text(Combination c, string text) => c.Life1 = text;
            private static void SetLife2Text(Combination c, string text) => c.Life2 = text;
            private static void SetLife3Text(Combination c, string text) => c.Life3 = text;
            private static void SetLife4Text(Combination c, string text) => c.Life4 = text;
            private static void SetWindText(Combination c, string text) => c.Wind = text;
            private static void SetSnowText(Combination c, string text) => c.Snow = text;

            /// <summary>
            /// Wind leading, imposed load accompanying (psi0 of imposed loads).
            /// </summary>
            private static SafetyCombination BuildGeoCombination5(double permanent, double live, double wind, double snow, CorrelationSafetyFactors factors, OnActionsGEO actions, bool isDesign, LoadCombinationsAccording according, bool maximum)
            {
                return LeadingAccompanying(permanent, wind, live, GetPsiFactorA(factors), actions, isDesign, according, maximum, SetWindText, SetLifeTexts);
            }

            /// <summary>
            /// Imposed load leading, snow accompanying (psi0 of snow).
            /// </summary>
            private static SafetyCombination BuildGeoCombination6(double permanent, double live, double wind, double snow, CorrelationSafetyFactors factors, OnActionsGEO actions, bool isDesign, LoadCombinationsAccording according, bool maximum)
            {
                return LeadingAccompanying(permanent, live, snow, GetPsiFactorC(factors), actions, isDesign, according, maximum, SetLifeTexts, SetSnowText);
            }

            /// <summary>
            /// Snow leading, imposed load accompanying (psi0 of imposed loads).
            /// </summary>
            private static SafetyCombination BuildGeoCombination7(double permanent, double live, double wind, double snow, CorrelationSafetyFactors factors, OnActionsGEO actions, bool isDesign, LoadCombinationsAccording according, bool maximum)
            {
                return LeadingAccompanying(permanent, snow, live, GetPsiFactorA(factors), actions, isDesign, according, maximum, SetSnowText, SetLifeTexts);
            }

            private static void SetLifeTexts(Combination c, string text) => c.Life1 = c.Life2 = c.Life3 = c.Life4 = text;

            /// <summary>
            /// Permanent + leading + psi0 * accompanying variable action, as the other combinations:
            /// 6.10 all terms, 6.10a permanent only, 6.10b permanent reduced by 0.85 when not maximum.
            /// </summary>
            private static SafetyCombination LeadingAccompanying(double permanent, double leading, double accompanying, double psi, OnActionsGEO actions, bool isDesign, LoadCombinationsAccording according, bool maximum, Action<Combination, string> setLeading, Action<Combination, string> setAccompanying)
            {
                var result = new SafetyCombination();
                double gammaG = maximum ? GetFixedAction(actions, isDesign) : GetPermanentAction(actions, isDesign);
                double gammaQ = GetVariableAction(actions, isDesign);
                SetLifeTexts(result.combination, "");
                SetWindText(result.combination, "");
                SetSnowText(result.combination, "");
                if (IsCaseActiveA(according))
                {
                    result.Value = permanent * gammaG + leading * gammaQ + accompanying * gammaQ * psi;
                    SetDeadText(result.combination, gammaG.ToString());
                }
                else if (IsCaseActiveB(according))
                {
                    result.Value = permanent * gammaG;
                    SetDeadText(result.combination, gammaG.ToString());
                    return result;
                }
                else if (IsCaseActiveC(according))
                {
                    double reduction = maximum ? 1 : 0.85;
                    result.Value = permanent * reduction * gammaG + leading * gammaQ + accompanying * gammaQ * psi;
                    SetDeadText(result.combination, maximum ? gammaG.ToString() : reduction + " * " + gammaG);
                }
                else
                {
                    return result;
                }
                setLeading(result.combination, gammaQ.ToString());
                setAccompanying(result.combination, gammaQ + " * " + psi);
                return result;
            }
        }
    }
}
