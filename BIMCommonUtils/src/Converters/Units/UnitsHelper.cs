using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Unit definitions and conversions. Values are held in SI base units (m, N, Pa, kg, rad, s);
    /// a unit definition is an XElement whose FACTOR is the SI value of one unit, so a value is
    /// shown as value / FACTOR, rounded and formatted by FORMAT.
    /// </summary>
    public static class UnitsHelper
    {
        private enum Kind { None, Integer, Length, Area, Inertia, Volume, Force, Moment, Stress, LinearForce, UnitWeight, Mass, Density, Angle, Time, Stiffness, ForcePerAngle }

        // key, factor, format, long name; the first unit of a kind is its metric default.
        private static readonly Dictionary<Kind, string[][]> Units = new Dictionary<Kind, string[][]>
        {
            { Kind.None, new[] { U("", "1", "F2") } },
            { Kind.Integer, new[] { U("", "1", "F0") } },
            { Kind.Length, new[] { U("m", "1", "F3", "METER"), U("cm", "0.01", "F1", "CENTIMETER"), U("mm", "0.001", "F0", "MILLIMETER"), U("ft", "0.3048", "F3", "FOOT"), U("in", "0.0254", "F2", "INCH") } },
            { Kind.Area, new[] { U("m2", "1", "F4"), U("cm2", "1E-4", "F2"), U("mm2", "1E-6", "F0"), U("ft2", "0.09290304", "F3"), U("in2", "0.00064516", "F2") } },
            { Kind.Inertia, new[] { U("m4", "1", "F6"), U("cm4", "1E-8", "F1"), U("mm4", "1E-12", "F0") } },
            { Kind.Volume, new[] { U("m3", "1", "F3"), U("dm3", "0.001", "F1"), U("cm3", "1E-6", "F0") } },
            { Kind.Force, new[] { U("kN", "1000", "F2", "KILONEWTON"), U("N", "1", "F0", "NEWTON"), U("daN", "10", "F1", "DECANEWTON"), U("MN", "1E6", "F4", "MEGANEWTON"), U("kip", "4448.2216", "F2", "KIP") } },
            { Kind.Moment, new[] { U("kN*m", "1000", "F2"), U("N*m", "1", "F0"), U("MN*m", "1E6", "F4"), U("Torque_moment", "1000", "F2"), U("kip*ft", "1355.8179", "F2") } },
            { Kind.Stress, new[] { U("kPa", "1000", "F2", "KILOPASCAL"), U("kN/m2", "1000", "F2"), U("Pa", "1", "F0", "PASCAL"), U("MPa", "1E6", "F3", "MEGAPASCAL"), U("N/mm2", "1E6", "F3"), U("ksf", "47880.259", "F3") } },
            { Kind.LinearForce, new[] { U("kN/m", "1000", "F2"), U("N/m", "1", "F0") } },
            { Kind.UnitWeight, new[] { U("kN/m3", "1000", "F2"), U("N/m3", "1", "F0") } },
            { Kind.Mass, new[] { U("kg", "1", "F1", "KILOGRAM"), U("t", "1000", "F3", "TONNE") } },
            { Kind.Density, new[] { U("kg/m3", "1", "F1"), U("t/m3", "1000", "F3") } },
            { Kind.Angle, new[] { U("Deg", "0.017453292519943295", "F2", "DEGREE"), U("rad", "1", "F4", "RADIAN") } },
            { Kind.Time, new[] { U("s", "1", "F0", "SECOND"), U("min", "60", "F1", "MINUTE"), U("h", "3600", "F2", "HOUR") } },
            { Kind.Stiffness, new[] { U("kN*m/rad", "1000", "F2"), U("N*m/rad", "1", "F0") } },
            { Kind.ForcePerAngle, new[] { U("kN/rad", "1000", "F2"), U("N/rad", "1", "F0") } },
        };

        // Imperial defaults where the group has one.
        private static readonly Dictionary<Kind, string> ImperialDefaults = new Dictionary<Kind, string>
        {
            { Kind.Length, "ft" }, { Kind.Area, "ft2" }, { Kind.Force, "kip" }, { Kind.Moment, "kip*ft" }, { Kind.Stress, "ksf" }
        };

        private static string[] U(string name, string factor, string format, string longName = null)
        {
            return new[] { name, factor, format, longName ?? name };
        }

        private static Kind KindOf(GroupsEnum g)
        {
            switch (g)
            {
                case GroupsEnum.Integer: case GroupsEnum.NONE_INT: return Kind.Integer;
                case GroupsEnum.Length: case GroupsEnum.LENGTH: case GroupsEnum.LENGTH_STANDALONE: case GroupsEnum.ConcreteDimension:
                case GroupsEnum.SectionDimension: case GroupsEnum.Displacement: case GroupsEnum.STRUCTUREUNITS: case GroupsEnum.SECTIONUNITS:
                case GroupsEnum.DISPLACEMENTUNIT: case GroupsEnum.DIMENSIONUNITSHAPE: return Kind.Length;
                case GroupsEnum.Area: case GroupsEnum.SECTIONAREAUNIT: return Kind.Area;
                case GroupsEnum.SECTIONINERTIAUNIT: return Kind.Inertia;
                case GroupsEnum.VOLUME: return Kind.Volume;
                case GroupsEnum.Force: case GroupsEnum.FORCE: case GroupsEnum.ROBOT_FORCE: case GroupsEnum.AxialForce: case GroupsEnum.FORCEUNITS:
                case GroupsEnum.Weight: case GroupsEnum.WEIGHTUNIT: return Kind.Force;
                case GroupsEnum.Torque: case GroupsEnum.Moment: case GroupsEnum.MOMENTUNIT: case GroupsEnum.ROBOT_MOMENT: case GroupsEnum.FoundProperties: return Kind.Moment;
                case GroupsEnum.Stress: case GroupsEnum.STRESS: case GroupsEnum.ROBOT_STRESS: case GroupsEnum.STRESSUNIT: case GroupsEnum.Pressure:
                case GroupsEnum.CalcProperties: return Kind.Stress;
                case GroupsEnum.LINEARFORCEUNIT: case GroupsEnum.WalingProperties: return Kind.LinearForce;
                case GroupsEnum.UNITWEIGHTUNIT: case GroupsEnum.BedProperties: return Kind.UnitWeight;
                case GroupsEnum.Mass: case GroupsEnum.MASS: case GroupsEnum.MASSUNIT: return Kind.Mass;
                case GroupsEnum.Density: case GroupsEnum.DENSITY: return Kind.Density;
                case GroupsEnum.Angle: case GroupsEnum.ANGLEUNIT: return Kind.Angle;
                case GroupsEnum.Time: return Kind.Time;
                case GroupsEnum.LINEAR_STIFFNESSUNIT: case GroupsEnum.ROTARYSTIFFNESSUNIT: case GroupsEnum.Dimension: return Kind.Stiffness;
                case GroupsEnum.FORCEPERANGLEUNIT: case GroupsEnum.Properties: return Kind.ForcePerAngle;
                default: return Kind.None;
            }
        }

        private static XElement Create(string[] unit)
        {
            string symbol = unit[0].Replace("2", "\u00B2").Replace("3", "\u00B3").Replace("4", "\u2074");
            return new XElement("Unit",
                new XAttribute("unit", unit[0]),
                new XAttribute(UnitAttributes.NAME.ToString(), unit[0]),
                new XAttribute(UnitAttributes.APPNAME.ToString(), unit[0]),
                new XAttribute(UnitAttributes.SYMBOL.ToString(), symbol),
                new XAttribute(UnitAttributes.APPSYMBOL.ToString(), symbol),
                new XAttribute(UnitAttributes.FACTOR.ToString(), unit[1]),
                new XAttribute(UnitAttributes.FORMAT.ToString(), unit[2]));
        }

        /// <summary>
        /// The default unit of a group (a new element each call), metric or imperial.
        /// </summary>
        public static XElement GetDefaultUnit(GroupsEnum group, bool imperial)
        {
            Kind kind = KindOf(group);
            string name;
            if (imperial && ImperialDefaults.TryGetValue(kind, out name))
                return GetUnitByName(group.ToString(), name);
            return Create(Units[kind][0]);
        }

        /// <summary>
        /// A new element for the unit of the group named unitName (by key, long name such as CENTIMETER, or symbol), or
        /// null when the group has no such unit (a group name that is no GroupsEnum name has none).
        /// </summary>
        public static XElement GetUnitByName(string groupName, string unitName)
        {
            GroupsEnum group;
            if (!Enum.TryParse(groupName, out group))
                return null;
            var units = Units[KindOf(group)];
            var unit = units.FirstOrDefault(u => u[0] == unitName)
                ?? units.FirstOrDefault(u => string.Equals(u[3], unitName, StringComparison.OrdinalIgnoreCase)
                    || Create(u).Attribute(UnitAttributes.SYMBOL.ToString()).Value == unitName);
            return unit == null ? null : Create(unit);
        }

        public static double GetFactor(XElement unit)
        {
            var factor = unit == null ? null : unit.Attribute(UnitAttributes.FACTOR.ToString());
            return factor == null ? 1d : double.Parse(factor.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static string GetFormat(XElement unit)
        {
            var format = unit == null ? null : unit.Attribute(UnitAttributes.FORMAT.ToString());
            return format == null ? "F2" : format.Value;
        }

        /// <summary>
        /// The value (SI) in the unit, rounded to the unit's digits.
        /// </summary>
        public static double GetDisplay(this double value, XElement unit)
        {
            double display = value / GetFactor(unit);
            int digits;
            string format = GetFormat(unit);
            if (format.Length > 1 && int.TryParse(format.Substring(1), out digits) && digits <= 15)
                display = Math.Round(display, digits);
            return display;
        }

        /// <summary>
        /// The SI value of a value given in the unit (the reverse of GetDisplay).
        /// </summary>
        public static double GetValue(double display, XElement unit)
        {
            return display * GetFactor(unit);
        }

        /// <summary>
        /// The value in the unit, formatted, followed by the unit symbol.
        /// </summary>
        public static string GetDisplayWithUnit(this double value, XElement unit)
        {
            string text = ToDisplay(value, unit);
            string symbol = GetSymbol(unit);
            return symbol.Length == 0 ? text : text + " " + symbol;
        }

        /// <summary>
        /// The value in the unit, formatted, without the unit symbol.
        /// </summary>
        public static string ToDisplay(this double value, XElement unit)
        {
            return GetDisplay(value, unit).ToString(GetFormat(unit), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The unit symbol in brackets, as written after a label; empty for no unit.
        /// </summary>
        public static string GetFormattedDisplayNameUnit(XElement unit)
        {
            string symbol = GetSymbol(unit);
            return symbol.Length == 0 ? string.Empty : "[" + symbol + "]";
        }

        public static string GetSymbol(XElement unit)
        {
            var symbol = unit == null ? null : unit.Attribute(UnitAttributes.APPSYMBOL.ToString()) ?? unit.Attribute(UnitAttributes.SYMBOL.ToString());
            return symbol == null ? string.Empty : symbol.Value;
        }

        /// <summary>
        /// The acute angle (0 to pi/2) between two lines meeting at the angle (radians).
        /// </summary>
        public static double GetSharpAngle(double angle)
        {
            angle = Math.Abs(angle) % Math.PI;
            return angle > Math.PI / 2 ? Math.PI - angle : angle;
        }
    }
}
