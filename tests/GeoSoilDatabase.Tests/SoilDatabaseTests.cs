using System;
using System.Data.Objects.DataClasses;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilDatabase.DB.Norm;
using Xunit;

public class SoilDatabaseTests
{
    // A database file made from the shipped schema, with the given version rows in Admin.
    static string NewDatabase(params string[] versions)
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite");
        using (var connection = new SQLiteConnection("Data Source=" + path))
        {
            connection.Open();
            var schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GeoDB.sql"));
            new SQLiteCommand(schema, connection).ExecuteNonQuery();
            foreach (var version in versions)
            {
                var insert = new SQLiteCommand("insert into Admin(DateTime) values (@d)", connection);
                insert.Parameters.AddWithValue("@d", version);
                insert.ExecuteNonQuery();
            }
        }
        return path;
    }

    [Fact]
    public void ShippedSchemaHoldsEveryColumnOfTheEntityModel()
    {
        var path = NewDatabase();
        var store = new GeoDBStore("data source=" + path, LocalizationNameEnum.PL_048);
        Assert.Contains("System.Data.SQLite", store.EntityConnectionString);
        Assert.Equal(store.EntityConnectionString, NormParameter.EntityConnectionString);
        foreach (var model in new[] { "GeoDBModel.csdl", "GeoDBModel.ssdl", "GeoDBModel.msl" })
            Assert.NotNull(typeof(GeoDBEntities).Assembly.GetManifestResourceStream(model));

        var entities = typeof(GeoDBEntities).Assembly.GetTypes().Where(t => t.IsDefined(typeof(EdmEntityTypeAttribute), false)).ToList();
        Assert.Equal(20, entities.Count);
        using (var connection = new SQLiteConnection("Data Source=" + path))
        {
            connection.Open();
            foreach (var entity in entities)
            {
                var table = ((EdmEntityTypeAttribute)entity.GetCustomAttributes(typeof(EdmEntityTypeAttribute), false)[0]).Name;
                var columns = new SQLiteCommand("select * from \"" + table + "\"", connection).ExecuteReader().GetSchemaTable()
                    .Rows.Cast<System.Data.DataRow>().Select(r => (string)r["ColumnName"]).ToList();
                foreach (var property in entity.GetProperties().Where(p => p.IsDefined(typeof(EdmScalarPropertyAttribute), false)))
                    Assert.True(columns.Contains(property.Name), table + "." + property.Name);
            }
        }
    }

    [Fact]
    public void VersionComparisonTellsAnOlderBundledFileFromTheLocalOne()
    {
        var local = NewDatabase("2012-01-10");
        var sameDay = NewDatabase("2011-12-01", "2012-01-10 00:00:00");
        var newer = NewDatabase("2014-05-02");
        Assert.True(GeoDBCompareVersion.EqualDBVersions(sameDay, local));
        Assert.False(GeoDBCompareVersion.EqualDBVersions(newer, local));
        Assert.Throws<FormatException>(() => GeoDBCompareVersion.EqualDBVersions(NewDatabase(), local));
    }

    // UserSoilDB reports failures with WPF's MessageBox, which Mono lacks, so Mono can't compile it.
    public sealed class NeedsWpfFact : FactAttribute
    {
        public NeedsWpfFact() { if (Type.GetType("Mono.Runtime") != null) Skip = "UserSoilDB uses PresentationFramework (MessageBox), absent under Mono"; }
    }

    [NeedsWpfFact]
    public void UserSoilsSaveAndLoadBack()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        var soils = new GeoSoilCollection { new GeoSoilEntity { G_Name = "Clay A", G_IDIL = 0.3, G_IsCohesive = true, G_Color = 0xFF8800 } };
        var copy = new GeoSoilEntity { G_Name = "Sand", G_IDIL = 0.6 };
        soils.Add(copy);
        UserSoilDB.SaveUserSoilCollection(path, soils);

        var loaded = UserSoilDB.LoadUserSoilCollection(path);
        Assert.Equal(new[] { "Clay A", "Sand" }, loaded.Select(s => s.G_Name));
        Assert.Equal(0.3, loaded[0].G_IDIL);
        Assert.True(loaded[0].G_IsCohesive);
        Assert.Equal(0xFF8800, loaded[0].G_Color);
        Assert.Contains("<GeoSoilDatabase", File.ReadAllText(path));
        Assert.Empty(UserSoilDB.LoadUserSoilCollection(path + ".missing"));
    }

    [Fact]
    public void IdIlWithoutARecognisedStateOnlyStoresTheIndex()
    {
        NormParameter.EntityConnectionString = string.Empty;
        var soil = new GeoSoilEntity { G_Consolid = "?", G_MoistureType = "?", G_E = 5 };
        Assert.False(NormParameter.ModifiedIDIL(ref soil, 0.42));
        Assert.Equal(0.42, soil.G_IDIL);
        Assert.Equal(5, soil.G_E);
        Assert.False(NormParameter.ModifiedIL(ref soil, 0.42));
    }

    [Fact]
    public void DatabasesFolderLiesInsideTheCommonDataFolder()
    {
        var folder = FileUtil.GetApplicationDataBasesFolder();
        Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.GetDirectoryName(Path.GetDirectoryName(folder)));
    }

    [Fact]
    public void LineInterpolationPassesThroughBothPoints()
    {
        NormCommonCalc.GetLineParametersAB(0.5, 0.75, 100, 40, out var a, out var b);
        Assert.Equal(100, NormCommonCalc.GetLineY(0.5, a, b), 9);
        Assert.Equal(40, NormCommonCalc.GetLineY(0.75, a, b), 9);
        Assert.Equal(70, NormCommonCalc.GetLineY(0.625, a, b), 9);
        Assert.Equal(Math.Tan(24 * Math.PI / 180), NormCommonCalc.GetMiFrictionCoef(1, 30), 12);
        Assert.Equal(1 / 0.7428571428571429 * 10, NormCommonCalc.GetM0(10, 0.3), 9);
    }
}
