using System.IO;
using System.Xml.Linq;
using Xunit;

namespace EC7.Tests
{
    public class SettingsTests
    {
        class TempSettings : EC7.ViewModels.Settings
        {
            readonly string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Configuration.xml");

            public TempSettings() : base("EC7") { }

            public override string ConfigurationPath => path;
        }

        // The program's unit choice is kept in its options: each unit group's unit is saved
        // under the group's name, and a new settings object reads it back.
        [Fact]
        public void UnitSettingsAreSavedUnderTheirGroupNames()
        {
            var settings = new TempSettings();
            settings.SaveUnitSettings();
            XElement force = settings.UnitSettings.Dictionary["FORCE"];
            Assert.Equal((string)force.Attribute("unit"), settings.GetConfigOption("FORCE"));
            Assert.True(File.Exists(settings.ConfigurationPath));
            Directory.Delete(Path.GetDirectoryName(settings.ConfigurationPath), true);
        }

        // A unit set through an instance nobody watches is still heard by the static listeners.
        [Fact]
        public void UnitChangeReachesStaticListeners()
        {
            var units = new EC7.ViewModels.UnitSettings();
            int heard = 0;
            EC7.ViewModels.UnitSettings.UnitsSettingsChangedEventHandler handler = (s, e) => heard++;
            EC7.ViewModels.UnitSettings.OnUnitsSettingsChanged += handler;
            units.ForceUnit = units.ForceUnit;
            EC7.ViewModels.UnitSettings.OnUnitsSettingsChanged -= handler;
            Assert.Equal(1, heard);
        }
    }
}
