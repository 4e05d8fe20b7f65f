using System.Configuration;
using BraveRex.Data.Personalization;

namespace EC7.Properties
{
    /// <summary>
    /// The program's user settings: the project keeps its personalization here (CommonData reads
    /// and writes the "Personalization" entry) and the platform calls name their calculation unit.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [UserScopedSetting]
        public PersonalizationData Personalization
        {
            get => (PersonalizationData)this[nameof(Personalization)];
            set => this[nameof(Personalization)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CalculationUnitId
        {
            get => (string)this[nameof(CalculationUnitId)];
            set => this[nameof(CalculationUnitId)] = value;
        }
    }
}
