using System.Windows;

namespace GeoSoilProfile.SoilViewer.Resource
{
    /// <summary>
    /// Tells the viewer whether to redraw everything, only resize content, or update the water
    /// line.
    /// </summary>
    public enum ViewerMode : byte { DrawEverything, ResizeContent, Water }

    /// <summary>
    /// Mode values for Segment chartline.
    /// </summary>
    public enum ChartMode : byte { Kxx, Kxy, Ks, Kw }

    /// <summary>
    /// Names of shape for debugging purpose.
    /// </summary>
    public enum ShapeType : byte { LevelLine, VerticalArrow, SoilSection, ChartLine, WaterLine }
}
