/*
 * Looks up single rows in the soil tables of a caller-supplied GeoDBEntities context, keyed by ID,
 * symbol, name, group or a combination of keys. Every lookup follows one pattern: build a deferred
 * LINQ query, run Count() to test for a match, return null if there is none, otherwise run First()
 * and return that row. The class keeps no state, and the context is never created or disposed
 * here, so the caller owns its lifetime. The name-based GetUserSoilRow differs: it picks one of
 * three user-soil tables by culture and returns the result as IUserSoil.
 */
using System;
using System.Linq;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// A static holder for the lookups. Each method is independent and can be called in any order,
    /// since nothing is cached between calls.
    /// </summary>
    public static class NormRowStore
    {
        #region RowStoreNorm
        /// <summary>
        /// Finds the CohesiveSoil row whose SoilID equals the given value, or null if no row
        /// matches.
        /// </summary>
        public static CohesiveSoil GetCohesiveSoilRow(int cohesiveSoil_soilID, GeoDBEntities geoDBEntities)
        {
            // Null here is the not-found result. The early return inside the block hands back this
            // unchanged value.
            CohesiveSoil cohesiveSoil = null;
            IQueryable<CohesiveSoil> iter_cohesiveSoil;
            {
                // The query is only built here. Nothing reaches the database until Count() runs
                // it.
                var tempIter_cohesiveSoil = from iter in geoDBEntities.CohesiveSoil
                                            where (iter.SoilID == cohesiveSoil_soilID)
                                            select iter;
                // Count() sends the first query. A count can never be negative, so "<= 0" behaves
                // exactly like "== 0".
                if (tempIter_cohesiveSoil.Count() <= 0)
                    return cohesiveSoil;

                // The inner block only limits the scope of the temporary. Copying the query
                // reference does not run it.
                iter_cohesiveSoil = tempIter_cohesiveSoil;
            }

            // First() sends a second query for the row itself. There is no OrderBy, so if several
            // rows share the key, this code does not decide which one comes back.
            cohesiveSoil = iter_cohesiveSoil.First();
            return cohesiveSoil;
        }
        /// <summary>
        /// Same lookup as the ID overload, but matched on SoilSymbol. Overload resolution on int
        /// versus string selects the key column.
        /// </summary>
        public static CohesiveSoil GetCohesiveSoilRow(string cohesiveSoil_SoilSymbol, GeoDBEntities geoDBEntities)
        {
            CohesiveSoil cohesiveSoil = null;
            IQueryable<CohesiveSoil> iter_cohesiveSoil;
            {
                var tempIter_cohesiveSoil = from iter in geoDBEntities.CohesiveSoil
                                            where (iter.SoilSymbol == cohesiveSoil_SoilSymbol)
                                            select iter;
                if (tempIter_cohesiveSoil.Count() <= 0)
                    return cohesiveSoil;

                iter_cohesiveSoil = tempIter_cohesiveSoil;
            }

            cohesiveSoil = iter_cohesiveSoil.First();
            return cohesiveSoil;
        }
        /// <summary>
        /// Matches UserCohesiveSoil.CohSoilID against the passed value. It returns the first user
        /// row that refers to that cohesive soil, or null.
        /// </summary>
        public static UserCohesiveSoil GetUserCohesiveSoilRow(int cohesiveSoil_soilID, GeoDBEntities geoDBEntities)
        {
            UserCohesiveSoil userCohesiveSoil = null;
            IQueryable<UserCohesiveSoil> iter_userCohesiveSoil;
            {
                var tempIter_userCohesiveSoil = from iter in geoDBEntities.UserCohesiveSoil
                                                where (iter.CohSoilID == cohesiveSoil_soilID)
                                                select iter;
                if (tempIter_userCohesiveSoil.Count() <= 0)
                    return userCohesiveSoil;

                iter_userCohesiveSoil = tempIter_userCohesiveSoil;
            }

            userCohesiveSoil = iter_userCohesiveSoil.First();
            return userCohesiveSoil;
        }
        /// <summary>
        /// Finds a UserCohesiveSoil by its Name column. An exact equality test is sent to the
        /// database, so case handling follows the database's comparison rules.
        /// </summary>
        public static UserCohesiveSoil GetUserCohesiveSoilRow(string name, GeoDBEntities geoDBEntities)
        {
            UserCohesiveSoil userCohesiveSoil = null;
            IQueryable<UserCohesiveSoil> iter_userCohesiveSoil;
            {
                var tempIter_userCohesiveSoil = from iter in geoDBEntities.UserCohesiveSoil
                                                where (iter.Name == name)
                                                select iter;
                if (tempIter_userCohesiveSoil.Count() <= 0)
                    return userCohesiveSoil;

                iter_userCohesiveSoil = tempIter_userCohesiveSoil;
            }

            userCohesiveSoil = iter_userCohesiveSoil.First();
            return userCohesiveSoil;
        }
        /// <summary>
        /// Finds a CharactCohesive row only when both SoilID and StateID match. For example, (3, 2)
        /// returns nothing for a row holding SoilID 3 with StateID 1.
        /// </summary>
        public static CharactCohesive GetCharactCohesiveRow(int cohesiveSoil_soilID, int soilState_StateID, GeoDBEntities geoDBEntities)
        {
            CharactCohesive charactCohesive = null;
            IQueryable<CharactCohesive> iter_charactCohesive;
            {
                var tempIter_charactCohesive = from iter in geoDBEntities.CharactCohesive
                                               where ((iter.SoilID == cohesiveSoil_soilID) && (iter.StateID == soilState_StateID))
                                               select iter;
                if (tempIter_charactCohesive.Count() <= 0)
                    return charactCohesive;

                iter_charactCohesive = tempIter_charactCohesive;
            }

            charactCohesive = iter_charactCohesive.First();
            return charactCohesive;
        }
        /// <summary>
        /// Finds the CohesiveProperty whose TypeID equals the given value. Judging by the parameter
        /// name, callers pass the TypeID of a UserCohesiveSoil row.
        /// </summary>
        public static CohesiveProperty GetCohesivePropertyRow(int userCohesiveSoil_TypeID, GeoDBEntities geoDBEntities)
        {
            CohesiveProperty cohesiveProperty = null;
            IQueryable<CohesiveProperty> iter_cohesiveProperty;
            {
                var tempIter_cohesiveProperty = from iter in geoDBEntities.CohesiveProperty
                                                where (iter.TypeID == userCohesiveSoil_TypeID)
                                                select iter;
                if (tempIter_cohesiveProperty.Count() <= 0)
                    return cohesiveProperty;

                iter_cohesiveProperty = tempIter_cohesiveProperty;
            }

            cohesiveProperty = iter_cohesiveProperty.First();
            return cohesiveProperty;
        }
        /// <summary>
        /// String overload that finds CohesiveProperty by its ConsolidationType column instead of
        /// TypeID.
        /// </summary>
        public static CohesiveProperty GetCohesivePropertyRow(string userCohesiveSoil_ConsolidationType, GeoDBEntities geoDBEntities)
        {
            CohesiveProperty cohesiveProperty = null;
            IQueryable<CohesiveProperty> iter_cohesiveProperty;
            {
                var tempIter_cohesiveProperty = from iter in geoDBEntities.CohesiveProperty
                                                where (iter.ConsolidationType == userCohesiveSoil_ConsolidationType)
                                                select iter;
                if (tempIter_cohesiveProperty.Count() <= 0)
                    return cohesiveProperty;

                iter_cohesiveProperty = tempIter_cohesiveProperty;
            }

            cohesiveProperty = iter_cohesiveProperty.First();
            return cohesiveProperty;
        }
        /// <summary>
        /// Non-cohesive counterpart of the cohesive ID lookup, matching NonCohesiveSoil.SoilID.
        /// </summary>
        public static NonCohesiveSoil GetNonCohesiveSoilRow(int nonCohesiveSoil_soilID, GeoDBEntities geoDBEntities)
        {
            NonCohesiveSoil nonCohesiveSoil = null;
            IQueryable<NonCohesiveSoil> iter_nonCohesiveSoil;
            {
                var tempIter_nonCohesiveSoil = from iter in geoDBEntities.NonCohesiveSoil
                                               where (iter.SoilID == nonCohesiveSoil_soilID)
                                               select iter;
                if (tempIter_nonCohesiveSoil.Count() <= 0)
                    return nonCohesiveSoil;

                iter_nonCohesiveSoil = tempIter_nonCohesiveSoil;
            }

            nonCohesiveSoil = iter_nonCohesiveSoil.First();
            return nonCohesiveSoil;
        }
        /// <summary>
        /// Finds NonCohesiveSoil by SoilSymbol and returns null when the symbol is absent.
        /// </summary>
        public static NonCohesiveSoil GetNonCohesiveSoilRow(string nonCohesiveSoil_SoilSymbol, GeoDBEntities geoDBEntities)
        {
            NonCohesiveSoil nonCohesiveSoil = null;
            IQueryable<NonCohesiveSoil> iter_nonCohesiveSoil;
            {
                var tempIter_nonCohesiveSoil = from iter in geoDBEntities.NonCohesiveSoil
                                               where (iter.SoilSymbol == nonCohesiveSoil_SoilSymbol)
                                               select iter;
                if (tempIter_nonCohesiveSoil.Count() <= 0)
                    return nonCohesiveSoil;

                iter_nonCohesiveSoil = tempIter_nonCohesiveSoil;
            }

            nonCohesiveSoil = iter_nonCohesiveSoil.First();
            return nonCohesiveSoil;
        }
        /// <summary>
        /// Matches UserNonCohesiveSoil.NonCohSoilID, the column linking a user row to a
        /// NonCohesiveSoil.
        /// </summary>
        public static UserNonCohesiveSoil GetUserNonCohesiveSoilRow(int nonCohesiveSoil_soilID, GeoDBEntities geoDBEntities)
        {
            UserNonCohesiveSoil userNonCohesiveSoil = null;
            IQueryable<UserNonCohesiveSoil> iter_userNonCohesiveSoil;
            {
                var tempIter_userNonCohesiveSoil = from iter in geoDBEntities.UserNonCohesiveSoil
                                                   where (iter.NonCohSoilID == nonCohesiveSoil_soilID)
                                                   select iter;
                if (tempIter_userNonCohesiveSoil.Count() <= 0)
                    return userNonCohesiveSoil;

                iter_userNonCohesiveSoil = tempIter_userNonCohesiveSoil;
            }

            userNonCohesiveSoil = iter_userNonCohesiveSoil.First();
            return userNonCohesiveSoil;
        }
        /// <summary>
        /// Finds a UserNonCohesiveSoil by Name with the same count-then-first pattern.
        /// </summary>
        public static UserNonCohesiveSoil GetUserNonCohesiveSoilRow(string name, GeoDBEntities geoDBEntities)
        {
            UserNonCohesiveSoil userNonCohesiveSoil = null;
            IQueryable<UserNonCohesiveSoil> iter_userNonCohesiveSoil;
            {
                var tempIter_userNonCohesiveSoil = from iter in geoDBEntities.UserNonCohesiveSoil
                                                   where (iter.Name == name)
                                                   select iter;
                if (tempIter_userNonCohesiveSoil.Count() <= 0)
                    return userNonCohesiveSoil;

                iter_userNonCohesiveSoil = tempIter_userNonCohesiveSoil;
            }

            userNonCohesiveSoil = iter_userNonCohesiveSoil.First();
            return userNonCohesiveSoil;
        }
        /// <summary>
        /// Finds a MoistureType by MoistureID. Judging by the parameter name, the value is taken
        /// from a UserNonCohesiveSoil row.
        /// </summary>
        public static MoistureType GetMoistureTypeRow(int userNonCohesiveSoil_MoistureID, GeoDBEntities geoDBEntities)
        {
            MoistureType moistureType = null;
            IQueryable<MoistureType> iter_moistureType;
            {
                var tempIter_moistureType = from iter in geoDBEntities.MoistureType
                                            where (iter.MoistureID == userNonCohesiveSoil_MoistureID)
                                            select iter;
                if (tempIter_moistureType.Count() <= 0)
                    return moistureType;

                iter_moistureType = tempIter_moistureType;
            }

            moistureType = iter_moistureType.First();
            return moistureType;
        }
        /// <summary>
        /// The string overload matches the MoistureType1 column. The locals carry a D suffix
        /// because the parameter already uses the name moistureType.
        /// </summary>
        public static MoistureType GetMoistureTypeRow(string moistureType, GeoDBEntities geoDBEntities)
        {
            MoistureType moistureTypeD = null;
            IQueryable<MoistureType> iter_moistureTypeD;
            {
                var tempIter_moistureTypeD = from iter in geoDBEntities.MoistureType
                                             where (iter.MoistureType1 == moistureType)
                                             select iter;
                if (tempIter_moistureTypeD.Count() <= 0)
                    return moistureTypeD;

                iter_moistureTypeD = tempIter_moistureTypeD;
            }

            moistureTypeD = iter_moistureTypeD.First();
            return moistureTypeD;
        }
        /// <summary>
        /// A CharactNonCohesive row matches only when Group, StateID and MoistureID are all equal.
        /// Unlike the cohesive case, this table is keyed by the group string rather than a soil ID.
        /// </summary>
        public static CharactNonCohesive GetCharactNonCohesiveRow(string nonCohesiveSoil_Group, int soilState_StateID, int moistureType_MoistureID, GeoDBEntities geoDBEntities)
        {
            CharactNonCohesive charactNonCohesive = null;
            IQueryable<CharactNonCohesive> iter_charactNonCohesive;
            {
                var tempIter_charactNonCohesive = from iter in geoDBEntities.CharactNonCohesive
                                                  where ((iter.Group == nonCohesiveSoil_Group) && (iter.StateID == soilState_StateID) && (iter.MoistureID == moistureType_MoistureID))
                                                  select iter;
                if (tempIter_charactNonCohesive.Count() <= 0)
                    return charactNonCohesive;

                iter_charactNonCohesive = tempIter_charactNonCohesive;
            }

            charactNonCohesive = iter_charactNonCohesive.First();
            return charactNonCohesive;
        }
        /// <summary>
        /// Finds the NonCohesiveProperty for a group string, the same Group column used by the
        /// characteristic lookup above.
        /// </summary>
        public static NonCohesiveProperty GetNonCohesivePropertyRow(string nonCohesiveSoil_Group, GeoDBEntities geoDBEntities)
        {
            NonCohesiveProperty nonCohesiveProperty = null;
            IQueryable<NonCohesiveProperty> iter_nonCohesiveProperty;
            {
                var tempIter_nonCohesiveProperty = from iter in geoDBEntities.NonCohesiveProperty
                                                   where (iter.Group == nonCohesiveSoil_Group)
                                                   select iter;
                if (tempIter_nonCohesiveProperty.Count() <= 0)
                    return nonCohesiveProperty;

                iter_nonCohesiveProperty = tempIter_nonCohesiveProperty;
            }

            nonCohesiveProperty = iter_nonCohesiveProperty.First();
            return nonCohesiveProperty;
        }
        /// <summary>
        /// SpecialSoil is looked up only by Name. There is no ID overload in this class.
        /// </summary>
        public static SpecialSoil GetSpecialSoilRow(string name, GeoDBEntities geoDBEntities)
        {
            SpecialSoil specialSoil = null;
            IQueryable<SpecialSoil> iter_specialSoil;
            {
                var tempIter_specialSoil = from iter in geoDBEntities.SpecialSoil
                                           where (iter.Name == name)
                                           select iter;
                if (tempIter_specialSoil.Count() <= 0)
                    return specialSoil;

                iter_specialSoil = tempIter_specialSoil;
            }

            specialSoil = iter_specialSoil.First();
            return specialSoil;
        }
        /// <summary>
        /// Chooses the user-soil table from the culture value and returns the match through
        /// IUserSoil, so callers get one type whichever table served the row. Returns null when
        /// nothing matches or the culture has no table.
        /// </summary>
        public static IUserSoil GetUserSoilRow(string name, GeoDBEntities geoDBEntities, LocalizationNameEnum cultureDbName)
        {
            IUserSoil userSoil = null;
            // PL_048 reads the UserSoil table. The block returns directly, so no later branch is
            // tried.
            if (cultureDbName == LocalizationNameEnum.PL_048)
            {
                IQueryable<UserSoil> iter_UserSoilD
                        = from UserSoil_iter in geoDBEntities.UserSoil
                          where UserSoil_iter.Name == name
                          select UserSoil_iter;

                // The same count-then-first pattern, written with "> 0". Without a match, userSoil
                // stays null.
                if (iter_UserSoilD.Count() > 0)
                {
                    userSoil = iter_UserSoilD.First();
                }
                return userSoil;
            }
            // FR_033 reads the UserSoil033 table instead.
            if ((cultureDbName == LocalizationNameEnum.FR_033))
            {
                IQueryable<UserSoil033> iter_UserSoil_fr
                        = from UserSoil_iter in geoDBEntities.UserSoil033
                          where UserSoil_iter.Name == name
                          select UserSoil_iter;

                if (iter_UserSoil_fr.Count() > 0)
                {
                    userSoil = iter_UserSoil_fr.First();
                }
                return userSoil;
            }

            // default(LocalizationNameEnum) is the enum's zero value, so an unset culture reads
            // UserSoil044 along with US_001 and GB_044. For example, passing US_001 returns a row
            // from UserSoil044, not UserSoil.
            if (cultureDbName == default(LocalizationNameEnum)
                || cultureDbName == LocalizationNameEnum.US_001
                || cultureDbName == LocalizationNameEnum.GB_044)
            {
                IQueryable<UserSoil044> iter_UserSoil_gb
                        = from UserSoil_iter in geoDBEntities.UserSoil044
                          where UserSoil_iter.Name == name
                          select UserSoil_iter;

                if (iter_UserSoil_gb.Count() > 0)
                {
                    userSoil = iter_UserSoil_gb.First();
                }
                return userSoil;
            }

            // Any culture not tested above returns null without running a query.
            return userSoil;
        }
        /// <summary>
        /// The ID lookup reads only the UserSoil table and returns the concrete UserSoil type,
        /// whatever culture the name overload would choose.
        /// </summary>
        public static UserSoil GetUserSoilRow(int userSoil_soilID, GeoDBEntities geoDBEntities)
        {
            UserSoil userSoil = null;
            IQueryable<UserSoil> iter_userSoil;
            {
                var tempIter_userSoil = from iter in geoDBEntities.UserSoil
                                        where (iter.UserSoilID == userSoil_soilID)
                                        select iter;
                if (tempIter_userSoil.Count() <= 0)
                    return userSoil;

                iter_userSoil = tempIter_userSoil;
            }

            userSoil = iter_userSoil.First();
            return userSoil;
        }
        /// <summary>
        /// Finds a SoilState by StateID. The characteristic lookups above use the same StateID
        /// values.
        /// </summary>
        public static SoilState GetSoilStateRow(int stateID, GeoDBEntities geoDBEntities)
        {
            SoilState soilState = null;
            IQueryable<SoilState> iter_soilState;
            {
                var tempIter_soilState = from iter in geoDBEntities.SoilState
                                         where (iter.StateID == stateID)
                                         select iter;
                if (tempIter_soilState.Count() <= 0)
                    return soilState;

                iter_soilState = tempIter_soilState;
            }

            soilState = iter_soilState.First();
            return soilState;
        }
        #endregion
    }
}
