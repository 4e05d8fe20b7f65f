/*
 * A static constructor assigns every delegate on the class, covering bar counts, provided steel
 * area per unit width, and geometric helpers for punching control perimeters. The top-face
 * delegates call the bottom-face ones unless the foundation has two columns. Because those calls
 * happen only when a delegate runs, the order of assignment inside the constructor does not
 * matter. Only the bar-count delegates check for a null model; the area delegates read the model
 * directly.
 */
using System;
using System.Linq;
using EC7.Models;
using EC7.ViewModels;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcReinforcementModel
        {
            #region Calc
            static CalcReinforcementModel()
            {
                // Bar count across B: clear width after cover on both sides, divided by spacing,
                // rounded by RoundUp, plus one. Example: B = 2.0, Cnom = 0.05, spacing = 0.2 gives
                // (2.0 − 0.1) / 0.2 = 9.5 before rounding. A null model returns a fixed negative
                // value instead of throwing.
                bottomBarsX = w =>
                {
                    if (w == null)
                        return -666.666;
                    // Circular connections get no bottom bars in this direction, and top counts
                    // that fall back here also get zero.
                    if (w.FoundationModel.eConnectionType == EConnectionType.Circular)
                        return 0;
                    return MathExtensions.RoundUp((CalcDesignParamModel.B(w, false) - 2 * w.ReinforcementParamModel.ReinforcementParameters.Cnom) / w.ReinforcementParamModel.ReinforcementParameters.BotXSpacing) + 1;
                };
                bottomBarsY = w =>
                {
                    if (w == null)
                        return -666.666;
                    if (w.FoundationModel.eConnectionType == EConnectionType.Circular)
                        return 0;
                    return MathExtensions.RoundUp((CalcDesignParamModel.L(w, false) - 2 * w.ReinforcementParamModel.ReinforcementParameters.Cnom) / w.ReinforcementParamModel.ReinforcementParameters.BotYSpacing) + 1;
                };
                topBarsY = w =>
                {
                    if (w == null)
                        return -666.666;
                    // For two columns, the top count uses L1 and TopYSpacing instead of the
                    // footing length L.
                    if (w.FoundationModel.eColumnType == EColumnType.Two)
                        return MathExtensions.RoundUp((w.FoundationModel.L1 - 2 * w.ReinforcementParamModel.ReinforcementParameters.Cnom) / w.ReinforcementParamModel.ReinforcementParameters.TopYSpacing) + 1;
                    return bottomBarsY(w);
                };
                topBarsX = w =>
                {
                    if (w == null)
                        return -666.666;
                    // This branch takes the smaller of B and B1 and does not subtract cover.
                    if (w.FoundationModel.eColumnType == EColumnType.Two)
                        return MathExtensions.RoundUp(System.Math.Min(CalcDesignParamModel.B(w, false), w.FoundationModel.B1) / w.ReinforcementParamModel.ReinforcementParameters.TopXSpacing) + 1;
                    return bottomBarsX(w);
                };
                // Provided area is the area of one bar, π·d²/4, divided by spacing. Example: d =
                // 12, s = 200 gives 113.1 / 200 ≈ 0.565.
                AsprovBotX = w =>
                {
                    // Strip connections divide the X-bar area by the Y spacing, not the X spacing.
                    if (w.FoundationModel.eConnectionType == EConnectionType.Strip)
                        return System.Math.PI * System.Math.Pow(w.ReinforcementParamModel.ReinforcementParameters.BotXDiam, 2) / (4 * w.ReinforcementParamModel.ReinforcementParameters.BotYSpacing);
                    else
                        return System.Math.PI * System.Math.Pow(w.ReinforcementParamModel.ReinforcementParameters.BotXDiam, 2) / (4 * w.ReinforcementParamModel.ReinforcementParameters.BotXSpacing);
                };
                AsprovBotY = w =>
                {
                    return System.Math.PI * System.Math.Pow(w.ReinforcementParamModel.ReinforcementParameters.BotYDiam, 2) / (4 * w.ReinforcementParamModel.ReinforcementParameters.BotYSpacing);
                };
                // Top areas match the bottom ones unless there are two columns.
                AsprovToptX = w =>
                {
                    if (w.FoundationModel.eColumnType == EColumnType.Two)
                        return System.Math.PI * System.Math.Pow(w.ReinforcementParamModel.ReinforcementParameters.TopXDiam, 2) / (4 * w.ReinforcementParamModel.ReinforcementParameters.TopXSpacing);
                    else
                        return AsprovBotX(w);
                };
                AsprovTopY = w =>
                {
                    if (w.FoundationModel.eColumnType == EColumnType.Two)
                        return System.Math.PI * System.Math.Pow(w.ReinforcementParamModel.ReinforcementParameters.TopYDiam, 2) / (4 * w.ReinforcementParamModel.ReinforcementParameters.TopYSpacing);
                    else
                        return AsprovBotY(w);
                };
                // Written as W1 = c1²/2 + c1·c2 + 2·c2·d + 4·d² + π·d·c1, for the perimeter at d.
                // Example: c1 = c2 = 0.4, d = 0.5 gives 0.08 + 0.16 + 0.4 + 1.0 + 0.628 ≈ 2.27.
                HalfW1 = (c1, c2, d) => System.Math.Pow(c1, 2) / 2 + c1 * c2 + 2 * c2 * d + 4 * System.Math.Pow(d, 2) + System.Math.PI * d * c1;
                // The term 0.6·π·e / (c + 2d) grows with eccentricity e. Example: e = 0.1, c =
                // 0.4, d = 0.3 gives 1 + 0.188 / 1.0 ≈ 1.19.
                CircularBeta = (e, c, d) => 1 + 0.6 * System.Math.PI * e / (c + 2 * d);
                // Rectangle sides plus a quarter circle of radius 2d at each corner.
                RectangularControlPerimeter = (c1, c2, d) => 2 * System.Math.PI * d + 2 * c1 + 2 * c2;
                // Circle of radius r + d.
                CircularControlPerimeter = (r, d) => 2 * System.Math.PI * (r + d);
            }
            #endregion
        }
    }
}
