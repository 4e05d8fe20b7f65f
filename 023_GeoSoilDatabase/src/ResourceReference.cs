using System.Data.Objects.DataClasses;

// The entity classes of GeoDBModel are mapped by their Edm attributes.
[assembly: EdmSchema]

namespace GeoSoilDatabase
{
    /// <summary>
    /// Names the entity connection of the soil database is built from.
    /// </summary>
    public static class ResourceReference
    {
        public static class Providers
        {
            /// <summary>Invariant name of the ADO.NET provider the store model is written for.</summary>
            public const string Sql = "System.Data.SQLite";
        }

        public static class GeoSoilDatabaseResource
        {
            /// <summary>The GeoDBModel conceptual, store and mapping files embedded in this assembly.</summary>
            public const string SqliteStoreMetadata =
                "res://GeoSoilDatabase/GeoDBModel.csdl|res://GeoSoilDatabase/GeoDBModel.ssdl|res://GeoSoilDatabase/GeoDBModel.msl";
        }
    }
}
