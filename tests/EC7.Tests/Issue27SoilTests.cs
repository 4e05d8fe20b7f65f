using System.Linq;
using EC7.Models;
using EC7.ViewModels;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using Xunit;

namespace EC7.Tests
{
    // SoilViewModel derives from GeoSoilProfile's view model, whose fields are WPF types (the
    // database window, CollectionViewSource, Visibility); Mono can't load it, so these run on Windows.
    public class Issue27SoilTests
    {
        public sealed class NeedsWpfFact : FactAttribute
        {
            public NeedsWpfFact() { if (System.Type.GetType("Mono.Runtime") != null) Skip = "SoilViewModel's base holds PresentationFramework fields, absent under Mono"; }
        }

        // Two user soils picked into the page's rows and given their thickness reach the soil model
        // as two layers; the blank row the page keeps for the next layer is dropped.
        [NeedsWpfFact]
        public void TypedLayersReachTheSoilModel()
        {
            var soil = new SoilViewModel(new GeoDataService());
            var model = new SoilModel();
            new SoilParametersViewModel(model, soil);
            soil.UserDataBaseView.Add(new GeoSoilEntity { G_Name = "Clay", G_C = 20, G_GammaD = 19, G_FiU = 0.3, G_IsCohesive = true });
            soil.UserDataBaseView.Add(new GeoSoilEntity { G_Name = "Sand", G_C = 0, G_GammaD = 18, G_FiU = 0.5 });

            soil.DataTest[0].G_Name = "Clay";
            soil.SelectedIndex = 1;
            soil.DataTest[1].G_Name = "Sand";
            soil.DataTest[0].H = 2;
            soil.DataTest[1].H = 3;
            Assert.Equal(3, soil.DataTest.Count);

            SoilParametersViewModel.isSaveNeeded = true;
            soil.Sallow = 0.02;
            SoilParametersViewModel.isSaveNeeded = false;

            var layers = model.CollectionSoilLayer;
            Assert.Equal(new[] { "Clay", "Sand" }, layers.Select(l => l.Name));
            Assert.Equal(new[] { 2.0, 3.0 }, layers.Select(l => l.H));
            Assert.Equal(new[] { -2.0, -5.0 }, layers.Select(l => l.Z));
            Assert.Equal(20, layers[0].c);
            Assert.Equal(18, layers[1].Y_d);
            Assert.Equal(0.5, layers[1].fi);
            Assert.True(layers[0].IsCohesion);
        }
    }
}
