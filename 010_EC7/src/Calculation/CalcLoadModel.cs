/*
 * Builds factored load combinations for the design check. Each private method takes characteristic
 * permanent, live, wind and snow values and picks partial factors from actions, using belowWater
 * and the maximum flag. It then fills a new SafetyCombination with the summed factored Value and
 * one display string per action. The flags on according choose the branch, and they are tested in
 * a fixed order. Display strings join factors with separators that are looked up by index in a
 * string table.
 */
using EC7.Models;
using static OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;

namespace EC7.Calculation
{
    /// <summary>
    /// 作用组合计算
    /// </summary>
    public static partial class Calc
    {
        /// <summary>
        /// 载荷模型
        /// </summary>
        public static partial class CalcLoadsModel
        {
            /// <summary>
            /// 风为主导、雪为伴随的组合
            /// </summary>
            /// <param name="belowWater">true为地下水以下，false为地下水以上</param>
            /// <param name="maximum">true为取最大值，false为取最小值</param>
            private static SafetyCombination CombineWindLeading(double permanent, double live, double wind, double snow, CorrelationSafetyFactors factors, OnActionsGEO actions, bool belowWater, LoadCombinationsAccording according, bool maximum)
            {
                // Every call builds a fresh result. If none of the flags tested below is true, it
                // is returned as constructed, and no field is set here.
                var om = new SafetyCombination();
                // newT only scales the Ygneg permanent factor in the 610b branch when the minimum
                // is requested. The maximum path always uses plain Ygpos.
                double newT = 0.85;
                // The flags are checked in order 610, 610a, 610b, so when several are true the
                // first one that matches decides the combination.
                if (according.isActive610)
                {
                    // maximum picks Ygpos for the permanent action, otherwise Ygneg. The live
                    // value is not added here. Example: permanent 100 with Ygpos 1.35, wind 20
                    // with Yqneg 1.5, and snow 10 with Yq 1.5 and PsiOS 0.5 give 135 + 30 + 7.5 =
                    // 172.5.
                    om.Value = permanent * (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + wind * actions.GetYqneg(belowWater) + snow * actions.GetYq(belowWater) * factors.PsiOS;
                    // The Dead text repeats the same ternary, so the factor shown for the
                    // permanent action is the one that went into Value.
                    om.combination.Dead = (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)).ToString();
                    // An empty string marks an action that takes no part in this combination, so
                    // the display leaves its cell blank.
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    om.combination.Wind = actions.GetYq(belowWater).ToString();
                    // The accompanying factor is shown as the partial factor and the PsiOS value,
                    // joined by a separator from the string table.
                    om.combination.Snow = actions.GetYq(belowWater).ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2444) + factors.PsiOS.ToString();
                }
                else if (according.isActive610a)
                {
                    // Under 610a only the permanent action counts. Wind and snow drop out of both
                    // Value and the display, so permanent 100 with Ygneg 1.0 and maximum false
                    // gives 100.
                    om.Value = permanent * (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater));
                    om.combination.Dead = (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)).ToString();
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    om.combination.Wind = "";
                    om.combination.Snow = "";
                }
                else if (according.isActive610b)
                {
                    // In the 610b minimum case the permanent factor becomes newT times Ygneg.
                    // Example: permanent 100, Ygneg 1.0, wind 20, snow 10, Yq 1.5 and PsiOS 0.5
                    // give 85 + 30 + 7.5 = 122.5.
                    om.Value = permanent * (!maximum ? newT * actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + wind * actions.GetYq(belowWater) + snow * actions.GetYq(belowWater) * factors.PsiOS;
                    // The conditional operator has lower precedence than +, so maximum shows Ygpos
                    // alone. Otherwise the text is newT, a separator and Ygneg. double.ToString
                    // uses the current culture, so the decimal mark follows the user's locale.
                    om.combination.Dead = maximum ? actions.GetYgpos(belowWater).ToString() : newT.ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2450) + actions.GetYgneg(belowWater).ToString();
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    om.combination.Wind = actions.GetYq(belowWater).ToString();
                    om.combination.Snow = actions.GetYq(belowWater).ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2456) + factors.PsiOS.ToString();
                }
                return om;
            }

            /// <summary>
            /// 雪为主导、风为伴随的组合
            /// </summary>
            /// <param name="belowWater">true为地下水以下，false为地下水以上</param>
            /// <param name="maximum">true为取最大值，false为取最小值</param>
            private static SafetyCombination CombineSnowLeading(double permanent, double live, double wind, double snow, CorrelationSafetyFactors factors, OnActionsGEO actions, bool belowWater, LoadCombinationsAccording according, bool maximum)
            {
                // Only the 610 and 610b flags are handled here. With any other setting the result
                // comes back without its fields set.
                var om = new SafetyCombination();
                double newT = 0.85;
                if (according.isActive610)
                {
                    // Snow leads and wind accompanies, so the PsiOW factor applies to the wind
                    // term and snow takes the full Yq.
                    om.Value = permanent * (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + wind * actions.GetYq(belowWater) * factors.PsiOW + snow * actions.GetYq(belowWater);
                    om.combination.Dead = (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)).ToString();
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    // The wind text pairs Yq with PsiOW so the display shows the accompanying
                    // reduction.
                    om.combination.Wind = actions.GetYq(belowWater).ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2462) + factors.PsiOW.ToString();
                    om.combination.Snow = actions.GetYq(belowWater).ToString();
                }
                else if (according.isActive610b)
                {
                    // In 610b snow takes full Yq, while wind is reduced by Yqneg times PsiOW.
                    // Example: permanent 100 with maximum true and Ygpos 1.35, wind 20 with Yqneg
                    // 1.5 and PsiOW 0.6, and snow 10 with Yq 1.5 give 135 + 18 + 15 = 168.
                    om.Value = permanent * (!maximum ? newT * actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + wind * actions.GetYqneg(belowWater) * factors.PsiOW + snow * actions.GetYq(belowWater);
                    // As in the other 610b branches, the minimum text shows the newT multiplier
                    // and Ygneg joined by a table separator. The maximum text shows only Ygpos.
                    om.combination.Dead = maximum ? actions.GetYgpos(belowWater).ToString() : newT.ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2468) + actions.GetYgneg(belowWater).ToString();
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    om.combination.Wind = actions.GetYq(belowWater).ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2474) + factors.PsiOW.ToString();
                    om.combination.Snow = actions.GetYq(belowWater).ToString();
                }
                return om;
            }

            /// <summary>
            /// 活荷载组合
            /// </summary>
            /// <param name="belowWater">true为地下水以下，false为地下水以上</param>
            /// <param name="maximum">true为取最大值，false为取最小值</param>
            private static SafetyCombination CombineLiveLoad(double permanent, double live, double wind, double snow, CorrelationSafetyFactors factors, OnActionsGEO actions, bool belowWater, LoadCombinationsAccording according, bool maximum)
            {
                // Live load acts alone with the permanent action here. Wind and snow are ignored,
                // and the Wind and Snow texts stay empty.
                var om = new SafetyCombination();
                double newT = 0.85;
                if (according.isActive610)
                {
                    // Example: permanent 100 with maximum false and Ygneg 1.0, plus live 40 with
                    // Yqneg 1.5, gives 100 + 60 = 160.
                    om.Value = permanent * (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + live * actions.GetYqneg(belowWater);
                    om.combination.Dead = (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)).ToString();
                    // All four life categories receive the same GetYq
                    // text, because one factor covers the whole live load.
                    om.combination.Life4 = actions.GetYq(belowWater).ToString();
                    om.combination.Life3 = actions.GetYq(belowWater).ToString();
                    om.combination.Life2 = actions.GetYq(belowWater).ToString();
                    om.combination.Life1 = actions.GetYq(belowWater).ToString();
                    om.combination.Wind = "";
                    om.combination.Snow = "";
                }
                else if (according.isActive610b)
                {
                    // The 610b variant scales the minimum permanent factor by newT and uses Yq for
                    // live. Example: 0.85 × 1.0 × 100 + 40 × 1.5 = 145.
                    om.Value = permanent * (!maximum ? newT * actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + live * actions.GetYq(belowWater);
                    om.combination.Dead = maximum ? actions.GetYgpos(belowWater).ToString() : newT.ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2480) + actions.GetYgneg(belowWater).ToString();
                    om.combination.Life4 = actions.GetYq(belowWater).ToString();
                    om.combination.Life3 = actions.GetYq(belowWater).ToString();
                    om.combination.Life2 = actions.GetYq(belowWater).ToString();
                    om.combination.Life1 = actions.GetYq(belowWater).ToString();
                    om.combination.Wind = "";
                    om.combination.Snow = "";
                }
                return om;
            }

            /// <summary>
            /// 风荷载组合
            /// </summary>
            /// <param name="belowWater">true为地下水以下，false为地下水以上</param>
            /// <param name="maximum">true为取最大值，false为取最小值</param>
            private static SafetyCombination CombineWind(double permanent, double live, double wind, double snow, CorrelationSafetyFactors factors, OnActionsGEO actions, bool belowWater, LoadCombinationsAccording according, bool maximum)
            {
                // Only the permanent and wind actions enter this combination. The live and snow
                // arguments are accepted but not read.
                var om = new SafetyCombination();
                double newT = 0.85;
                if (according.isActive610)
                {
                    // Example: permanent 100 with Ygpos 1.35 and wind 20 with Yq 1.5 give 135 + 30
                    // = 165 when maximum is true.
                    om.Value = permanent * (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + wind * actions.GetYq(belowWater);
                    om.combination.Dead = (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)).ToString();
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    om.combination.Wind = actions.GetYqneg(belowWater).ToString();
                    om.combination.Snow = "";
                }
                else if (according.isActive610b)
                {
                    // In 610b the maximum case matches 610. Only the minimum case changes, through
                    // the newT factor on Ygneg.
                    om.Value = permanent * (!maximum ? newT * actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + wind * actions.GetYq(belowWater);
                    om.combination.Dead = maximum ? actions.GetYgpos(belowWater).ToString() : newT.ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2486) + actions.GetYgneg(belowWater).ToString();
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    om.combination.Wind = actions.GetYqneg(belowWater).ToString();
                    om.combination.Snow = "";
                }
                return om;
            }

            /// <summary>
            /// 雪荷载组合
            /// </summary>
            /// <param name="belowWater">true为地下水以下，false为地下水以上</param>
            /// <param name="maximum">true为取最大值，false为取最小值</param>
            private static SafetyCombination CombineSnow(double permanent, double live, double wind, double snow, CorrelationSafetyFactors factors, OnActionsGEO actions, bool belowWater, LoadCombinationsAccording according, bool maximum)
            {
                // Snow combines with the permanent action alone. All four life cells and the wind
                // cell are blank in both handled branches.
                var om = new SafetyCombination();
                double newT = 0.85;
                if (according.isActive610)
                {
                    // Example: permanent 100 with Ygneg 1.0 and snow 10 with Yq 1.5 give 100 + 15
                    // = 115 when maximum is false.
                    om.Value = permanent * (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + snow * actions.GetYq(belowWater);
                    om.combination.Dead = (!maximum ? actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)).ToString();
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    om.combination.Wind = "";
                    om.combination.Snow = actions.GetYq(belowWater).ToString();
                }
                else if (according.isActive610b)
                {
                    // With newT the minimum becomes 0.85 × 1.0 × 100 + 10 × 1.5 = 100. The
                    // maximum, 135 + 15 = 150, equals the 610 result.
                    om.Value = permanent * (!maximum ? newT * actions.GetYgneg(belowWater) : actions.GetYgpos(belowWater)) + snow * actions.GetYq(belowWater);
                    om.combination.Dead = maximum ? actions.GetYgpos(belowWater).ToString() : newT.ToString() + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2492) + actions.GetYgneg(belowWater).ToString();
                    om.combination.Life4 = "";
                    om.combination.Life3 = "";
                    om.combination.Life2 = "";
                    om.combination.Life1 = "";
                    om.combination.Wind = "";
                    om.combination.Snow = actions.GetYq(belowWater).ToString();
                }
                // The caller receives both the numeric Value and the text breakdown. Both are
                // built from the same factor calls, so each reflects the chosen branch.
                return om;
            }
        }
    }
}
