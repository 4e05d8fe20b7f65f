/*
 * Static helpers turn a liquidity index (IL) into design values for cohesive soil. Pile side or
 * end resistance is interpolated piecewise-linearly between tabulated values. The friction
 * coefficient and friction angle are linear in IL, with coefficients read from soil records. E0
 * and cohesion are polynomials in IL whose coefficients are chosen by matching a
 * consolidation-type string against resource strings. No state is shared, and a last method
 * returns the ID of the state record whose IL or ID range holds a value.
 */
using GeoSoilDatabase.DB;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// 作为一个独立的静态类，与粘土密实类型相关的计算函数
    /// </summary>
    public static class NormCohesiveCalc
    {
        //计算桩阻力的液性指数划分区间

        const double IL1 = 0.0, IL2 = 0.5, IL3 = 0.75;

        /// <summary>
        /// 根据液性指数计算桩侧或桩端阻力
        /// </summary>
        public static double GetCohesiveCapacityTQ(CohesiveSoil cohesiveSoil, double IL, bool isGetT)
        {
            double k = 0, b = 0;
            double qpa_ILL0, qpa_IL0, qpa5_IL0, qpa7_IL0;

            // Side (true) and end (false) resistance use the same breakpoints and differ only in
            // which four table columns are read; .Value throws if any column is null.
            if (isGetT)
            {
                qpa_ILL0 = cohesiveSoil.PileSurfCapacity_L_0.Value;
                qpa_IL0 = cohesiveSoil.PileSurfCapacity000.Value;
                qpa5_IL0 = cohesiveSoil.PileSurfCapacity050.Value;
                qpa7_IL0 = cohesiveSoil.PileSurfCapacity075.Value;
            }
            else
            {
                qpa_ILL0 = cohesiveSoil.PileEndCapacity_L_0.Value;
                qpa_IL0 = cohesiveSoil.PileEndCapacity000.Value;
                qpa5_IL0 = cohesiveSoil.PileEndCapacity050.Value;
                qpa7_IL0 = cohesiveSoil.PileEndCapacity075.Value;
            }

            // Below 0, k stays 0, so the result is the flat value qpa_ILL0.
            if (IL < IL1)
            {
                b = qpa_ILL0;
            }
            else if (IL < IL2)
            {
                NormCommonCalc.GetLineParametersAB(IL1, IL2, qpa_IL0, qpa5_IL0, out k, out b);
            }
            else if (IL <= IL3)
            {
                NormCommonCalc.GetLineParametersAB(IL2, IL3, qpa5_IL0, qpa7_IL0, out k, out b);
            }

            // Above 0.75, or for NaN, no branch runs and k = b = 0, so the result is 0.
            return IL * k + b;
        }

        /// <summary>
        /// 分项式内摩擦系数计算，从标准中的表3.2.3-3中，求得A和B，然后代入公式mi=Al+B
        /// </summary>
        public static double GetCohesiveMiFrictionCoef(CohesiveSoil cohesiveSoil, double IL)
        {
            double A;
            double B;

            A = cohesiveSoil.FrictionCoefA.Value;
            B = cohesiveSoil.FrictionCoefB.Value;

            // No range check on IL; the stored A and B fully define the line.
            return A * IL + B;
        }

        /// <summary>
        /// 根据液性指数计算内摩擦角（弧度）
        /// </summary>
        public static double GetCohesiveFIU(CohesiveProperty cohesiveProperty, double IL)
        {
            double FIU_CoefA;
            double FIU_CoefB;

            FIU_CoefA = cohesiveProperty.ShearAngleCurveCoefA.Value;
            FIU_CoefB = cohesiveProperty.ShearAngleCurveCoefB.Value;

            // The coefficients give degrees, which are converted to radians; for example, 30
            // degrees becomes about 0.5236.
            return (FIU_CoefA * IL + FIU_CoefB) * Math.PI / 180;
        }

        /// <summary>
        /// 根据固结类型和液性指数计算E0
        /// </summary>
        public static double GetCohesiveE0(string g_Consolid, double IL)
        {
            double E1, E2, E3, E4;

            double result;

            // The type is matched by exact string equality against localized resources, so it must
            // equal the resource text exactly.
            if (g_Consolid == Res.String(22038))
            {
                E1 = -133600;
                E2 = 257474;
                E3 = -191824;
                E4 = 67231;
            }
            else if (g_Consolid == Res.String(22044))
            {
                E1 = -132628; E2 = 226067; E3 = -149388; E4 = 49577;
            }
            else if (g_Consolid == Res.String(22050))
            {
                E1 = -61062; E2 = 112453; E3 = -86587; E4 = 33857;
            }
            else if (g_Consolid == Res.String(22056))
            {
                E1 = -21043;
                E2 = 52149;
                E3 = -52131;
                E4 = 22418;
            }
            else
            {
                // An unmatched type leaves all coefficients 0, so the result is 0.
                E1 = 0;
                E2 = 0;
                E3 = 0;
                E4 = 0;
            }

            // Cubic in IL scaled by 1000; at IL = 0 the first branch gives 67231 × 1000 =
            // 67,231,000.
            result = 1000 * (E1 * IL * IL * IL + E2 * IL * IL + E3 * IL + E4);

            return result;
        }

        /// <summary>
        /// 根据固结类型和液性指数计算内聚力
        /// </summary>
        /// <returns></returns>
        public static double GetCohesiveC(CohesiveProperty cohesiveProperty, double IL)
        {
            string consolid;

            double A4 = 0, A3 = 0, A2 = 0, A1 = 0, A0 = 0;

            // Unlike GetCohesiveE0, the type is read from the property record, and it is checked
            // against a different set of resource keys.
            consolid = cohesiveProperty.ConsolidationType;

            if (consolid == Res.String(22062))
            {
                A4 = 0;
                A3 = 0;
                A2 = 18.86;
                A1 = -53.35;
                A0 = 50;
            }
            else if (consolid == Res.String(22068))
            {
                A4 = 0;
                A3 = 0;
                A2 = 12.63;
                A1 = -42.72;
                A0 = 40;
            }
            else if (consolid == Res.String(22074))
            {
                A4 = 0;
                A3 = -68;
                A2 = 127;
                A1 = -90;
                A0 = 30;
            }
            else if (consolid == Res.String(22080))
            {
                A4 = 0;
                A3 = 0;
                A2 = 14.92;
                A1 = -56.18;
                A0 = 60;
            }

            // An unmatched type returns 0. Worked example for the third branch at IL = 0.5: -8.5 +
            // 31.75 - 45 + 30 = 8.25, times 1000 gives 8250.
            return 1000 * (A4 * IL * IL * IL * IL + A3 * IL * IL * IL + A2 * IL * IL + A1 * IL + A0);
        }

        /// <summary>
        /// 根据一个预创建的密实类型进行新建密实类型对应的状态类型的操作
        /// </summary>
        public static int GetCohesiveCampSoilID(ObjectQuery<SoilState> soilStateCollection, double IDL, bool isInputIL)
        {
            // IDL holds either an IL or an ID value, depending on isInputIL.
            double IL = IDL;
            int camp_SoilID = 0;

            if (soilStateCollection != null)
            {
                //建立状态类型信息
                if (isInputIL)
                {
                    // Both bounds are inclusive, and records with ILMin equal to ILMax are
                    // skipped.
                    var query = from s in soilStateCollection
                                where IL >= s.ILMin &&
                                IL <= s.ILMax && s.ILMin != s.ILMax
                                select s;

                    if (query.Count() > 0)
                    {
                        // If ranges overlap, the first record in the query's order wins.
                        camp_SoilID = (int)query.First().StateID;
                    }

                }
                else
                {
                    // The same inclusive match is used, but on the ID range.
                    var query = from s in soilStateCollection
                                where IL >= s.IDMin &&
                                IL <= s.IDMax && s.IDMin != s.IDMax
                                select s;

                    if (query.Count() > 0)
                    {
                        camp_SoilID = (int)query.First().StateID;
                    }
                }
            }

            // The result is 0 when the collection is null or no range contains the value.
            return camp_SoilID;
        }
    }
}
