/*
 * Builds a cohesive-soil GeoSoilEntity from database rows and derived values, and exposes small
 * untyped wrappers around the same reads, calculations and field writes. Get loads the soil row
 * and the user row for one soil ID, then takes the liquidity index from the user row and uses it
 * to pick a soil state. It then looks up the state-specific characteristics row and the property
 * row for the user's type, and fills the entity from these rows and
 * NormCohesiveCalc/NormCommonCalc results. The internal wrappers take object arguments and cast
 * them to the concrete row or entity type, so each step of Get can also be run separately.
 */
using System;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// 从数据库中获取土层/水层信息
    /// </summary>
    public static class NormCohesiveStore
    {
        /// <summary>
        /// 黏性土
        /// </summary>
        /// <param name="geoDBEntities"></param>
        /// <param name="soilID"></param>
        /// <returns></returns>
        public static GeoSoilEntity Get(GeoDBEntities geoDBEntities,int soilID)
        {
            GeoSoilEntity e = null;

            // An ID of zero returns null before any database lookup.
            if (soilID == 0)
                return null;

            // Both the standard soil row and the user's row are needed, and a missing one makes
            // Get return null.
            CohesiveSoil n = NormRowStore.GetCohesiveSoilRow(soilID, geoDBEntities);
            UserCohesiveSoil UserCohesiveSoilRow = NormRowStore.GetUserCohesiveSoilRow(soilID, geoDBEntities);
            double IL;
            SoilState soilState;
            CharactCohesive charactCohesive;
            CohesiveProperty prorperty;

            if (n == null || UserCohesiveSoilRow == null)
                return null;

            // 液性指数
            IL = (double)UserCohesiveSoilRow.IL;

            // 状态
            soilState = NormCommonCalc.GetSoilState(geoDBEntities.SoilState,IL,true);

            // Without a matching state there is no state ID to look up characteristics with, so
            // the method stops here.
            if (soilState == null)
                return null;

            // 特性
            charactCohesive = NormRowStore.GetCharactCohesiveRow(soilID,(int)soilState.StateID,geoDBEntities);
            // The property row is keyed by the user row's TypeID, not by soilID, so two user soils
            // can share one set of properties.
            prorperty = NormRowStore.GetCohesivePropertyRow((int)UserCohesiveSoilRow.TypeID, geoDBEntities);

            if (charactCohesive == null || prorperty == null)
                return null;

            // 普通属性
            e = new GeoSoilEntity();

            e.G_ID = soilID;
            // The user row is known to be non-null here, so the name always comes from it.
            if (UserCohesiveSoilRow != null)
            {
                e.G_Name = UserCohesiveSoilRow.Name;
            }
            else
            {
                e.G_Name = string.Empty;
            }
            e.G_IDIL = IL;
            e.G_GammaS = (double)n.SoilSolidDensity;
            e.G_GammaD = (double)charactCohesive.WetDensity;
            e.G_Symbol = n.SoilSymbol;
            e.G_Type = n.Type;
            e.G_CompSoil = soilState.SoilState1;
            // White (255, 255, 255) is used unless all three colour channels are set, so one
            // missing channel discards the other two.
            if (UserCohesiveSoilRow.ColourR != null && UserCohesiveSoilRow.ColourG != null && UserCohesiveSoilRow.ColourB != null)
                e.G_Color = NormCommonCalc.GetUserColor((byte)UserCohesiveSoilRow.ColourR, (byte)UserCohesiveSoilRow.ColourG, (byte)UserCohesiveSoilRow.ColourB);
            else
                e.G_Color = NormCommonCalc.GetUserColor((byte)255, (byte)255, (byte)255);
            e.G_NaturalMoisture = (double)charactCohesive.Moisture;
            e.G_Consolid = UserCohesiveSoilRow.ConsolidationType;
            e.G_Eo = NormCohesiveCalc.GetCohesiveE0(prorperty.ConsolidationType, IL);
            double beta = (double)prorperty.ConsolidationIndex;
            e.G_Beta = beta;
            e.G_E = NormCommonCalc.GetE(e.G_Eo, beta);
            // M0 is built from E0 and Poisson's ratio, and then scaled by beta into M the same way
            // E is built from E0.
            double M0 = NormCommonCalc.GetM0(e.G_Eo, (double)prorperty.Poisson);
            e.G_Mo = M0;
            e.G_M = NormCommonCalc.GetM(M0,beta);
            e.G_Ni = (double)prorperty.Poisson;
            e.G_FiU = NormCohesiveCalc.GetCohesiveFIU(prorperty, IL);
            // FiU is converted from radians to degrees with Sn fixed at 1, for example 0.5236 rad
            // becomes about 30 degrees.
            e.G_Mi = NormCommonCalc.GetMiFrictionCoef(1, e.G_FiU * 180 / Math.PI);//摩擦角系数
            e.G_Cu = NormCohesiveCalc.GetCohesiveC(prorperty, IL);
            // One calculation serves both capacities: the flag true gives side resistance (qsa),
            // false gives end resistance (qpa), both from the soil row and IL.
            e.G_CapacityT = NormCohesiveCalc.GetCohesiveCapacityTQ(n, IL, true);//计算极限侧阻力
            e.G_CapacityQ = NormCohesiveCalc.GetCohesiveCapacityTQ(n, IL, false);//计算极限端阻力
            e.G_Zc = (double)UserCohesiveSoilRow.CriticalDepth;
            // The moisture and calculation-method values are keys made by prefixing state IDs, for
            // example state 2 gives "MoistureType_2" and "CalcMet_2".
            e.G_MoistureType = "MoistureType_" + charactCohesive.StateID;
            e.G_CalcMet = "CalcMet_" + soilState.StateID.ToString();
            e.G_IsCohesive = true;
            // Active is a nullable column cast straight to bool.
            e.G_IsVisible = (bool)UserCohesiveSoilRow.Active;
            e.G_Group = string.Empty;
            return e;
        }

        /// <summary>
        /// These row getters forward to NormRowStore after casting the untyped context to
        /// GeoDBEntities, and a context of another type throws InvalidCastException.
        /// </summary>
        internal static object GetCohesiveSoilRow(int cohesiveSoil_soilID, object e)
        {
            return NormRowStore.GetCohesiveSoilRow(cohesiveSoil_soilID, (GeoDBEntities)e);
        }

        internal static object GetUserCohesiveSoilRow(int cohesiveSoil_soilID, object e)
        {
            return NormRowStore.GetUserCohesiveSoilRow(cohesiveSoil_soilID, (GeoDBEntities)e);
        }

        internal static object GetCohesivePropertyRow(int userCohesiveSoil_TypeID, object e)
        {
            return NormRowStore.GetCohesivePropertyRow(userCohesiveSoil_TypeID, (GeoDBEntities)e);
        }

        /// <summary>
        /// Each setter writes one field of an entity passed as object and repeats one assignment
        /// from Get, so callers can build the entity field by field.
        /// </summary>
        internal static void SetIDIL(object e, double value)
        {
            ((GeoSoilEntity)e).G_IDIL = value;
        }

        /// <summary>
        /// Reads the consolidation type from a UserCohesiveSoil row, the same value Get copies into
        /// G_Consolid.
        /// </summary>
        internal static object GetUserConsolidationType(object e)
        {
            return ((UserCohesiveSoil)e).ConsolidationType;
        }

        internal static void SetConsolid(object e, object n)
        {
            ((GeoSoilEntity)e).G_Consolid = (string)n;
        }

        internal static void SetIsVisible(object e, bool value)
        {
            ((GeoSoilEntity)e).G_IsVisible = value;
        }

        internal static void SetZc(object e, double value)
        {
            ((GeoSoilEntity)e).G_Zc = value;
        }

        /// <summary>
        /// Type and SoilSymbol are read from the standard CohesiveSoil row, not from the user row.
        /// </summary>
        internal static object GetSoilType(object e)
        {
            return ((CohesiveSoil)e).Type;
        }

        internal static void SetType(object e, object n)
        {
            ((GeoSoilEntity)e).G_Type = (string)n;
        }

        internal static object GetSoilSymbol(object e)
        {
            return ((CohesiveSoil)e).SoilSymbol;
        }

        internal static void SetSymbol(object e, object n)
        {
            ((GeoSoilEntity)e).G_Symbol = (string)n;
        }

        /// <summary>
        /// isGetT等于true，提取黏性土的极限侧阻力（qsa）
        /// isGetT等于false,提取黏性土的极限端阻力（qpa）
        /// </summary>
        /// <param name="e"></param>
        /// <param name="IL"></param>
        /// <param name="isGetT"></param>
        /// <returns></returns>
        internal static double GetCapacityTQ(object e , double IL, bool isGetT)
        {
            // The object must be a CohesiveSoil row, and IL and the flag are passed on unchanged.
            return NormCohesiveCalc.GetCohesiveCapacityTQ((CohesiveSoil)e, IL, isGetT);
        }

        internal static void SetCapacityQ(object e, double value)
        {
            ((GeoSoilEntity)e).G_CapacityQ = value;
        }

        internal static void SetCapacityT(object e, double value)
        {
            ((GeoSoilEntity)e).G_CapacityT = value;
        }

        internal static void SetGammaS(object e, double value)
        {
            ((GeoSoilEntity)e).G_GammaS = value;
        }

        /// <summary>
        /// Returns an int colour, which widens implicitly when passed to SetColor's long parameter.
        /// </summary>
        internal static int GetUserColor(byte colourR, byte colourG, byte colourB)
        {
            return NormCommonCalc.GetUserColor(colourR, colourG, colourB);
        }

        internal static void SetColor(object e, long value)
        {
            ((GeoSoilEntity)e).G_Color = value;
        }

        internal static void SetNaturalMoisture(object e, double value)
        {
            ((GeoSoilEntity)e).G_NaturalMoisture = value;
        }

        internal static void SetGammaD(object e, double value)
        {
            ((GeoSoilEntity)e).G_GammaD = value;
        }

        internal static void SetCompSoil(object e, object n)
        {
            ((GeoSoilEntity)e).G_CompSoil = (string)n;
        }

        /// <summary>
        /// This reads the property row's consolidation type, which feeds GetCohesiveE0, not the
        /// user row's type stored in G_Consolid.
        /// </summary>
        internal static object GetConsolidationType(object e)
        {
            return ((CohesiveProperty)e).ConsolidationType;
        }

        internal static double GetCohesiveE0(object e, double IL)
        {
            // The object must be a string consolidation type, as returned by GetConsolidationType.
            return NormCohesiveCalc.GetCohesiveE0((string)e, IL);
        }

        internal static void SetEo(object e, double value)
        {
            ((GeoSoilEntity)e).G_Eo = value;
        }

        internal static void SetBeta(object e, double value)
        {
            ((GeoSoilEntity)e).G_Beta = value;
        }

        internal static double GetE(double E0, double beta)
        {
            // Same E formula Get uses, taking E0 and beta as plain numbers.
            return NormCommonCalc.GetE(E0, beta);
        }

        internal static void SetE(object e, double value)
        {
            ((GeoSoilEntity)e).G_E = value;
        }

        internal static double GetM(double M0, double beta)
        {
            // Takes M0, which Get derives from E0 and Poisson's ratio through
            // NormCommonCalc.GetM0.
            return NormCommonCalc.GetM(M0, beta);
        }

        internal static void SetM(object e, double value)
        {
            ((GeoSoilEntity)e).G_M = value;
        }

        internal static void SetNi(object e, double value)
        {
            ((GeoSoilEntity)e).G_Ni = value;
        }

        internal static double GetCohesiveFIU(object e, double IL)
        {
            // FiU from this call is in radians, so convert it to degrees before passing it to
            // GetMiFrictionCoef.
            return NormCohesiveCalc.GetCohesiveFIU((CohesiveProperty)e, IL);
        }

        internal static double GetFiU(object e)
        {
            // Reads the stored friction angle back, letting a caller compute Mi after SetFiU-style
            // steps without keeping the value separately.
            return ((GeoSoilEntity)e).G_FiU;
        }

        internal static double GetMiFrictionCoef(double Sn, double FIU_inDegree)
        {
            // The angle argument is in degrees, and Get passes Sn as 1.
            return NormCommonCalc.GetMiFrictionCoef(Sn, FIU_inDegree);
        }

        internal static void SetMi(object e, double value)
        {
            ((GeoSoilEntity)e).G_Mi = value;
        }

        internal static double GetCohesiveC(object e, double IL)
        {
            // The undrained cohesion comes from the property row and IL, the same inputs as the
            // friction angle.
            return NormCohesiveCalc.GetCohesiveC((CohesiveProperty)e, IL);
        }

        internal static void SetCu(object e, double value)
        {
            ((GeoSoilEntity)e).G_Cu = value;
        }

        internal static void SetMoistureType(object e, object n)
        {
            ((GeoSoilEntity)e).G_MoistureType = (string)n;
        }

        internal static void SetCalcMet(object e, object n)
        {
            ((GeoSoilEntity)e).G_CalcMet = (string)n;
        }

        internal static void SetIsCohesive(object e, bool value)
        {
            ((GeoSoilEntity)e).G_IsCohesive = value;
        }

        /// <summary>
        /// Constant predicates that return fixed results and take no input.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }
    }
}
