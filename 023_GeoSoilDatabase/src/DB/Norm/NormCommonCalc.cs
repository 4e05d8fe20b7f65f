/*
 * Static numeric helpers for the soil norm calculations, with no shared state. They cover
 * straight-line fitting and evaluation, a lookup of the soil state whose index range holds a
 * value, and conversions between the deformation moduli E0, M0, E and M. They also compute a
 * friction coefficient from a shear angle and pack an RGB colour into an int. NormNonCohesiveCalc
 * uses GetLineParametersAB to interpolate between tabulated norm values.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB.Norm
{
    public static class NormCommonCalc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetLineY(double x, double A, double B)
        {
            return A * x + B;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SoilState GetSoilState(ObjectQuery<SoilState> soilStateCollection, double IDL, bool isSet_IL)
        {
            SoilState soilState = null;
            if (soilStateCollection != null)
            {
                IQueryable<SoilState> soilStateQR;
                // When isSet_IL is false the value is matched against the IDMin..IDMax range,
                // otherwise against ILMin..ILMax. Both bounds are inclusive, so a value on a
                // shared boundary matches two rows and First picks one. Rows whose min equals max
                // are excluded. The result stays null for a null collection or when nothing
                // matches.
                if (!isSet_IL)
                {
                    soilStateQR = soilStateCollection.Where(item => ((IDL >= item.IDMin) &&
                        (IDL <= item.IDMax)) && (item.IDMin != item.IDMax));
                }
                else
                {
                    soilStateQR = soilStateCollection.Where(item => ((IDL >= item.ILMin) &&
                        (IDL <= item.ILMax)) && (item.ILMin != item.ILMax));
                }
                if (soilStateQR.Count() > 0)
                {
                    soilState = soilStateQR.First();
                }
            }
            return soilState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetM0(double E0, double poisson)
        {
            // The divisor is (1+ν)(1-2ν)/(1-ν), so M0 = E0(1-ν)/((1+ν)(1-2ν)). For ν = 0.3 it is
            // 1.3·0.4/0.7 ≈ 0.743, giving M0 ≈ 1.346·E0.
            double p1 = (1 + poisson) * (1 - 2 * poisson) / (1 - poisson);
            double M0 = E0 / p1;
            return M0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetE(double E0, double beta)
        {
            return E0 / beta;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetM(double M0, double beta)
        {
            return M0 / beta;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetMiFrictionCoef(double Sn, double FIU_inDegree)
        {
            // The angle in degrees is scaled by Sn and 0.8, then converted to radians before the
            // tangent is taken. For example, Sn = 1 and 30° give 24°, and tan 24° ≈ 0.445.
            double FIU = Sn * 0.8 * FIU_inDegree * Math.PI / 180;
            return Math.Tan(FIU);
        }

        /// <summary>
        /// Локальный цвет проперти в (16-ой системе счисления) int
        /// </summary>
        /// <param name="colourR">Красная составляющая цвета</param>
        /// <param name="colourG">Зеленая составляющая цвета</param>
        /// <param name="colourB">Синяя составляющая цвета</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetUserColor(byte colourR, byte colourG, byte colourB)
        {
            Color color = Color.FromRgb(colourR, colourG, colourB);
            string sColor = color.ToString();
            // Color.ToString yields "#AARRGGBB", and dropping three characters leaves "RRGGBB".
            // For example, (255,0,0) gives "#FFFF0000", then "FF0000", which parses to 16711680.
            sColor = sColor.Remove(0, 3);// Убрали #FF в формате "#FFFFFFFF"
            int iColor = int.Parse(sColor, System.Globalization.NumberStyles.HexNumber);
            return iColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetLineParametersAB(double x1, double x2, double y1, double y2, out double A,
            out double B)
        {
            // Slope and intercept of the line through (x1,y1) and (x2,y2). Equal x values make the
            // slope non-finite.
            A = (y2 - y1) / (x2 - x1);
            B = y1 - A * x1;
        }
    }
}
