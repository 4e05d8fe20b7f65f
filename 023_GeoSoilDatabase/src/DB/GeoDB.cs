#region Using directives

using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.ConstrainedExecution;

#endregion

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// Trieda GeoDB slúži na prístup do databáz SQLite
    /// </summary>
    public class GeoDB
    {
        #region Public attribute
        /// <summary>
        ///  Premenná *_connectionString* vyjadruje reťazec pripojenia do databázy,
        ///  vrámci ktorého je identifikováný jej súborový formát a miesto na disku.
        /// </summary>
        string _connectionString = string.Empty;
        /// <summary>
        ///  Objekt *_dataAdapter* vyjadruje dátový adaptér nad tabuľkou materiálov v databáze
        /// </summary>
        private SQLiteDataAdapter _dataAdapter;
        #endregion

        #region Constructors
        /// <summary>
        /// Kostruktor kde *_connectionString* pripojenia do databázde
        /// </summary>
        /// <param name="connectionString">Premenná *_connectionString* vyjadruje reťazec pripojenia do databázy</param>
        public GeoDB(string connectionString)
        {
            _connectionString = connectionString;      // Atribútu *_connectionString* sa assignuje hodnota *connectionString* z parametra kontruktora 
            PrepareODBCDataAdapter(out _dataAdapter);  // Metóda PrepareODBCDataAdapter vytvorí dátový adaptér nad reťazcom *_connectionString*
        }
        #endregion

        #region Private metods
        /// <summary>
        /// Metóda vytvorí dátový adaptér do databázy spolu s príkazmi na ukladanie zmien
        /// </summary>
        /// <param name="dataAdapter">Vytvorený dátový adaptér</param>
        private void PrepareODBCDataAdapter(out SQLiteDataAdapter dataAdapter)
        {
            // The adapter keeps only the connection string and opens and closes its own connection
            // on each Fill or Update.
            dataAdapter = new SQLiteDataAdapter("GRUNTY_SELECT_QUERY", _connectionString);
            // The builder is not stored because it attaches itself to the adapter and supplies its
            // insert, update and delete commands from the select command. Without this line,
            // Update has no commands to save changed rows with.
            new SQLiteCommandBuilder(dataAdapter);
        }
        #endregion

        #region Public metods
        /// <summary>
        /// Dopyt vráti všetky materiály programu GeoStolp z databázy
        /// </summary>
        /// <returns>
        /// Vracia DataTable s názvom *Grunty*
        /// </returns>
        public DataTable GetAllGrunty()
        {
            DataTable Grunty = new DataTable("Grunty"); //Vytvorí sa objekt *Grunty* triedy DataTable*, s názvom "Grunty"

            // Fill loads every row the select command returns into a new table on each call, so a
            // later Update of that table saves against the same select.
            _dataAdapter.Fill(Grunty);                  //Zavoláme objekt *_dataAdapter* a naplníme tabuľku Grunty 

            return Grunty;                              //Metóda vracia dataTable "Grunty"
        }
        /// <summary>
        /// Uloží do predlohy "Grunty" v databází novú hodnotu
        /// </summary>
        /// <param name="modifiedTable"></param>
        public void UpdateGrunty(DataTable modifiedTable)
        {
            // Only rows whose RowState is Added, Modified or Deleted are written, and the rows are
            // marked unchanged once the save succeeds.
            _dataAdapter.Update(modifiedTable);
        }
        /// <summary>
        /// Metóda pridá do tabuľky modifiedTable v databáze nový stĺpec
        /// </summary>
        /// <param name="modifiedTable"></param>
        public void AddColumnToGrunty(DataTable modifiedTable)
        {
            DataColumn column = new DataColumn();
            // The column name is fixed, so a second call on the same table throws
            // DuplicateNameException because the column already exists.
            column.ColumnName = "Nova_Vlastnost";
            column.DataType = System.Type.GetType("System.Double");
            modifiedTable.Columns.Add(column);
            using (SQLiteConnection connection = new SQLiteConnection(_connectionString))
            using (SQLiteCommand command = new SQLiteCommand("ALTER TABLE Grunty ADD COLUMN Nova_Vlastnost REAL", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
            UpdateGrunty(modifiedTable);
        }
        /// <summary>
        /// Metóda pridá do tabuľky modifiedTable v databáze nový riadok
        /// </summary>
        /// <param name="modifiedTable"></param>
        public void AddRowToGrunty(DataTable modifiedTable)
        {
            // NewRow takes the table's current columns and their default values, so with no
            // defaults every column in the new row starts as DBNull.
            DataRow rowToInsert = modifiedTable.NewRow();
            modifiedTable.Rows.Add(rowToInsert);
            // The new row is in the Added state, so Update sends it to the database as an insert.
            UpdateGrunty(modifiedTable);
        }
        public GeoSoilCollection GetSoilCollection()
        {
            DataTable grunty = GetAllGrunty();
            GeoSoilCollection collection = new GeoSoilCollection();
            // An empty table gives an empty collection, and each row becomes one entity in table
            // order.
            for (int i = 0; i < grunty.Rows.Count; i++)
            {
                GeoSoilEntity novy = new GeoSoilEntity();
                // Field<T> with a non-nullable T throws InvalidCastException when a cell holds
                // DBNull. A row with an empty numeric, bool or FillColor cell therefore stops the
                // whole load, and no collection is returned.
                novy.G_IsVisible = grunty.Rows[i].Field<bool>("Polozka");
                novy.G_NaturalMoisture = grunty.Rows[i].Field<double>("Vlh");
                novy.G_GammaS = grunty.Rows[i].Field<double>("GammaS");
                novy.G_M = grunty.Rows[i].Field<double>("M");
                novy.G_Mo = grunty.Rows[i].Field<double>("Mo");
                novy.G_E = grunty.Rows[i].Field<double>("E");
                novy.G_Symbol = grunty.Rows[i].Field<string>("Symbol");
                novy.G_CapacityQ = grunty.Rows[i].Field<double>("Kapac_Q");
                novy.G_CapacityT = grunty.Rows[i].Field<double>("Kapac_T");
                novy.G_CompSoil = grunty.Rows[i].Field<string>("HlSk");
                novy.G_GammaMin = grunty.Rows[i].Field<double>("GamMin");
                novy.G_CalcMet = grunty.Rows[i].Field<string>("Met");
                novy.G_F = grunty.Rows[i].Field<double>("F");
                novy.G_GammaMax = grunty.Rows[i].Field<double>("GamMax");
                novy.G_Type = grunty.Rows[i].Field<string>("Typ");
                novy.G_Name = grunty.Rows[i].Field<string>("Nazov");
                novy.G_Consolid = grunty.Rows[i].Field<string>("KOM");
                novy.G_FiU = grunty.Rows[i].Field<double>("FiU");
                novy.G_MoistureType = grunty.Rows[i].Field<string>("VlhTyp");
                novy.G_IDIL = grunty.Rows[i].Field<double>("IdList");
                novy.G_GammaD = grunty.Rows[i].Field<double>("GammaD");
                novy.G_FrictionAngle2 = grunty.Rows[i].Field<double>("Fi2");
                novy.G_C = grunty.Rows[i].Field<double>("C");
                novy.G_Cu = grunty.Rows[i].Field<double>("CU_COLUMN");
                novy.G_Mi = grunty.Rows[i].Field<double>("Mi");
                novy.G_Ni = grunty.Rows[i].Field<double>("Ni");
                novy.G_Eo = grunty.Rows[i].Field<double>("E0");
                novy.G_Zc = grunty.Rows[i].Field<double>("Zcas");
                novy.G_Beta = grunty.Rows[i].Field<double>("Beta");
                novy.G_qMax = grunty.Rows[i].Field<double>("qMax");
                novy.G_IsCohesive = grunty.Rows[i].Field<bool>("IS_COHESIVE_COLUMN");
                novy.G_Group = grunty.Rows[i].Field<string>("Zoskup");
                // FillColor is read as a 64-bit integer, so the column must come back from SQLite
                // as an integer, not a double.
                novy.G_Color = grunty.Rows[i].Field<long>("FillColor");
                collection.Add(novy);
            }



            return collection;
        }
#endregion
    }
}
