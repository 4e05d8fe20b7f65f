/*
 * Builds collections of soil records from an Entity Framework database chosen by connection
 * string. GetUserSoilCollection reads one user-soil table, chosen by the localization value, and
 * resolves each row's ID through NormUserStore. GetDefaultNormSoilCollection walks the
 * GlobalSoilID rows and resolves each nonzero cohesive, non-cohesive or special ID through the
 * matching store. GetDefaultSoilCollection combines the two: for PL_048 the norm soils come first
 * and the user soils are appended after them. The internal helpers take object arguments and cast
 * them before forwarding to the typed calls.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using GeoSoilDatabase.DB.Norm;

namespace GeoSoilDatabase.DB
{
    public static class GeoDBGlobalSoilID
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilCollection GetUserSoilCollection(string entityConnectionString, LocalizationNameEnum cultureDbName)
        {
            GeoSoilCollection soilCollection = new GeoSoilCollection();
            {
                var db = new GeoDBEntities(entityConnectionString);
                // US_001, GB_044 and the enum default all read the 044 table, but every lookup
                // passes US_001, so GB_044 and default results use the US_001 localization. A
                // value matched by none of the three branches yields an empty collection, never
                // null.
                if (cultureDbName == LocalizationNameEnum.US_001 || cultureDbName == LocalizationNameEnum.GB_044 || cultureDbName == default(LocalizationNameEnum))
                {
                    foreach (UserSoil044 userSoil in db.UserSoil044)
                    {
                        // UserSoilID is a long, as the ID helpers below return it; the cast
                        // narrows it to the int that NormUserStore.Get takes.
                        int userSoilId = (int) userSoil.UserSoilID;
                        var userSoilSoil = NormUserStore.Get(db, userSoilId, LocalizationNameEnum.US_001);
                        soilCollection.Add(userSoilSoil);
                    }
                }
                else if (cultureDbName == LocalizationNameEnum.FR_033)
                {
                    foreach (UserSoil033 userSoil in db.UserSoil033)
                    {
                        int userSoilId = (int) userSoil.UserSoilID;
                        var userSoilSoil = NormUserStore.Get(db, userSoilId, LocalizationNameEnum.FR_033);
                        soilCollection.Add(userSoilSoil);
                    }
                }
                else if (cultureDbName == LocalizationNameEnum.PL_048)
                {
                    // PL_048 reads the table without a numeric suffix.
                    foreach (UserSoil userSoil in db.UserSoil)
                    {
                        int userSoilId = (int) userSoil.UserSoilID;
                        var soil = NormUserStore.Get(db, userSoilId, LocalizationNameEnum.PL_048);
                        soilCollection.Add(soil);
                    }
                }
            }
            return soilCollection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilCollection GetDefaultSoilCollection(string entityConnectionString, LocalizationNameEnum cultureDbName)
        {
            // Null here means no norm soils were loaded, and that decides whether the user
            // collection is returned as is or appended. For example, PL_048 with 10 norm soils and
            // 3 user soils returns 13, norm soils first. FR_033 returns only the FR user soils.
            GeoSoilCollection soilCollection = null;
            if (cultureDbName == LocalizationNameEnum.PL_048)
            {
                soilCollection = GetDefaultNormSoilCollection(entityConnectionString);
            }

            if (soilCollection == null)
            {
                soilCollection = GetUserSoilCollection(entityConnectionString, cultureDbName);
            }
            else
            {
                GeoSoilCollection userSoilCollection = GetUserSoilCollection(entityConnectionString, cultureDbName);
                // An empty user collection leaves the norm list unchanged.
                if (userSoilCollection != null && userSoilCollection.Count() > 0)
                {
                    foreach (var soil in userSoilCollection)
                    {
                        soilCollection.Add(soil);
                    }
                }
            }
            return soilCollection;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilCollection GetDefaultNormSoilCollection(string entityConnectionString)
        {
            GeoDBEntities db = new GeoDBEntities(entityConnectionString);

            GeoSoilCollection soilCollection = null;

            soilCollection = new GeoSoilCollection();

            // Each GlobalSoilID row can reference up to three soils, and a zero column means none.
            // So one row adds between 0 and 3 entries, in the order cohesive, non-cohesive,
            // special.
            foreach (GlobalSoilID soilId in db.GlobalSoilID)
            {
                int soilID = 0;

                soilID = (int)soilId.CohesiveSoilID;
                if (soilID != 0)
                    soilCollection.Add(NormCohesiveStore.Get(db, soilID));

                soilID = (int)soilId.NonCohesiveSoilID;
                if (soilID != 0)
                    soilCollection.Add(NormNonCohesiveStore.Get(db, soilID));

                soilID = (int)soilId.SpecialSoilID;
                if (soilID != 0)
                    soilCollection.Add(NormSpecialStore.Get(db, soilID));
            }

            return soilCollection;
        }
        #region Private Helpers

        /// <summary>
        /// Each helper in this region receives an untyped object and casts it to a concrete type.
        /// An argument of another type throws InvalidCastException rather than returning a default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetUserSoilID(object e)
        {
            return ((UserSoil)e).UserSoilID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NormUserStore_Get(object e, int userSoilID, LocalizationNameEnum cultureDBName)
        {
            return NormUserStore.Get((GeoDBEntities)e, userSoilID, cultureDBName);
        }

        /// <summary>
        /// Forwards to the non-generic IEnumerator, so any enumerator object can be advanced
        /// without knowing its element type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IEnumerator_MoveNext(object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }

        /// <summary>
        /// Works on anything implementing IDisposable, not only enumerators.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void IEnumerator_Dispose(object e)
        {
            ((IDisposable)e).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetUserSoil033ID(object e)
        {
            return ((UserSoil033)e).UserSoilID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetUserSoil044ID(object e)
        {
            return ((UserSoil044)e).UserSoilID;
        }
        /// <summary>
        /// This overload differs from the public one only by its object parameter. The string cast
        /// makes the call bind to the public string overload instead of recursing into this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultNormSoilCollection(object e)
        {
            return GetDefaultNormSoilCollection((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserSoilCollection(object e, LocalizationNameEnum cultureDbName)
        {
            return (object)GetUserSoilCollection((string)e, cultureDbName);
        }

        /// <summary>
        /// Like NormSpecialStore_Get below, it requires e to be a GeoDBEntities context, and the
        /// cast throws otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NormCohesiveStore_Get(object e, int soilID)
        {
            return NormCohesiveStore.Get((GeoDBEntities)e, soilID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NormSpecialStore_Get(object e, int soilID)
        {
            return NormSpecialStore.Get((GeoDBEntities)e, soilID);
        }
        #endregion
    }
}
