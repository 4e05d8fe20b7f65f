/*
 * Supplies the configuration XML embedded in this assembly to the base configuration class. It
 * also writes the chosen unit of each unit group back as a configuration option, keyed by the
 * group name. Two groups are left out of saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using EC7.Resources;
using BIMCommonUtils.Configuration;
using System.Reflection;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;

namespace EC7.ViewModels
{
    /// <summary>
    /// Class with application settings
    /// </summary>
    public class Settings : BaseApplicationConfiguration
    {
        public override byte[] GetConfigurationFile()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // GetExecutingAssembly is the assembly holding this code, so the resource must be
            // embedded there under this exact name.
            return BIMCommonUtils.Utils.GetResourceFile(assembly, "EC7.Configuration.xml");
        }
        #region UnitSettings


        private UnitSettings datasettings;

        public UnitSettings UnitSettings
        {
            get { return datasettings; }
        }

        public void SaveUnitSettings()
        {
            foreach (string group in datasettings.Dictionary.Keys)
            {
                // Keys are compared with the enum member names, so groups to skip must be stored
                // under exactly those names.
                if (group == GroupsEnum.AdditionalSeismicData.ToString())
                {
                    // Three meters: 1) Magnitude;  2),3)  Reduction Factors;
                    continue;
                }
                if (group == GroupsEnum.SectionLineDisplayData.ToString())
                {
                    // Azimut in degrees      
                    continue;
                }
                XElement element = datasettings.Dictionary[group];
                // A group element without a SelectedUnit attribute makes Attribute return null,
                // and reading Value then throws, which ends the save loop.
                string selectedUnit = element.Attribute("SelectedUnit").Value;
                SetConfigOption(group, selectedUnit);
            }
        }


        #endregion
    }
}
