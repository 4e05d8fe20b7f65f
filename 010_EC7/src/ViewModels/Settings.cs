/*
 * Holds the application's configuration on top of BaseApplicationConfiguration. Default options
 * come from an XML resource embedded in the executing assembly. The unit choices kept in a
 * UnitSettings dictionary are written back as config options by SaveUnitSettings.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using BIMCommonUtils.Configuration;
using Units = BIMCommonUtils.Converters.Units;
using EC7;
using EC7.Common;
using GeoCommonUtils;
using BraveRex.Common;
using BraveRex.Controls.Viewers;

namespace EC7.ViewModels
{
    public class Settings : BaseApplicationConfiguration
    {

        private UnitSettings _unitSettings;

        /// <summary>
        /// The options of the named program (the entry assembly, whose name the configuration
        /// path carries) with its unit settings.
        /// </summary>
        public Settings(string assemblyName)
        {
            _unitSettings = new UnitSettings();
        }


		public override byte[] GetConfigurationFile()
		{
			// GetExecutingAssembly returns the assembly that holds this code, so the defaults are
			// read from here and not from the entry assembly.
			var assembly = Assembly.GetExecutingAssembly();

			return BIMCommonUtils.Utils.GetResourceFile(assembly, "Resources.DefaultSettings.xml");
		}

		public UnitSettings UnitSettings => _unitSettings;

		public void SaveUnitSettings()
		{
			// Each key is a unit group name; None and Unknown are skipped, so those groups never
			// become options.
			foreach (var name in _unitSettings.Dictionary.Keys)
			{
				if (name == Units.GroupsEnum.None.ToString())
				{
					continue;
				}
				if (name == Units.GroupsEnum.Unknown.ToString())
				{
					continue;
				}
				XElement node = _unitSettings.Dictionary[name];
				// Each entry needs a "unit" attribute; a missing one makes Attribute return null
				// and this line throw.
				string value = node.Attribute("unit").Value.ToString();
				this.SetConfigOption(name, value);
			}
		}
	}
}
