/*
 * Supplies application configuration: the configuration file comes from an embedded resource of
 * the executing assembly, and SaveUnitSettings copies the Denominator of the Stress and Pressure
 * unit groups into config options.
 */
using System;
using BraveRex.Common;
using System.Reflection;
using BIMCommonUtils;
using System.Windows;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using BIMCommonUtils.Converters.Units;
using System.Windows.Markup;
using BIMCommonUtils.Configuration;

namespace EC7.ViewModels
{
    public class Settings : BaseApplicationConfiguration
    {


        public override byte[] GetConfigurationFile()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            return Utils.GetResourceFile(assembly, "EC2.Result Conditions.xml");

        }
        public UnitSettings UnitSettings
        {
            // The unit settings come from BraveRexData; this class holds none of its own.
            get { return BraveRexData.UnitSettings; }
        }

        public void SaveUnitSettings()
        {
            foreach (var rowKey in UnitSettings.Dictionary.Keys)
            {
                if (rowKey != GroupsEnum.Stress.ToString() && rowKey != GroupsEnum.Pressure.ToString()) continue;
                {
                    if (rowKey != GroupsEnum.Pressure.ToString() && rowKey != GroupsEnum.Stress.ToString()) continue;

                    var root = UnitSettings.Dictionary[rowKey];
                    // Each row is an XElement whose Denominator attribute holds the chosen unit; a
                    // row without that attribute throws a NullReferenceException here.
                    var val = root.Attribute(XName.Get("Denominator")).Value.ToString();

                    // The option key is the group name itself, such as "Stress", so each saved
                    // value stays paired with its unit group.
                    SetConfigOption(rowKey, val);
                }
            }

        }


    }



}
