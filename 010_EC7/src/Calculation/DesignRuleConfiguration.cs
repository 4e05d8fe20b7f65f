using System;

namespace EC7.Calculation
{
    /// <summary>
    /// The design rules the calculation follows, as configured for the program.
    /// </summary>
    public static class ConfigurationProvider
    {
        public static ConfigurationState ConfigurationState { get; } = new ConfigurationState();
    }

    /// <summary>
    /// The configuration in force.
    /// </summary>
    public class ConfigurationState
    {
        public DesignConfiguration CurrentConfiguration { get; set; } = new DesignConfiguration();
    }

    /// <summary>
    /// One configuration: the version of the design rules ("T2004": EN 1992-1-1:2004, which the
    /// checks of this program follow; "T2000": the earlier rules, with the minimum steel of strip
    /// footings).
    /// </summary>
    public class DesignConfiguration
    {
        public string DesignRuleVersion { get; set; } = nameof(IfLBurrond.EBurrondType.T2004);
    }

    /// <summary>
    /// The rule type a design rule version names.
    /// </summary>
    public static class IfLBurrond
    {
        public enum EBurrondType
        {
            T2000,
            T2004
        }

        /// <summary>
        /// The rule type of a version such as "T2004"; a version this program does not know is
        /// read as the current rules, T2004.
        /// </summary>
        public static EBurrondType GetBurrond44Type(string designRuleVersion)
        {
            EBurrondType type;
            return Enum.TryParse(designRuleVersion, out type) ? type : EBurrondType.T2004;
        }
    }
}
