/*
 * Builds the named load combinations for the load model. Each Combination method creates a
 * SafetyCombination, writes a label for each load kind it includes and an empty string for each it
 * leaves out, and sets Value to the sum of the included loads. Only the snow-plus-wind case scales
 * a load, multiplying wind by factors.PsiOW. The Is*Load helpers sort a Load into dead, live, wind
 * or snow by its LimiteState value.
 */
using EC7.Models;
using static OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
            #region Комбинации

            /// <summary>
            /// Example: permanent 100, wind 20, snow 30 and PsiOW 0.6 give Value 100 + 20 × 0.6 +
            /// 30 = 142, and live is not added.
            /// </summary>
            static SafetyCombination CombinationSnowWind(double permanent, double live, double wind, double snow, EC7.Models.CorrelationSafetyFactors factors, bool isDesign)
            {
                SafetyCombination result = new SafetyCombination();

                result.combination.Dead = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2600);//постоянные нагрузки(земля, слои грунта)

                // The chained assignment gives all four live slots the same empty string, which
                // marks live load as absent from this combination.
                result.combination.Life1 = result.combination.Life2 = result.combination.Life3 = result.combination.Life4 = "";

                // The wind slot holds the factor itself as text, formatted by double.ToString with
                // the current culture, rather than a fixed label.
                result.combination.Wind = factors.PsiOW.ToString();

                result.combination.Snow = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2606);

                // Snow enters at full value, while wind is reduced by PsiOW.
                result.Value = permanent + wind * factors.PsiOW + snow;

                return result;
            }
            static SafetyCombination CombinationLive(double permanent, double live, double wind, double snow, EC7.Models.CorrelationSafetyFactors factors, bool isDesign)
            {
                SafetyCombination result = new SafetyCombination();

                result.combination.Dead = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2612);

                // All four live slots get the same label, so they read as one live load.
                result.combination.Life1 = result.combination.Life2 = result.combination.Life3 = result.combination.Life4 = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2618);

                result.combination.Wind = "";

                result.combination.Snow = "";

                // Live load enters unreduced, and wind and snow are not added even when nonzero,
                // in line with their empty labels above.
                result.Value = permanent + live;

                return result;
            }
            static SafetyCombination CombinationWind(double permanent, double live, double wind, double snow, EC7.Models.CorrelationSafetyFactors factors, bool isDesign)
            {
                SafetyCombination result = new SafetyCombination();

                result.combination.Dead = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2624);

                result.combination.Life1 = result.combination.Life2 = result.combination.Life3 = result.combination.Life4 = "";

                result.combination.Wind = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2630);

                result.combination.Snow = "";

                // Example: permanent 100 and wind 20 give 120, with no PsiOW reduction, unlike
                // CombinationSnowWind.
                result.Value = permanent + wind;

                return result;
            }
            static SafetyCombination CombinationSnow(double permanent, double live, double wind, double snow, EC7.Models.CorrelationSafetyFactors factors, bool isDesign)
            {
                SafetyCombination result = new SafetyCombination();

                result.combination.Dead = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2636);

                result.combination.Life1 = result.combination.Life2 = result.combination.Life3 = result.combination.Life4 = "";

                result.combination.Wind = "";

                result.combination.Snow = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2642);

                // Example: permanent 100 and snow 30 give 130.
                result.Value = permanent + snow;

                return result;
            }
            static SafetyCombination CombinationPermanent(double permanent, double live, double wind, double snow, EC7.Models.CorrelationSafetyFactors factors, bool isDesign)
            {
                SafetyCombination result = new SafetyCombination();

                result.combination.Dead = FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2648);

                result.combination.Life1 = result.combination.Life2 = result.combination.Life3 = result.combination.Life4 = "";

                // With every variable slot empty, this is the base case whose Value is the
                // permanent load alone.
                result.combination.Wind = result.combination.Snow = "";

                result.Value = permanent;

                return result;
            }

            #endregion



            #region Отдельные нагрузки

            /// <summary>
            /// Нагрузка от массы конструкции
            /// </summary>
            private static bool IsDeadLoad(EC7.Models.Load nat)
            {
                // Only LimiteState is compared, so the Load's other fields do not affect the
                // result; the same holds for the three checks below.
                return nat.LimiteState == EC7.Models.ELimiteStateNature.DeadLoads;
            }
            private static bool IsLifeLoad(EC7.Models.Load nat)
            {
                return nat.LimiteState == EC7.Models.ELimiteStateNature.LifeLoads;
            }
            private static bool IsWindLoad(EC7.Models.Load nat)
            {
                return nat.LimiteState == EC7.Models.ELimiteStateNature.WindLoads;
            }
            private static bool IsSnowLoad(EC7.Models.Load nat)
            {
                return nat.LimiteState == EC7.Models.ELimiteStateNature.SnowLoads;
            }

            #endregion
        }
    }

}
