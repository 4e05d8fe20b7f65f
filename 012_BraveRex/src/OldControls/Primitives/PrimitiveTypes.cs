using System;

namespace BraveRex.OldControls.Primitives
{
    /// <summary>
    /// Specifies which visual values are scaled with the drawing.
    /// </summary>
    [Flags]
    public enum ScaleMode
    {
        /// <summary>
        /// Nothing is scaled.
        /// </summary>
        None = 0,
        /// <summary>
        /// The stroke is scaled.
        /// </summary>
        Stroke = 1,
        /// <summary>
        /// The stroke thickness is scaled.
        /// </summary>
        StrokeThikness = 2,
        /// <summary>
        /// The fill is scaled.
        /// </summary>
        Fill = 4,
        /// <summary>
        /// The foreground is scaled.
        /// </summary>
        Foreground = 8,
        /// <summary>
        /// The font size is scaled.
        /// </summary>
        FontSize = 16,
    }

    /// <summary>
    /// Specifies the side a shape is shifted to.
    /// </summary>
    public enum ShiftOffset
    {
        /// <summary>
        /// No shift.
        /// </summary>
        None = 0,
        /// <summary>
        /// Shifted to the left.
        /// </summary>
        Left = 1,
        /// <summary>
        /// Shifted to the right.
        /// </summary>
        Right = 2,
        /// <summary>
        /// Shifted to the top.
        /// </summary>
        Top = 3,
        /// <summary>
        /// Shifted to the bottom.
        /// </summary>
        Bottom = 4,
        /// <summary>
        /// The side is chosen automatically.
        /// </summary>
        Auto = 5,
    }

    /// <summary>
    /// Specifies the unit of a thickness.
    /// </summary>
    public enum ThiknessType
    {
        /// <summary>
        /// Device independent pixels.
        /// </summary>
        DeviceIndependentPixel = 0,
        /// <summary>
        /// Device pixels.
        /// </summary>
        DevicePixel = 1,
    }
}
