using System;
using System.IO;
using CommonControls.ODBMS;
using Xunit;

public class Soil : XmlDBBase
{
    public string Name { get; set; }
}

public class XmlDBTests
{
    private class Store : XmlDBState
    {
        public static string File;

        protected override string DatabaseFile => File;
    }

    [Fact]
    public void SavedObjectIsFoundAfterReopeningTheFile()
    {
        Store.File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        try
        {
            new Store();
            var clay = new Soil { Name = "clay" };
            clay.Save();
            new Soil { Name = "sand" }.Save();
            clay.Name = "silty clay";
            clay.Save();

            XmlDBState.Database = new System.Xml.XmlDocument();
            XmlDBState.OpenDatabase(Store.File);

            Assert.Equal(2, XmlDBBase.Search<Soil>(s => true).Count);
            var found = XmlDBBase.GetSingle<Soil>(s => s.Identity == clay.Identity);
            Assert.Equal("silty clay", found.Name);
            Assert.Single(XmlDBBase.Search<Soil>("Name='sand'"));

            found.Delete();
            XmlDBState.OpenDatabase(Store.File);
            Assert.Null(XmlDBBase.GetSingle<Soil>(s => s.Name == "silty clay"));
        }
        finally
        {
            File.Delete(Store.File);
        }
    }
}
