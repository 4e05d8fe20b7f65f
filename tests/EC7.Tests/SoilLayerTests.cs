using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using BIMCommonUtils.Converters.Units;
using EC7.Models;
using EC7.ViewModels;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using Xunit;

namespace EC7.Tests
{
    // SoilViewModel derives from GeoSoilProfile's view model, whose fields are WPF types (the
    // database window, CollectionViewSource, Visibility); Mono can't load it, so these run on Windows.
    public class SoilLayerTests
    {
        public sealed class NeedsWpfFact : FactAttribute
        {
            public NeedsWpfFact() { if (System.Type.GetType("Mono.Runtime") != null) Skip = "SoilViewModel's base holds PresentationFramework fields, absent under Mono"; }
        }

        // A new project's soil page, as the program makes it (the new element's soil model, the page
        // filled from it): two user soils picked into its rows, sand 2 m, phi 32 deg, gamma_d 18 kN/m3
        // and clay 3 m, cu 50 kPa typed in the units its columns show, reach the soil model as two
        // layers in SI, each layer edit on its own; the blank row kept for the next layer is dropped.
        [NeedsWpfFact]
        public void TypedLayersReachTheSoilModel()
        {
            var soil = new SoilViewModel(new GeoDataService());
            var model = new ElementModel().SoilModel;
            new SoilParametersViewModel(model, soil);
            soil.UserDataBaseView.Add(new GeoSoilEntity { G_Name = "Sand" });
            soil.UserDataBaseView.Add(new GeoSoilEntity { G_Name = "Clay", G_IsCohesive = true });
            // The value columns' converter and their ConverterParameters (SoilParametersView.xaml).
            Func<string, string, double> typed = (text, unit) => (double)new UnitsConverter().ConvertBack(text, typeof(double), unit, CultureInfo.InvariantCulture);

            soil.DataTest[0].G_Name = "Sand";
            soil.SelectedIndex = 1;
            soil.DataTest[1].G_Name = "Clay";
            soil.DataTest[0].H = 2;
            soil.DataTest[1].H = 3;
            soil.DataTest[0].G_FiU = typed("32", "Angle");
            soil.DataTest[0].G_GammaD = typed("18", "UNITWEIGHTUNIT");
            soil.DataTest[1].G_Cu = typed("50", "Stress");

            var layers = model.CollectionSoilLayer;
            Assert.Equal(new[] { "Sand", "Clay" }, layers.Select(l => l.Name));
            Assert.Equal(new[] { 2.0, 3.0 }, layers.Select(l => l.H));
            Assert.Equal(new[] { -2.0, -5.0 }, layers.Select(l => l.Z));
            Assert.Equal(32 * Math.PI / 180, layers[0].fi, 9);
            Assert.Equal(18000, layers[0].Y_d, 9);
            Assert.Equal(50000, layers[1].cu, 9);
            Assert.True(layers[1].IsCohesion);
        }

        // A project whose soil data holds another type than a soil profile's is refused when the
        // soil page fills from it, not built.
        [NeedsWpfFact]
        public void SoilDataHoldingAnotherTypeIsRefused()
        {
            var model = new ElementModel().SoilModel;
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new Hashtable { { "Clay", 2.0 } });
            model.GeoData = stream.ToArray();
            Assert.Throws<SerializationException>(() => new SoilParametersViewModel(model, new SoilViewModel(new GeoDataService())));
        }
    }
}
