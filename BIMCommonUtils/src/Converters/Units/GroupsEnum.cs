namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Unit groups. Callers name a group by its enum name (ToString) as the key of the settings
    /// dictionaries; groups of one kind (length, force, ...) share their list of units.
    /// </summary>
    public enum GroupsEnum
    {
        None,
        Unknown,
        NoUnit,
        Integer,
        NONE,
        NONE_INT,
        AdditionalSeismicData,
        SectionLineDisplayData,
        Length,
        LENGTH,
        LENGTH_STANDALONE,
        ConcreteDimension,
        SectionDimension,
        Displacement,
        STRUCTUREUNITS,
        SECTIONUNITS,
        DISPLACEMENTUNIT,
        DIMENSIONUNITSHAPE,
        Area,
        SECTIONAREAUNIT,
        SECTIONINERTIAUNIT,
        VOLUME,
        Force,
        FORCE,
        ROBOT_FORCE,
        AxialForce,
        FORCEUNITS,
        Weight,
        WEIGHTUNIT,
        Torque,
        Moment,
        MOMENTUNIT,
        ROBOT_MOMENT,
        FoundProperties,
        Stress,
        STRESS,
        ROBOT_STRESS,
        STRESSUNIT,
        Pressure,
        CalcProperties,
        LINEARFORCEUNIT,
        WalingProperties,
        UNITWEIGHTUNIT,
        BedProperties,
        Mass,
        MASS,
        MASSUNIT,
        Density,
        DENSITY,
        Angle,
        ANGLEUNIT,
        Time,
        LINEAR_STIFFNESSUNIT,
        ROTARYSTIFFNESSUNIT,
        Dimension,
        FORCEPERANGLEUNIT,
        Properties
    }

    /// <summary>
    /// Attribute names of a unit definition element (XElement). NAME..FORMAT are the attributes
    /// the unit elements carry; the mixed-case names are the older spelling of the same ones.
    /// </summary>
    public enum UnitAttributes
    {
        NAME,
        FACTOR,
        APPNAME,
        SYMBOL,
        APPSYMBOL,
        FORMAT,
        Name,
        Value,
        Symbol,
        Caption,
        Description,
        Precision
    }

    /// <summary>
    /// Suffixes appended to a unit name to name a derived unit.
    /// </summary>
    public static class DefaultAttributesValues
    {
        public const string MOMENT = "*m";
        public const string AXIAL_FORCE = "/m";
    }

    /// <summary>
    /// A settings object holding the chosen unit definition per group name.
    /// </summary>
    public interface IAbstractSettings
    {
        System.Collections.Generic.Dictionary<string, System.Xml.Linq.XElement> ListOfProperties { get; }
    }

    public class UnitsHelperException : System.Exception
    {
        public UnitsHelperException(string message) : base(message)
        {
        }
    }
}
