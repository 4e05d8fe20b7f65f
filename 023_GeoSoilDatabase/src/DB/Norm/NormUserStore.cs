/*
 * Builds a GeoSoilEntity for a user-defined soil. It picks one of three user soil tables from the
 * culture enum and copies the row's values into the entity. It then resolves the soil state and
 * the moisture type through NormRowStore lookups. Null is returned when the id is 0, when the
 * culture matches no table, or when no row has that id.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace GeoSoilDatabase.DB.Norm
{
    /// <summary> Класс для создания объектов пользовательских грунтов в виде GeoSoilEntity </summary>
    public static class NormUserStore
    {
        /// <summary> Метод создания GeoSoilEntity из базы данных, для грунтов пользователя </summary>
        /// <param name="geoDBEntities">Объект, транслирующий данные в свойства</param>
        /// <param name="userSoilID">Код грунта в таблице UserSoil</param>
        /// <param name="cultureDBName">Указывает, какая БД была определена</param>
        /// <returns>Возвращается готовый к выдаче объект GeoSoilEntity</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilEntity Get(GeoDBEntities geoDBEntities, int userSoilID, LocalizationNameEnum cultureDBName)
        {
            // Id 0 returns null at once, without querying any table.
            if (userSoilID == 0)
            {
                return null;
            }
            IUserSoil userSoil = null;
            // PL_048 reads UserSoil, FR_033 reads UserSoil033, and RU_007, US_001 and GB_044 share
            // UserSoil044; any other culture leaves userSoil null, so the method returns null.
            if (cultureDBName == LocalizationNameEnum.PL_048)
            {
                IQueryable<UserSoil> rows = geoDBEntities.UserSoil.Where((UserSoil x) => x.UserSoilID == userSoilID);
                // Checking Count first lets a missing id leave userSoil null instead of making
                // First throw; if several rows match, the first one is used.
                if (rows.Count() > 0)
                {
                    userSoil = rows.First();
                }
            }
            else if (cultureDBName == LocalizationNameEnum.FR_033)
            {
                IQueryable<UserSoil033> rows = geoDBEntities.UserSoil033.Where((UserSoil033 x) => x.UserSoilID == userSoilID);
                if (rows.Count() > 0)
                {
                    userSoil = rows.First();
                }
            }
            else if (cultureDBName == LocalizationNameEnum.RU_007 || cultureDBName == LocalizationNameEnum.US_001 || cultureDBName == LocalizationNameEnum.GB_044)
            {
                IQueryable<UserSoil044> rows = geoDBEntities.UserSoil044.Where((UserSoil044 x) => x.UserSoilID == userSoilID);
                if (rows.Count() > 0)
                {
                    userSoil = rows.First();
                }
            }
            if (userSoil == null)
            {
                return null;
            }

            GeoSoilEntity geoSoilEntity = new GeoSoilEntity();
            geoSoilEntity.G_MoistureType = "";
            geoSoilEntity.G_Consolid = "";
            // Every column below is read through .Value, so the row must have these fields filled
            // in.
            geoSoilEntity.G_GammaS = userSoil.SoilSolidDensity.Value;
            geoSoilEntity.G_GammaD = userSoil.WetDensity.Value;
            geoSoilEntity.G_NaturalMoisture = userSoil.Moisture.Value;
            geoSoilEntity.G_Ni = userSoil.Poisson.Value;
            geoSoilEntity.G_M = userSoil.ConsolidometerModulus.Value;
            geoSoilEntity.G_Mo = userSoil.InitialConsolidometerModulus.Value;
            geoSoilEntity.G_Beta = userSoil.ConsolidationIndex.Value;
            geoSoilEntity.G_E = userSoil.Young.Value;
            geoSoilEntity.G_Eo = userSoil.InitialYoung.Value;
            geoSoilEntity.G_FiU = userSoil.ShearAngle.Value;
            // G_Mi is derived from the shear angle just copied into G_FiU, which is why this
            // assignment comes after it.
            geoSoilEntity.G_Mi = NormCommonCalc.GetMiFrictionCoef(1.0, geoSoilEntity.G_FiU);
            // The single Cohesion column fills both G_Cu and G_C.
            geoSoilEntity.G_Cu = userSoil.Cohesion.Value;
            geoSoilEntity.G_C = userSoil.Cohesion.Value;
            geoSoilEntity.G_Type = userSoil.Type;
            geoSoilEntity.G_Name = userSoil.Name;
            geoSoilEntity.G_Symbol = userSoil.SoilSymbol;
            geoSoilEntity.G_IsCohesive = userSoil.CohesiveSoil.Value;

            int stateID = 0;
            // SoilState is stored as text; when it is not an integer, or no SoilState row exists
            // for it, G_CompSoil is left unset.
            if (int.TryParse(userSoil.SoilState, out stateID))
            {
                SoilState soilState = NormRowStore.GetSoilStateRow(stateID, geoDBEntities);
                if (soilState != null)
                {
                    geoSoilEntity.G_CompSoil = soilState.SoilState1;
                }
            }

            // Cohesive soils take the consolidation type and leave the moisture type empty;
            // non-cohesive soils do the reverse.
            if (geoSoilEntity.G_IsCohesive)
            {
                geoSoilEntity.G_MoistureType = "";
                geoSoilEntity.G_Consolid = userSoil.ConsolidationType;
                if (geoSoilEntity.G_Consolid == string.Empty)
                {
                    geoSoilEntity.G_Consolid = "";
                }
            }
            else
            {
                int moistureID = 0;
                // The same SoilState number is reused here as the MoistureType id; when it does
                // not parse, both strings stay empty as set at the top.
                if (int.TryParse(userSoil.SoilState, out moistureID))
                {
                    MoistureType moistureType = NormRowStore.GetMoistureTypeRow(moistureID, geoDBEntities);
                    geoSoilEntity.G_MoistureType = moistureType.MoistureType1;
                    geoSoilEntity.G_Consolid = "";
                }
            }

            geoSoilEntity.G_IDIL = userSoil.IL_S_ID.Value;
            geoSoilEntity.G_IsVisible = userSoil.Active.Value;
            // Each colour channel is cast to byte before being passed to GetUserColor.
            geoSoilEntity.G_Color = NormCommonCalc.GetUserColor((byte)userSoil.ColourR.Value, (byte)userSoil.ColourG.Value, (byte)userSoil.ColourB.Value);

            string calcMethod = userSoil.GeoMethodType;
            // A null method type becomes an empty string, so G_CalcMet is never null.
            if (calcMethod == null || calcMethod == string.Empty)
            {
                calcMethod = "";
            }
            geoSoilEntity.G_CalcMet = calcMethod;
            geoSoilEntity.G_CapacityQ = userSoil.PileEndCapacity.Value;
            geoSoilEntity.G_CapacityT = userSoil.PileSurfCapacity.Value;
            // User soils carry no group, so G_Group is always empty.
            geoSoilEntity.G_Group = string.Empty;
            geoSoilEntity.G_Zc = userSoil.CriticalDepth.Value;
            return geoSoilEntity;
        }
    }
}
