using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using EC7.Models;
using GeoSoilDatabase;
using GeoSoilProfile;
using Xunit;

namespace EC7.Tests
{
    // The soil page's view models hold WPF fields (SoilLayerTests runs the page on Windows); under
    // Mono the new project's soil model is read as the page's fill (SoilViewModel.SetData) reads it.
    public class SoilPageTests
    {
        // A new project's element (Empty.ECp holds <Element />) has its soil data as a project the
        // program saved does: the page's profile with its blank row (whose method the fill reads),
        // in no database language (the fill takes its own), and a layer list the fill runs over.
        [Fact]
        public void NewProjectSoilModelHoldsTheSoilDataThePageFillsFrom()
        {
            SoilModel soil = new ElementModel().SoilModel;
            var data = (GeoDataService)new BinaryFormatter { Binder = new GeoDataServiceBinder() }.Deserialize(new MemoryStream(soil.GeoData));
            Assert.Equal(LocalizationNameEnum.None, data.DatabaseLanguage);
            Assert.Null(Assert.Single(data.GetCollection()).G_Name);
            Assert.Empty(soil.CollectionSoilLayer);
        }
    }
}
