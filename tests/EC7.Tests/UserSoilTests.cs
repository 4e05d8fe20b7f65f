using System.IO;
using System.Linq;
using EC7.ViewModels;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using Xunit;

namespace EC7.Tests
{
    public class UserSoilTests
    {
        // A soil added to the user's database and saved to a file (as the user window's Export does,
        // here in a temporary folder) is read back by the next soil page (as Import does); picked
        // for a layer as the name column does, it gives the layer its parameters.
        [SoilLayerTests.NeedsWpfFact]
        public void UserSoilIsSavedReadBackAndPicked()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string path = Path.Combine(Directory.CreateDirectory(folder).FullName, "UserSoilDatabase.bin");
            var first = new SoilViewModel(new GeoDataService());
            first.AddRowToUserDatabase(null);
            var added = first.UserDataBaseView.Last();
            added.G_C = 12;
            UserSoilDB.SaveUserSoilCollection(path, first.UserDataBaseView);

            var soil = new SoilViewModel(new GeoDataService());
            soil.UserDataBaseView = UserSoilDB.LoadUserSoilCollection(path);
            var read = soil.UserDataBaseView.Last();
            Assert.Equal(added.G_Name, read.G_Name);
            soil.DataTest[0].SetPropertyValue("G_Name", read.G_Name);
            Assert.Equal(read.G_Name, soil.DataTest[0].G_Name);
            Assert.Equal(12, soil.DataTest[0].G_C);
            Directory.Delete(folder, true);
        }
    }
}
