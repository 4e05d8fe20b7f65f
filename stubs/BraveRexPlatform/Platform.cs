// Stand-in for the BraveRex.Platform online project store (absent). There is no platform to reach:
// saving to it and browsing it find nothing. An element only carries a project's content locally.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BraveRex.Platform
{
    /// <summary>The program data stored with a platform element.</summary>
    public class Metadata
    {
        private readonly List<Program> programs = new List<Program>();

        /// <summary>The data a program of this name and version left with the element, or null.</summary>
        public Program GetProgram(string name, string version)
        {
            return programs.FirstOrDefault(p => p.Name == name && p.Version == version);
        }
    }

    /// <summary>One program's named parameters within an element's metadata.</summary>
    public class Program
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public Dictionary<string, Parameter> Parameters { get; } = new Dictionary<string, Parameter>();
    }

    /// <summary>A named value, kept as invariant text, in a group of a program's parameters.</summary>
    public class Parameter
    {
        public string Name { get; set; }
        public string Group { get; set; }
        public string Value { get; set; }

        public static explicit operator Parameter(string value) { return new Parameter { Value = value }; }
        public static explicit operator Parameter(double value) { return new Parameter { Value = value.ToString(CultureInfo.InvariantCulture) }; }
        public static explicit operator Parameter(int value) { return new Parameter { Value = value.ToString(CultureInfo.InvariantCulture) }; }
        public static explicit operator Parameter(bool value) { return new Parameter { Value = value.ToString() }; }
        public static explicit operator string(Parameter parameter) { return parameter == null ? null : parameter.Value; }
    }

    /// <summary>A project as the platform holds it: its name, unit and content.</summary>
    public class PlatformElement
    {
        public string Name { get; set; }
        public string CalculationUnitId { get; set; }
        public Stream ContentStream { get; } = new MemoryStream();
        public Metadata Metadata { get; private set; }

        public void InitMetadata(Metadata metadata)
        {
            Metadata = metadata;
        }
    }

    public static class PlatformEntry
    {
        /// <summary>No platform is reachable, so no element of the unit is found.</summary>
        public static PlatformElement LoadFromPlatform(string calculationUnitId)
        {
            return null;
        }

        /// <summary>No platform is reachable, so nothing is saved.</summary>
        public static bool? SaveToPlatform(PlatformElement element)
        {
            return false;
        }

        /// <summary>No platform is reachable, so there is nothing to choose.</summary>
        public static PlatformElement BrowsePlatform()
        {
            return null;
        }
    }
}
