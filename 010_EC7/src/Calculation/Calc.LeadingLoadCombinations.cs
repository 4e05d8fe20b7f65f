using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {


            /// <summary>
            /// Dead-load-only combination. Eq. 6.10 and 6.10a return as soon as the dead factor is
            /// set. 6.10b falls through to the shared return. Any other rule returns the
            /// object as constructed, with no factor text or value set here.
            /// </summary>
            private static SafetyCombination GetDeadLoadCombination(double dead, double live, double wind, double snow, CorrelationSafetyFactors factors,
                OnActionsGEO actions, bool mode, LoadCombinationsAccording according, bool positive)
            {
                SafetyCombination SafetyC;
                double coeff;

                SafetyC = new SafetyCombination();
                coeff = 0.85;
                if (IsCaseActiveA(according) || IsCaseActiveB(according))
                {
                    // The text holds the same factor that the value uses below. positive chooses
                    // between the favourable and unfavourable factor, and mode is passed through
                    // to the factor lookup.
                    SafetyC.combination.Dead = "" + (positive ? actions.GetYgpos(mode) : actions.GetYgneg(mode));
                    SafetyC.combination.Wind = "";
                    SafetyC.combination.Snow = "";
                    // An empty string marks an action that gets no factor of its own in this
                    // combination.
                    SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "";
                    SafetyC.Value = dead * (positive ? actions.GetYgpos(mode) : actions.GetYgneg(mode));
                    return SafetyC;
                }
                if (IsCaseActiveC(according))
                {
                    // For 6.10b, the favourable (negative) case also multiplies by the
                    // fixed 0.85, and the text records both factors. With Ygneg = 1.0 and dead =
                    // 100, the text is "0.85*1" and the value is 85.
                    SafetyC.combination.Dead = positive ? "" + actions.GetYgpos(mode) : "" + coeff + "*" + actions.GetYgneg(mode);
                    SafetyC.combination.Wind = "";
                    SafetyC.combination.Snow = "";
                    SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "";
                    SafetyC.Value = dead * (positive ? actions.GetYgpos(mode) : coeff * actions.GetYgneg(mode));
                }
                return SafetyC;
            }

            /// <summary>
            /// Imposed load leads at full value, while wind and snow are reduced by their
            /// combination factors. For example, with dead 100, live 50, wind 20, snow 10, PsiOW
            /// 0.6 and PsiOS 0.5, the result is 100 + 50 + 12 + 5 = 167.
            /// </summary>
            private static SafetyCombination GetLiveLeadingCombination(double dead, double live, double wind, double snow,
                CorrelationSafetyFactors factors, bool option)
            {
                SafetyCombination SafetyC;
                SafetyC = new SafetyCombination();
                // Dead and the leading action stay at full value, so their text is empty. The dead
                // load passed in is taken as already factored.
                SafetyC.combination.Dead = "";
                SafetyC.combination.Wind = "" + factors.PsiOW;
                SafetyC.combination.Snow = "" + factors.PsiOS;
                SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "";
                SafetyC.Value = dead + live + wind * factors.PsiOW + snow * factors.PsiOS;
                return SafetyC;
            }

            /// <summary>
            /// Wind leads at full value, and imposed and snow loads are reduced. For example, with
            /// live 50 and PsiOE 0.7, the imposed part is 35.
            /// </summary>
            private static SafetyCombination GetWindLeadingCombination(double dead, double live, double wind, double snow,
                CorrelationSafetyFactors factors, bool option)
            {
                SafetyCombination SafetyC;
                SafetyC = new SafetyCombination();
                SafetyC.combination.Dead = "";
                SafetyC.combination.Wind = "";
                SafetyC.combination.Snow = "" + factors.PsiOS;
                // All four imposed-load slots share one PsiOE, so they read the same factor.
                SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "" + factors.PsiOE;
                SafetyC.Value = dead + live * factors.PsiOE + wind + snow * factors.PsiOS;
                return SafetyC;
            }

            /// <summary>
            /// Snow leads at full value, and imposed and wind loads are reduced by PsiOE and PsiOW.
            /// </summary>
            private static SafetyCombination
                GetSnowLeadingCombination(double dead, double live, double wind, double snow, CorrelationSafetyFactors factors, bool option)
            {
                SafetyCombination SafetyC;
                SafetyC = new SafetyCombination();
                SafetyC.combination.Dead = "";
                SafetyC.combination.Wind = "" + factors.PsiOW;
                SafetyC.combination.Snow = "";
                SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "" + factors.PsiOE;
                SafetyC.Value = dead + live * factors.PsiOE + wind * factors.PsiOW + snow;
                return SafetyC;
            }

            /// <summary>
            /// Only imposed and wind actions take part. Snow is left out of the value whatever is
            /// passed in.
            /// </summary>
            private static SafetyCombination GetLiveLeadingWindOnlyCombination(double dead, double live, double wind, double snow,
                CorrelationSafetyFactors factors, bool option)
            {
                SafetyCombination SafetyC;
                SafetyC = new SafetyCombination();
                SafetyC.combination.Dead = "";
                SafetyC.combination.Wind = "" + factors.PsiOW;
                SafetyC.combination.Snow = "";
                SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "";
                SafetyC.Value = dead + live + wind * factors.PsiOW;
                return SafetyC;
            }

            /// <summary>
            /// Only wind and imposed actions take part. Wind leads and snow is ignored.
            /// </summary>
            private static SafetyCombination GetWindLeadingLiveOnlyCombination(double dead, double live, double wind, double snow,
                CorrelationSafetyFactors factors, bool option)
            {
                SafetyCombination SafetyC;
                SafetyC = new SafetyCombination();
                SafetyC.combination.Dead = "";
                SafetyC.combination.Wind = "";
                SafetyC.combination.Snow = "";
                SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "" + factors.PsiOE;
                SafetyC.Value = dead + live * factors.PsiOE + wind;
                return SafetyC;

            }

            /// <summary>
            /// Only imposed and snow actions take part. Imposed load leads and wind is ignored.
            /// </summary>
            private static SafetyCombination GetLiveLeadingSnowOnlyCombination(double dead, double live, double wind, double snow,
                CorrelationSafetyFactors factors, bool option)
            {
                SafetyCombination SafetyC;
                SafetyC = new SafetyCombination();
                SafetyC.combination.Dead = "";
                SafetyC.combination.Wind ="";
                SafetyC.combination.Snow = "" + factors.PsiOS;
                SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "";
                SafetyC.Value = dead + live + snow * factors.PsiOS;
                return SafetyC;

            }

            /// <summary>
            /// Only snow and imposed actions take part. Snow leads and wind is ignored.
            /// </summary>
            private static SafetyCombination GetSnowLeadingLiveOnlyCombination(double dead, double live, double wind, double snow,
                CorrelationSafetyFactors factors, bool option)
            {
                SafetyCombination SafetyC;
                SafetyC = new SafetyCombination();
                SafetyC.combination.Dead = "";
                SafetyC.combination.Wind = "";
                SafetyC.combination.Snow = "";
                SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "" + factors.PsiOE;
                SafetyC.Value = dead + live * factors.PsiOE + snow;
                return SafetyC;
            }
            /// <summary>
            /// Only wind and snow actions take part. Wind leads, snow is reduced by PsiOS, and
            /// imposed load is ignored.
            /// </summary>
            private static SafetyCombination
                GetWindLeadingSnowOnlyCombination(double dead, double live, double wind, double snow,
                    CorrelationSafetyFactors factors, bool option)
            {
                SafetyCombination SafetyC;
                SafetyC = new SafetyCombination();
                SafetyC.combination.Dead = "";
                SafetyC.combination.Wind = "";
                SafetyC.combination.Snow = "" + factors.PsiOS;
                SafetyC.combination.Life1 = SafetyC.combination.Life2 = SafetyC.combination.Life3 = SafetyC.combination.Life4 = "";
                SafetyC.Value = dead + wind + snow * factors.PsiOS;
                return SafetyC;
            }
        }
    }
}
