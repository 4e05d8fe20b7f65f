using System.Linq;
using EC7.ViewModels;
using GeoSoilProfile;
using Xunit;

namespace EC7.Tests
{
    public class Issue28UserSoilTests
    {
        // A soil added to the user's database and saved is read back from the user's soil file by
        // the next soil page; picked for a layer as the name column does, it gives the layer its
        // parameters. The soil is removed again at the end.
        [Issue27SoilTests.NeedsWpfFact]
        public void UserSoilIsSavedReadBackAndPicked()
        {
            var first = new SoilViewModel(new GeoDataService());
            first.AddRowToUserDatabase(null);
            var added = first.UserDataBaseView.Last();
            added.G_C = 12;
            first.SaveUserDatabase(null);

            var soil = new SoilViewModel(new GeoDataService());
            var read = soil.UserDataBaseView.Last();
            Assert.Equal(added.G_Name, read.G_Name);
            soil.DataTest[0].SetPropertyValue("G_Name", read.G_Name);
            Assert.Equal(read.G_Name, soil.DataTest[0].G_Name);
            Assert.Equal(12, soil.DataTest[0].G_C);

            soil.UserDataBaseView.Remove(read);
            soil.SaveUserDatabase(null);
        }
    }
}
