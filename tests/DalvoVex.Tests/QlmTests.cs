using System.Linq;
using System.Reflection;
using DalvoVex.QLM;
using QlmLicenseLib;
using Xunit;

namespace DalvoVex.Tests
{
    public class QlmTests
    {
        [Fact]
        public void ProductIsQueriedWithItsMappedIdAndVersion()
        {
            // the mapping LicenceTests writes: PRO is product 7
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LicenceTests).TypeHandle);
            QLMWrapper wrapper = QLMWrapper.GetQlm("MWF", "2024.1").Single(w => w.ProductName == "PRO");
            var qlm = (QlmLicense)typeof(QLMWrapper).GetField("qlm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
            Assert.Equal((7, "2.42"), (qlm.ProductId, qlm.AppVersion));
        }

        [Fact]
        public void TrimElipsisShortensToTheRangeWithDots()
        {
            Assert.Equal("abcd...", GeneralUtils.TrimElipsis("abcdefghijklmnop", 0, 6));
            Assert.Equal("...lmnop", GeneralUtils.TrimElipsisReverse("abcdefghijklmnop", 8));
        }

        [Fact]
        public void CsvBuilderRemovesTheWholeEntryNotPartOfAnother()
        {
            Assert.Equal("abc", CsvBuilder.From("abc b").remove_from("b").Buffer);
        }

        [Fact]
        public void UserSettingsKeepWhatIsSetWhenReadBeforeSaving()
        {
            // the user data folder LicenceTests sets
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LicenceTests).TypeHandle);
            string name = "User " + System.Guid.NewGuid();
            var settings = new UserSettings();
            settings.UserFullName = name;
            settings.UserEmail = "a@b.c";
            Assert.Equal(name, settings.UserFullName);
            settings.Save();
            Assert.Equal(name, new UserSettings().UserFullName);
        }
    }
}
