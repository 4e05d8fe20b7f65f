using System;
using System.Globalization;
using BIMCommonUtils.Converters.Units;
using EC7.Models;
using EC7.ViewModels;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using Xunit;

namespace EC7.Tests
{
    // A soil-page cell left empty or typed "abc" is refused rather than ending EC7.
    // The value columns' converter (IValueConverter, PresentationFramework) and the page's view models
    // need WPF, so this runs on Windows.
    public class UnparsedCellTests
    {
        // A new project's soil page, sand picked into its row, 2 m, gamma_d typed 18 kN/m3: one layer of
        // 18000 N/m3. The gamma_d cell then left empty, or typed "abc", goes back through the column's
        // converter and parameter (SoilParametersView.xaml) as NaN, and the page drops that layer.
        [SoilLayerTests.NeedsWpfFact]
        public void EmptyOrWrongWeightCellDropsTheLayer()
        {
            var soil = new SoilViewModel(new GeoDataService());
            var model = new ElementModel().SoilModel;
            new SoilParametersViewModel(model, soil);
            soil.UserDataBaseView.Add(new GeoSoilEntity { G_Name = "Sand" });
            Func<string, double> gammaD = text => (double)new UnitsConverter().ConvertBack(text, typeof(double), "UNITWEIGHTUNIT", CultureInfo.InvariantCulture);

            soil.DataTest[0].G_Name = "Sand";
            soil.DataTest[0].H = 2;
            soil.DataTest[0].G_GammaD = gammaD("18");
            Assert.Equal(18000, Assert.Single(model.CollectionSoilLayer).Y_d, 9);

            soil.DataTest[0].G_GammaD = gammaD("");
            Assert.Empty(model.CollectionSoilLayer);
            soil.DataTest[0].G_GammaD = gammaD("18");
            soil.DataTest[0].G_GammaD = gammaD("abc");
            Assert.Empty(model.CollectionSoilLayer);
        }
    }
}
