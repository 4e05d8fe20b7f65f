/*
 * Derives properties of non-cohesive soils from the density index ID. Pile side and end capacities
 * are stored at four ID nodes and are linearly interpolated between neighbouring nodes through
 * NormCommonCalc.GetLineParametersAB. The modulus E0 is a quadratic in ID whose coefficients are
 * chosen by the soil group. The shear angle is a line in ID taken from the property's curve
 * coefficients.
 */
using System;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB.Norm
{
    public static class NormNonCohesiveCalc
    {
        /// <summary>
        /// Density index nodes in descending order, matching the columns suffixed 100, 067, 033 and
        /// 020.
        /// </summary>
        private const double ID1 = 1.0;
        private const double ID2 = 0.67;
        private const double ID3 = 0.33;
        private const double ID4 = 0.2;

        /// <summary>
        /// Макс. Расчетное давление под нижним концом по таблице 1 СП 24.13330.2011.
        /// </summary>
        /// <param name="ID">Степень уплотнения</param>
        /// <returns></returns>
        #region
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetNonCohesiveCapacityTQ(NonCohesiveSoil nonCohesiveSoil, double ID, bool isGetT)
        {
            double A = 0, B = 0;
            double maxTQ = 0;
            double y1, y2, y3, y4;
            // isGetT selects the surface capacity columns, otherwise the end capacity columns are
            // used.
            if (isGetT)
            {
                y1 = (double)nonCohesiveSoil.PileSurfCapacity100;
                y2 = (double)nonCohesiveSoil.PileSurfCapacity067;
                y3 = (double)nonCohesiveSoil.PileSurfCapacity033;
                y4 = (double)nonCohesiveSoil.PileSurfCapacity020;
            }
            else
            {
                y1 = (double)nonCohesiveSoil.PileEndCapacity100;
                y2 = (double)nonCohesiveSoil.PileEndCapacity067;
                y3 = (double)nonCohesiveSoil.PileEndCapacity033;
                y4 = (double)nonCohesiveSoil.PileEndCapacity020;
            }

            // An ID above 0.67 uses the 1.0–0.67 segment, so values above 1.0 extrapolate it. The
            // segment 0.67–0.33 serves IDs above 0.33, and 0.33–0.2 serves IDs from 0.2 to 0.33.
            // Below 0.2, A and B stay zero and the result is 0.
            if (ID > ID2)
            {
                NormCommonCalc.GetLineParametersAB(ID1, ID2, y1, y2, out A, out B);
            }
            else if (ID > ID3)
            {
                NormCommonCalc.GetLineParametersAB(ID2, ID3, y2, y3, out A, out B);
            }
            else if (ID >= ID4)
            {
                NormCommonCalc.GetLineParametersAB(ID3, ID4, y3, y4, out A, out B);
            }
            // Example: ID = 0.5 with y2 = 40 and y3 = 30 gives A ≈ 29.41 and B ≈ 20.29, so the
            // result is about 35.0.
            maxTQ = ID * A + B;
            return maxTQ;
        }
        #endregion

        /// <summary>
        /// Получить значение E0. Мпа(ТОЛЬКО ТАК В БД В ПРОПЕРТИ).
        /// </summary>
        /// <param name="nonCohesiveProperty"></param>
        /// <returns></returns>
        #region 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double
            GetNonCohesiveE0(NonCohesiveProperty nonCohesiveProperty, double ID)
        {
            double a = 0, b = 0, c = 0;
            double iD = ID;
            double e0;
            string group = nonCohesiveProperty.Group;

            // A group matching none of the three constants leaves a, b and c at zero, so E0 comes
            // out as 0.
            if (group == GeoSoilConstData.fNonCohesiveSandMelkiScalarProp)
            {
                a = 54221; b = 123102; c = 62671;
            }
            else if (group == GeoSoilConstData.fNonCohesiveSandKrupnieScalarProp)
            {
                a = 78788; b = 57455; c = 31467;
            }
            else if (group == GeoSoilConstData.fNonCohesiveSandPilevatieScalarProp)
            {
                a = 55736; b = 28284; c = 18471;
            }
            // Example for the first group at ID = 0.5: 13555.25 + 61551 + 62671 = 137777.25,
            // multiplied by 1000.
            e0 = (a * iD * iD + b * iD + c) * 1000;
            return e0;
        }
        #endregion

        /// <summary>
        /// Получить значение FIU
        /// </summary>
        /// <param name="nonCohesiveProperty"></param>
        /// <returns></returns>
        #region FIU
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetNonCohesiveFIU(NonCohesiveProperty nonCohesiveProperty, double ID)
        {
            double a;
            double b;
            a = (double)nonCohesiveProperty.ShearAngleCurveCoefA;
            b = (double)nonCohesiveProperty.ShearAngleCurveCoefB;
            // The line gives degrees and the value returned is in radians. For example, a = 10, b
            // = 28 and ID = 0.5 give 33°, which is about 0.576 rad.
            double degreeValue = a * ID + b;
            double gradusValue = degreeValue * Math.PI / 180;
            double fiuValue = gradusValue;
            return fiuValue;
        }
        #endregion
    }
}
