/*
 * Builds an Entity Framework connection string from a supplied data-source string and loads every
 * row of the Grunty table into a GeoSoilCollection of GeoSoilEntity objects. The constructor must
 * run first: it computes EntityConnectionString and also copies it and the culture name into
 * static NormParameter fields, so code reading NormParameter sees the values of the most recently
 * constructed store. GetSoilCollection then opens a new GeoDBEntities context on that string for
 * each call.
 */
using GeoSoilDatabase.DB.Norm;
using System.Data.EntityClient;
using System.Data.SqlClient;

namespace GeoSoilDatabase.DB
{
    public class GeoDBStore
    {
        /// <summary>
        /// Public and writable; GetSoilCollection reads it on each call, so changing it after
        /// construction redirects later loads but leaves NormParameter.EntityConnectionString
        /// unchanged.
        /// </summary>
        public string EntityConnectionString = string.Empty;

        public GeoDBStore(string connectionString, LocalizationNameEnum cultureDBName)
        {
            EntityConnectionString = CreateUserEntityConnectionString(connectionString);

            NormParameter.CultureDBName = cultureDBName;
            NormParameter.EntityConnectionString = EntityConnectionString;
        }

        /// <summary>
        /// Создает строку соединения
        /// </summary>
        private string CreateUserEntityConnectionString(string dataSource)
        {
            var builder = new SqlConnectionStringBuilder();
            // A string shorter than 12 characters makes Remove throw ArgumentOutOfRangeException,
            // and null throws NullReferenceException; no other SqlConnectionStringBuilder key is
            // set, so the provider string carries only Data Source.
            builder.DataSource = dataSource.Remove(0, 12); // удаляем первые 12 символов
            string providerString = builder.ToString();
            var entityString = new EntityConnectionStringBuilder();
            entityString.Provider = ResourceReference.Providers.Sql;
            entityString.ProviderConnectionString = providerString;
            entityString.Metadata = ResourceReference.GeoSoilDatabaseResource.SqliteStoreMetadata;

            return entityString.ToString();
        }

        //----------------------------------------------------------------------
        //
        //                        Загрузка БД
        //
        //----------------------------------------------------------------------
        /// <summary>
        /// Возвращает коллекцию всех грунтов
        /// </summary>
        public GeoSoilCollection GetSoilCollection()
        {
            var en = new GeoDBEntities(EntityConnectionString);

            var gSoils = new GeoSoilCollection();

            foreach (Grunty dbsoil in en.Grunty)
            {
                var geosoil = new GeoSoilEntity();

                geosoil.G_Type = dbsoil.G_Type;
                geosoil.G_Symbol = dbsoil.G_Symbol;

                geosoil.G_CalcMet = dbsoil.G_CalcMet;
                // Value on each nullable column throws InvalidOperationException if that column is
                // null in any row, aborting the whole load; string columns such as G_Type are
                // copied without that check.
                geosoil.G_F = dbsoil.G_F.Value;

                geosoil.G_Consolid = dbsoil.G_Consolid;

                geosoil.G_Name = dbsoil.G_Name;
                geosoil.G_CapacityQ = dbsoil.G_CapacityQ.Value;
                geosoil.G_CapacityT = dbsoil.G_CapacityT.Value;

                geosoil.G_CompSoil = dbsoil.G_CompSoil;

                geosoil.G_GammaMin = dbsoil.G_GammaMin.Value;
                geosoil.G_GammaMax = dbsoil.G_GammaMax.Value;

                geosoil.G_MoistureType = dbsoil.G_MoistureType;
                geosoil.G_IDIL = dbsoil.G_IDIL.Value;

                geosoil.G_Color = dbsoil.G_Color.Value;

                // Entity and column names differ here: G_GammaD takes G_Gamma, and later G_Beta
                // takes G_Cni.
                geosoil.G_GammaD = dbsoil.G_Gamma.Value;
                geosoil.G_NaturalMoisture = dbsoil.G_NaturalMoisture.Value;
                geosoil.G_GammaS = dbsoil.G_GammaS.Value;

                geosoil.G_C = dbsoil.G_C.Value;
                geosoil.G_Mi = dbsoil.G_Mi.Value;

                geosoil.G_E = dbsoil.G_E.Value;
                geosoil.G_FiU = dbsoil.G_FiU.Value;

                geosoil.G_Eo = dbsoil.G_Eo.Value;
                geosoil.G_Ni = dbsoil.G_Ni.Value;
                geosoil.G_M = dbsoil.G_M.Value;
                geosoil.G_Mo = dbsoil.G_Mo.Value;
                geosoil.G_Zc = dbsoil.G_Zc.Value;

                geosoil.G_Cu = dbsoil.G_Cu.Value;

                geosoil.G_FrictionAngle2 = dbsoil.G_FrictionAngle2.Value;

                geosoil.G_IsCohesive = dbsoil.G_IsCohesive.Value;

                geosoil.G_Beta = dbsoil.G_Cni.Value;
                geosoil.G_qMax = dbsoil.G_qMax.Value;

                geosoil.G_Group = dbsoil.G_Group;

                geosoil.G_IsVisible = dbsoil.G_IsVisible.Value;

                gSoils.Add(geosoil);
            }

            return gSoils;
        }
    }
}
