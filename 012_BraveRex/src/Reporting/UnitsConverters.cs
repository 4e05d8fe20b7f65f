/*
 * Scales an area moment of inertia given in metres to the fourth power into centimetres to the
 * fourth power, then rounds it.
 */
using System;

namespace BraveRex.Reporting
{
    public static class UnitsConverters
    {
        #region Преобразование единиц

        /// <summary>
        /// Преобразовать единицу м 4 в см4.
        /// </summary>
        public static double m4TOcm4(double value, Int32 decimalsCount = 3)
        {
            // 1 m = 100 cm, so 1 m⁴ = 100⁴ = 1E+8 cm⁴; for example, 2.5E-8 becomes 2.5 at three
            // decimals.
            return Math.Round(value * 1E+8, decimalsCount);
        }

        #endregion
    }
}
