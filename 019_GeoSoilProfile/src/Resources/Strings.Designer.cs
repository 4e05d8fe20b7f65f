// The viewer's own string table (its .resx was not in the tree): the texts that the view model and
// the level lines read. Written in the shape of a generated resource class.
namespace GeoSoilProfile.Resources
{
    using System.Globalization;
    using System.Resources;

    public class Strings
    {
        private static ResourceManager resourceMan;

        internal Strings()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("GeoSoilProfile.Resources.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        /// <summary>Caption of the question asked before user soils leave the profile.</summary>
        public static string Caption => ResourceManager.GetString("Caption", Culture);

        /// <summary>The question asked before user soils leave the profile (method B).</summary>
        public static string MessageBoxText => ResourceManager.GetString("MessageBoxText", Culture);

        /// <summary>Label of the line that closes the profile.</summary>
        public static string strEnd => ResourceManager.GetString("strEnd", Culture);
    }
}
