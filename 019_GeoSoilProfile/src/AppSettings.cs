using System.Drawing;

namespace GeoSoilProfile
{
    /// <summary>
    /// The soil-profile settings the program shares: the colour of the profile bar in the calculation note.
    /// </summary>
    public class AppSettings
    {
        public static AppSettings Instance { get; } = new AppSettings();

        public Color BarColor { get; set; } = Color.SaddleBrown;
    }
}
