using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GeoSoilDatabase.DB;
using Xunit;

namespace GeoSoilProfile.Tests
{
    public class GeoDataServiceTests
    {
        // A profile as the view model builds it: each new layer chained to the one before.
        private static GeoDataService Profile(params double[] heights)
        {
            var data = new GeoDataService();
            GeoSoilDataModel previous = null;
            foreach (double h in heights)
            {
                var layer = new GeoSoilDataModel { G_Name = "Clay" };
                layer.SetNewPreviousModel(previous);
                data.GetCollection().Add(layer);
                layer.H = h;
                previous = layer;
            }
            return data;
        }

        [Fact]
        public void LayersChainTheirDepthsAndEnableParameters()
        {
            var data = Profile(2, 3, 1);
            var layers = data.GetCollection();
            Assert.Equal(new[] { -2.0, -5.0, -6.0 }, layers.Select(l => l.Z));
            Assert.True(data.ParametersEnabled);

            // Deepening the first layer moves the ones below and keeps their thickness.
            layers[0].H = 4;
            Assert.Equal(new[] { -4.0, -7.0, -8.0 }, layers.Select(l => l.Z));
            // A layer's bottom can't rise above the bottom of the layer over it.
            layers[1].Z = -3;
            Assert.Equal(-7.0, layers[1].Z);
        }

        [Fact]
        public void StrataListFollowsTheLayerCountWhenChecked()
        {
            var data = Profile(1, 1, 1, 1, 1);
            Assert.Equal(new[] { 0 }, data.StrataList);
            data.IloscOsiadajacychChecked = true;
            Assert.Equal(new[] { 1, 2, 3 }, data.StrataList);
            data.IloscOsiadajacych = -1;
            Assert.Equal(1, data.IloscOsiadajacych);
            data.GetCollection().RemoveAt(4);
            Assert.Equal(new[] { 1, 2 }, data.StrataList);
        }

        [Fact]
        public void StrataSelectionStaysWhenALayerIsAdded()
        {
            var data = Profile(1, 1, 1, 1, 1);
            data.IloscOsiadajacychChecked = true;
            data.IloscOsiadajacych = 3;
            data.GetCollection().Add(new GeoSoilDataModel { G_Name = "Sand" });
            Assert.Equal(new[] { 1, 2, 3, 4 }, data.StrataList);
            Assert.Equal(3, data.IloscOsiadajacych);
        }

        // Saved as the save command writes a profile file, read as the load command reads one.
        private static GeoDataService SaveAndRead(object saved)
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, saved);
            stream.Position = 0;
            return (GeoDataService)new BinaryFormatter { Binder = new GeoDataServiceBinder() }.Deserialize(stream);
        }

        // A profile file holding any other type than a profile's is refused, not built.
        [Fact]
        public void ProfileFileHoldingAnotherTypeIsRefused()
        {
            var table = new System.Collections.Hashtable { { "Clay", 2.0 } };
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => SaveAndRead(table));
        }

        [Fact]
        public void SavedProfileReadsBackWithItsLayersAndSettings()
        {
            var saved = Profile(2, 3);
            saved.IsWaterPresent = true;
            saved.IsInterpolationDefinedByUser = true;
            saved.InterpolationLevel = -1.5;
            var read = SaveAndRead(saved);

            var layers = read.GetCollection();
            Assert.Equal(new[] { -2.0, -5.0 }, layers.Select(l => l.Z));
            Assert.True(read.IsWaterPresent);
            Assert.Equal(-1.5, read.InterpolationLevel);
            Assert.Equal(GeoSoilDatabase.LocalizationNameEnum.PL_048, read.DatabaseLanguage);
        }

        public sealed class NeedsWpfFact : FactAttribute
        {
            public NeedsWpfFact() { if (System.Type.GetType("Mono.Runtime") != null) Skip = "WaterLevel's warning uses PresentationFramework (MessageBox), absent under Mono"; }
        }

        [NeedsWpfFact]
        public void LoadedProfileIsCopiedIntoTheOpenService()
        {
            var saved = Profile(2, 3);
            saved.WaterLevel = -1;
            saved.IloscOsiadajacychChecked = true;
            var loaded = new GeoDataService();
            loaded.CopySelected(SaveAndRead(saved));
            Assert.Equal(new[] { -2.0, -5.0 }, loaded.GetCollection().Select(l => l.Z));
            Assert.Same(loaded.GetCollection()[0], loaded.GetCollection()[1].GetPreviousModel());
            Assert.Equal(-1.0, loaded.WaterLevel);
            Assert.True(loaded.IloscOsiadajacychChecked);
            // The copy links the layers again, so they follow each other as before saving.
            loaded.GetCollection()[0].H = 1;
            Assert.Equal(-4.0, loaded.GetCollection()[1].Z);
        }
    }
}
