/*
 * Recomputes derived soil parameters on a GeoSoilEntity when one of its inputs changes. It looks
 * up norm rows through NormRowStore and feeds them into the NormCohesiveCalc, NormNonCohesiveCalc
 * and NormCommonCalc formulas. Each method opens its own GeoDBEntities context from the shared
 * static EntityConnectionString, and while that string is empty the Modified methods return false
 * or null without touching anything. ModifiedIDIL dispatches to ModifiedIL, which in turn calls
 * ModifiedConsolid, or to ModifiedID, which calls ModifiedMoistureType. ModifiedName and its two
 * helpers build a new entity from a soil name instead of editing one.
 */
using System;
using GeoSoilDatabase.DB.Norm;

namespace GeoSoilDatabase.DB.Norm
{
    public static class NormParameter
    {
        /// <summary>
        /// Every method uses this to open its GeoDBEntities context, and the empty default disables
        /// the Modified methods until a caller assigns it.
        /// </summary>
        public static string EntityConnectionString = string.Empty;

        /// <summary>
        /// ModifiedNormName uses this culture for its last user soil lookup; the cultureDBName
        /// argument of ModifiedName does not change it.
        /// </summary>
        public static LocalizationNameEnum CultureDBName = LocalizationNameEnum.GB_044;

        /// <summary>
        /// Sets a new consolidation value and rederives stiffness and strength from the stored
        /// G_IDIL: E0 from the consolidation and IDIL, E and M0 from E0, M from M0, then FiU, the
        /// friction coefficient and C. It returns false with the entity untouched when the
        /// connection is unset, when g_Consolid matches none of the four accepted entries, or when
        /// no CohesiveProperty row exists for it.
        /// </summary>
        public static bool ModifiedConsolid(ref GeoSoilEntity geoSoilEntity, string g_Consolid, double Sb)
        {
            bool result = false;
            if (String.Empty == EntityConnectionString)
            {
                return result;
            }
            if (EnumFactory.IsMessage(g_Consolid, 21810)
                || EnumFactory.IsMessage(g_Consolid, 21816)
                || EnumFactory.IsMessage(g_Consolid, 21822)
                || EnumFactory.IsMessage(g_Consolid, 21828))
            {
                using (GeoDBEntities geoDBEntities = new GeoDBEntities(EntityConnectionString))
                {
                    CohesiveProperty cohesiveProperty = NormRowStore.GetCohesivePropertyRow(g_Consolid, geoDBEntities);
                    if (cohesiveProperty == null)
                    {
                        return result;
                    }
                    // The liquidity index already stored on the entity drives E0, FiU and C, so
                    // ModifiedIL stores the new value in G_IDIL before calling this.
                    double idil = geoSoilEntity.G_IDIL;
                    double beta = (double)cohesiveProperty.ConsolidationIndex;
                    double poisson = (double)cohesiveProperty.Poisson;
                    double imageE0 = NormCohesiveCalc.GetCohesiveE0(g_Consolid, idil);
                    // E and M0 both derive from imageE0, and M derives from M0, so each step needs
                    // the value computed just before it.
                    double cohesiveE = NormCommonCalc.GetE(imageE0, beta);
                    double m0 = NormCommonCalc.GetM0(imageE0, poisson);
                    double imageM = NormCommonCalc.GetM(m0, beta);
                    double cohesiveFIU = NormCohesiveCalc.GetCohesiveFIU(cohesiveProperty, idil);
                    // FiU stays in radians on the entity but is converted to degrees for the
                    // friction coefficient; for example, 0.5236 rad times 180 over pi gives 30
                    // degrees.
                    double muFrictionCoef = NormCommonCalc.GetMiFrictionCoef(Sb, cohesiveFIU * 180 / Math.PI);
                    double cohesiveC = NormCohesiveCalc.GetCohesiveC(cohesiveProperty, idil);
                    geoSoilEntity.G_Consolid = g_Consolid;
                    geoSoilEntity.G_Beta = beta;
                    geoSoilEntity.G_Ni = poisson;
                    geoSoilEntity.G_Eo = imageE0;
                    geoSoilEntity.G_E = cohesiveE;
                    geoSoilEntity.G_Mo = m0;
                    geoSoilEntity.G_M = imageM;
                    geoSoilEntity.G_FiU = cohesiveFIU;
                    geoSoilEntity.G_Mi = muFrictionCoef;
                    // The same cohesion value fills both G_Cu and G_C.
                    geoSoilEntity.G_Cu = cohesiveC;
                    geoSoilEntity.G_C = cohesiveC;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up wet density and natural moisture for a non-cohesive soil. The three keys are
        /// G_Group, the soil state derived from the current G_IDIL, and the moisture type row. It
        /// returns false without changes when the connection is unset, when the moisture type
        /// matches none of the three accepted entries, when either row is missing or when G_Group
        /// is empty.
        /// </summary>
        public static bool ModifiedMoistureType(ref GeoSoilEntity geoSoilEntity, string g_MoistureType)
        {
            bool result = false;
            if (String.Empty == EntityConnectionString)
            {
                return result;
            }
            if (EnumFactory.IsMessage(g_MoistureType, 21834)
                || EnumFactory.IsMessage(g_MoistureType, 21864)
                || EnumFactory.IsMessage(g_MoistureType, 21884))
            {
                using (GeoDBEntities geoDBEntities = new GeoDBEntities(EntityConnectionString))
                {
                    MoistureType moistureType = NormRowStore.GetMoistureTypeRow(g_MoistureType, geoDBEntities);
                    // The state comes from the current G_IDIL, so callers must store the new index
                    // first, as ModifiedID does; the third argument is false here and true in
                    // ModifiedIL.
                    SoilState soilState = NormCommonCalc.GetSoilState(geoDBEntities.SoilState, geoSoilEntity.G_IDIL, false);
                    if (soilState == null || moistureType == null || geoSoilEntity.G_Group == String.Empty)
                    {
                        return result;
                    }
                    // G_MoistureType is written only after all keys resolve, together with the two
                    // looked-up values.
                    CharactNonCohesive charactNonCohesive = NormRowStore.GetCharactNonCohesiveRow(geoSoilEntity.G_Group, (int)soilState.StateID, (int)moistureType.MoistureID, geoDBEntities);
                    geoSoilEntity.G_MoistureType = g_MoistureType;
                    geoSoilEntity.G_GammaD = charactNonCohesive.WetDensity.Value;
                    geoSoilEntity.G_NaturalMoisture = charactNonCohesive.Moisture.Value;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null for a null or empty name or an unset connection. Only PL_048 goes through
        /// the full search in ModifiedNormName; every other culture searches user soils of that
        /// culture alone.
        /// </summary>
        public static GeoSoilEntity ModifiedName(string g_Name, LocalizationNameEnum cultureDBName)
        {
            if (EntityConnectionString == String.Empty)
            {
                return null;
            }
            if (g_Name != null && g_Name != String.Empty)
            {
                // ModifiedNormName takes no culture, so its user soil fallback uses the static
                // CultureDBName.
                if (cultureDBName == LocalizationNameEnum.PL_048)
                {
                    return ModifiedNormName(g_Name);
                }
                else
                {
                    return ModifiedUserSoilName(g_Name, cultureDBName);
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the name in a fixed order and returns the first match: special soils, then user
        /// cohesive soils, then user non-cohesive soils, then user soils in CultureDBName. A name
        /// present in two tables resolves to the earlier one, and the result is null when nothing
        /// matches.
        /// </summary>
        public static GeoSoilEntity ModifiedNormName(string g_Name)
        {
            if (g_Name == null || g_Name == String.Empty)
            {
                return null;
            }
            if (EntityConnectionString == String.Empty)
            {
                return null;
            }
            using (GeoDBEntities geoDBEntities = new GeoDBEntities(EntityConnectionString))
            {
                SpecialSoil specialSoil = NormRowStore.GetSpecialSoilRow(g_Name, geoDBEntities);
                UserNonCohesiveSoil userNonCohesiveSoil;
                UserCohesiveSoil userCohesiveSoil;
                IUserSoil userSoilRow;
                if (specialSoil != null)
                {
                    return NormSpecialStore.Get(geoDBEntities, (int)specialSoil.SoilID);
                }
                else if ((userCohesiveSoil = NormRowStore.GetUserCohesiveSoilRow(g_Name, geoDBEntities)) != null)
                {
                    return NormCohesiveStore.Get(geoDBEntities, (int)userCohesiveSoil.CohSoilID.Value);
                }
                else if ((userNonCohesiveSoil = NormRowStore.GetUserNonCohesiveSoilRow(g_Name, geoDBEntities)) != null)
                {
                    return NormNonCohesiveStore.Get(geoDBEntities, (int)userNonCohesiveSoil.NonCohSoilID.Value);
                }
                else if ((userSoilRow = NormRowStore.GetUserSoilRow(g_Name, geoDBEntities, CultureDBName)) != null)
                {
                    return NormUserStore.Get(geoDBEntities, (int)userSoilRow.UserSoilID, CultureDBName);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Searches only among user soils of the given culture and builds the entity from
        /// UserSoilID. It returns null for a missing name, a missing row or an unset connection.
        /// </summary>
        public static GeoSoilEntity ModifiedUserSoilName(string g_Name, LocalizationNameEnum cultureDBName)
        {
            if (g_Name == null || g_Name == String.Empty || EntityConnectionString == String.Empty)
            {
                return null;
            }
            using (GeoDBEntities geoDBEntities = new GeoDBEntities(EntityConnectionString))
            {
                IUserSoil userSoilRow = NormRowStore.GetUserSoilRow(g_Name, geoDBEntities, cultureDBName);
                if (userSoilRow != null)
                {
                    return NormUserStore.Get(geoDBEntities, (int)userSoilRow.UserSoilID, cultureDBName);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Applies a new liquidity index to a cohesive soil. It looks up the soil row by G_Symbol
        /// and the state for IL, writes density, natural moisture and IL, then reruns
        /// ModifiedConsolid with the current G_Consolid. It returns false when the connection, soil
        /// row or state is missing, or when ModifiedConsolid fails.
        /// </summary>
        public static bool ModifiedIL(ref GeoSoilEntity geoSoilEntity, double IL)
        {
            bool result = false;
            if (String.Empty == EntityConnectionString)
            {
                return result;
            }
            using (GeoDBEntities geoDBEntities = new GeoDBEntities(EntityConnectionString))
            {
                string g_Symbol = geoSoilEntity.G_Symbol;
                CohesiveSoil cohesiveSoil = NormRowStore.GetCohesiveSoilRow(g_Symbol, geoDBEntities);
                if (cohesiveSoil == null)
                {
                    return result;
                }
                // When no state matches IL, nothing is written.
                SoilState soilState = NormCommonCalc.GetSoilState(geoDBEntities.SoilState, IL, true);
                if (soilState == null)
                {
                    return result;
                }
                CharactCohesive charactCohesive = NormRowStore.GetCharactCohesiveRow((int)cohesiveSoil.SoilID, (int)soilState.StateID, geoDBEntities);
                double gammaD = (double)charactCohesive.WetDensity.Value;
                double naturalMoisture = charactCohesive.Moisture.Value;
                geoSoilEntity.G_GammaD = gammaD;
                geoSoilEntity.G_NaturalMoisture = naturalMoisture;
                // This must be written before ModifiedConsolid runs, because that method reads its
                // E0, FiU and C inputs from G_IDIL.
                geoSoilEntity.G_IDIL = IL;
                string imageConsolid = geoSoilEntity.G_Consolid;
                // This path fixes Sb at 1.1, while ModifiedID uses 1.
                double sb = 1.1;
                result = ModifiedConsolid(ref geoSoilEntity, imageConsolid, sb);
                // When ModifiedConsolid fails, density, moisture and G_IDIL keep their new values,
                // but the capacities keep their old ones.
                if (result)
                {
                    geoSoilEntity.G_CapacityQ = NormCohesiveCalc.GetCohesiveCapacityTQ(cohesiveSoil, IL, false);
                    geoSoilEntity.G_CapacityT = NormCohesiveCalc.GetCohesiveCapacityTQ(cohesiveSoil, IL, true);
                }
            }
            return result;
        }

        /// <summary>
        /// Applies a new density index to a non-cohesive soil. It stores the index and refreshes
        /// density and moisture through ModifiedMoistureType. It then recomputes E0, E, M0, M, FiU
        /// and the friction coefficient from the NonCohesiveProperty row of G_Group, and finally
        /// the capacities from the G_Symbol row.
        /// </summary>
        public static bool ModifiedID(ref GeoSoilEntity geoSoilEntity, double ID)
        {
            bool result = false;
            if (String.Empty == EntityConnectionString)
            {
                return result;
            }
            using (GeoDBEntities geoDBEntities = new GeoDBEntities(EntityConnectionString))
            {
                // This is stored first so that ModifiedMoistureType picks the soil state from the
                // new index.
                geoSoilEntity.G_IDIL = ID;
                // The result of this call is ignored: when it fails, density and moisture keep
                // their previous values and the calculation still goes on.
                ModifiedMoistureType(ref geoSoilEntity, geoSoilEntity.G_MoistureType);
                string g_Group = geoSoilEntity.G_Group;
                NonCohesiveProperty nonCohesiveProperty = NormRowStore.GetNonCohesivePropertyRow(g_Group, geoDBEntities);
                if (nonCohesiveProperty == null)
                {
                    return result;
                }
                double beta = (double)nonCohesiveProperty.ConsolidationIndex;
                double poisson = (double)nonCohesiveProperty.Poisson;
                double e0 = NormNonCohesiveCalc.GetNonCohesiveE0(nonCohesiveProperty, ID);
                double e = NormCommonCalc.GetE(e0, beta);
                double m0 = NormCommonCalc.GetM0(e0, poisson);
                double m2 = NormCommonCalc.GetM(m0, beta);
                double fiU = NormNonCohesiveCalc.GetNonCohesiveFIU(nonCohesiveProperty, ID);
                // The same radians-to-degrees conversion as in ModifiedConsolid is used here, with
                // Sb fixed at 1.
                double mi = NormCommonCalc.GetMiFrictionCoef(1d, fiU * 180 / Math.PI);
                geoSoilEntity.G_Beta = beta;
                geoSoilEntity.G_Ni = poisson;
                geoSoilEntity.G_Eo = e0;
                geoSoilEntity.G_E = e;
                geoSoilEntity.G_Mo = m0;
                geoSoilEntity.G_M = m2;
                geoSoilEntity.G_FiU = fiU;
                geoSoilEntity.G_Mi = mi;
                // Cohesion is set to zero here, and G_Cu is left as it was.
                geoSoilEntity.G_C = 0d;
                // All the values above are already written when this row is missing, so a false
                // result can still leave the stiffness and strength values updated.
                NonCohesiveSoil nonCohesiveSoil = NormRowStore.GetNonCohesiveSoilRow(geoSoilEntity.G_Symbol, geoDBEntities);
                if (nonCohesiveSoil == null)
                {
                    return result;
                }
                geoSoilEntity.G_CapacityQ = NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(nonCohesiveSoil, ID, false);
                geoSoilEntity.G_CapacityT = NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(nonCohesiveSoil, ID, true);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Routes one IDIL value by soil kind. A consolidation matching one of four entries goes to
        /// ModifiedIL; otherwise a moisture type matching one of three entries goes to ModifiedID.
        /// The consolidation check runs first, so it wins when both match.
        /// </summary>
        public static bool ModifiedIDIL(ref GeoSoilEntity geoSoilEntity, double IDIL)
        {
            bool result = false;
            string imageConsolid;
            string g_MoistureType;

            imageConsolid = geoSoilEntity.G_Consolid;
            // ModifiedConsolid tests its own set of four entries, and ModifiedIL returns true only
            // when the value also passes that check.
            if (EnumFactory.IsMessage(imageConsolid, 21898)
                || EnumFactory.IsMessage(imageConsolid, 21904)
                || EnumFactory.IsMessage(imageConsolid, 21910)
                || EnumFactory.IsMessage(imageConsolid, 21916))
            {
                // ModifiedIL stores IDIL in G_IDIL.
                return ModifiedIL(ref geoSoilEntity, IDIL);
            }

            g_MoistureType = geoSoilEntity.G_MoistureType;
            if (EnumFactory.IsMessage(g_MoistureType, 21922)
                || EnumFactory.IsMessage(g_MoistureType, 21952)
                || EnumFactory.IsMessage(g_MoistureType, 21972))
            {
                return ModifiedID(ref geoSoilEntity, IDIL);
            }

            // When neither check matches, the value is still stored, but nothing is recomputed and
            // the result is false.
            geoSoilEntity.G_IDIL = IDIL;
            return result;
        }

        /// <summary>
        /// Chooses the cohesive or non-cohesive table by isCohesive and passes false to the
        /// capacity calculation, as ModifiedIL and ModifiedID do for G_CapacityQ. The result is 0
        /// when no row matches the symbol.
        /// </summary>
        public static double GetCapacityQ(string soilSymbol, bool isCohesive, double IDIL)
        {
            double result = 0d;
            using (GeoDBEntities geoDBEntities = new GeoDBEntities(EntityConnectionString))
            {
                if (isCohesive)
                {
                    CohesiveSoil cohesiveSoil = NormRowStore.GetCohesiveSoilRow(soilSymbol, geoDBEntities);
                    if (cohesiveSoil != null)
                    {
                        result = NormCohesiveCalc.GetCohesiveCapacityTQ(cohesiveSoil, IDIL, false);
                    }
                }
                else
                {
                    NonCohesiveSoil nonCohesiveSoil = NormRowStore.GetNonCohesiveSoilRow(soilSymbol, geoDBEntities);
                    if (nonCohesiveSoil != null)
                    {
                        result = NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(nonCohesiveSoil, IDIL, false);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same lookup as GetCapacityQ but passes true, the flag ModifiedIL and ModifiedID
        /// use for G_CapacityT. The result is 0 when no row matches the symbol.
        /// </summary>
        public static double GetCapacityT(string soilSymbol, bool isCohesive, double IDIL)
        {
            double result = 0d;
            using (GeoDBEntities geoDBEntities = new GeoDBEntities(EntityConnectionString))
            {
                if (isCohesive)
                {
                    CohesiveSoil cohesiveSoil = NormRowStore.GetCohesiveSoilRow(soilSymbol, geoDBEntities);
                    if (cohesiveSoil != null)
                    {
                        result = NormCohesiveCalc.GetCohesiveCapacityTQ(cohesiveSoil, IDIL, true);
                    }
                }
                else
                {
                    NonCohesiveSoil nonCohesiveSoil = NormRowStore.GetNonCohesiveSoilRow(soilSymbol, geoDBEntities);
                    if (nonCohesiveSoil != null)
                    {
                        result = NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(nonCohesiveSoil, IDIL, true);
                    }
                }
            }
            return result;
        }
    }
}
