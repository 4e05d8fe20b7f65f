// Stand-in for the BraveRex.Platform online project store (absent). There is no platform to reach:
// saving to it and browsing it find nothing. An element only carries a project's content locally.
using System.IO;

namespace BraveRex.Platform
{
    /// <summary>The program data stored with a platform element.</summary>
    public class Metadata
    {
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
