using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Units chosen per group, shared by every instance of the class: units read from the host
    /// program through one instance are seen by all others. A group not set yet holds its default.
    /// </summary>
    public abstract class UnitsSettingsBase : IAbstractSettings
    {
        protected static Dictionary<string, XElement> CreateDefaults()
        {
            var units = new Dictionary<string, XElement>();
            foreach (GroupsEnum group in Enum.GetValues(typeof(GroupsEnum)))
                units[group.ToString()] = UnitsHelper.GetDefaultUnit(group, false);
            return units;
        }

        public abstract Dictionary<string, XElement> ListOfProperties { get; }

        /// <summary>
        /// Sets the unit of a group by its name. rounding is the smallest step shown (0.01 gives two
        /// digits) and is used when no precision (digits) is given. An unknown unit name leaves the
        /// group unchanged.
        /// </summary>
        public void SetRobotUnit(string groupName, string unitName, double rounding, int precision = -1)
        {
            var unit = UnitsHelper.GetUnitByName(groupName, unitName);
            if (unit == null)
                return;
            if (precision < 0)
                precision = rounding > 0 ? Math.Max(0, (int)Math.Round(-Math.Log10(rounding))) : 0;
            unit.Attribute(UnitAttributes.FORMAT.ToString()).Value = "F" + precision.ToString(CultureInfo.InvariantCulture);
            ListOfProperties[groupName] = unit;
        }

        /// <summary>
        /// Sets a ready unit definition for a group.
        /// </summary>
        public void SetXElement(string groupName, XElement unit)
        {
            ListOfProperties[groupName] = unit;
        }

        /// <summary>
        /// The factor (SI value of one unit) of the unit named unitName in the group.
        /// </summary>
        public double GetUnitFactor(string groupName, string unitName)
        {
            var unit = UnitsHelper.GetUnitByName(groupName, unitName);
            if (unit == null)
                throw new UnitsHelperException(groupName + " : " + unitName + " does not exist");
            return UnitsHelper.GetFactor(unit);
        }
    }

    /// <summary>
    /// Units of the structural-analysis host program (Robot).
    /// </summary>
    public class RobotUnitSettings : UnitsSettingsBase
    {
        private static readonly Dictionary<string, XElement> units = CreateDefaults();

        public override Dictionary<string, XElement> ListOfProperties
        {
            get { return units; }
        }
    }

    /// <summary>
    /// Units of the program when it runs on its own.
    /// </summary>
    public class StandaloneUnitsSettings : UnitsSettingsBase
    {
        private static readonly Dictionary<string, XElement> units = CreateDefaults();

        public override Dictionary<string, XElement> ListOfProperties
        {
            get { return units; }
        }
    }
}
