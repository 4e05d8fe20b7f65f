/*
 * Builds the GeoDB instance from the connection string that LocationGeoDB resolves, which may
 * first copy the database file.
 */
namespace GeoSoilDatabase.DB
{
    public class MainSoilDatabase
    {
        private GeoDB geoDB;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeDatabase()
        {
            string connectionString = LocationGeoDB.GetConnectionString();
            geoDB = new GeoDB(connectionString);
        }
    }
}
