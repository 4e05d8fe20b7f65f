using System;
using System.Windows.Controls;

namespace BraveRex.OldControls
{
    /// <summary>
    /// Represents the method that handles a general event of the drawing controls.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">Information about the event.</param>
    public delegate void EventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// An interface for items that can draw themselves on a canvas.
    /// </summary>
    public interface IDraw
    {
        /// <summary>
        /// Draws the item on the specified canvas.
        /// </summary>
        /// <param name="c">The target canvas</param>
        void Draw(Canvas c);
    }

    /// <summary>
    /// Specifies the kinds of shapes of a drawing.
    /// </summary>
    public enum ShapeNames
    {
        /// <summary>
        /// A profile.
        /// </summary>
        Profile = 0,
        /// <summary>
        /// A plate.
        /// </summary>
        Plate = 1,
        /// <summary>
        /// A dimension.
        /// </summary>
        Dimmension = 2,
        /// <summary>
        /// A bolt map.
        /// </summary>
        BoltMap = 3,
        /// <summary>
        /// A weld.
        /// </summary>
        Weld = 4,
        /// <summary>
        /// A weld mark.
        /// </summary>
        WeldMark = 5,
        /// <summary>
        /// A dimension text.
        /// </summary>
        DimText = 6,
        /// <summary>
        /// A weld text.
        /// </summary>
        WeldText = 7,
        /// <summary>
        /// A section text.
        /// </summary>
        SecText = 8,
        /// <summary>
        /// A description text.
        /// </summary>
        DescText = 9,
        /// <summary>
        /// A gap line.
        /// </summary>
        GapLine = 10,
        /// <summary>
        /// A dashed line.
        /// </summary>
        DashLine = 11,
        /// <summary>
        /// A section line.
        /// </summary>
        SecLine = 12,
        /// <summary>
        /// A description line.
        /// </summary>
        DesLine = 13,
        /// <summary>
        /// The forces.
        /// </summary>
        Forces = 14,
        /// <summary>
        /// The forces text.
        /// </summary>
        ForcesText = 15,
        /// <summary>
        /// The stiffeners.
        /// </summary>
        Stiffeners = 16,
        /// <summary>
        /// A hidden shape.
        /// </summary>
        HiddenShape = 17,
    }

    /// <summary>
    /// Specifies how a drawing is zoomed.
    /// </summary>
    public enum ZoomMode
    {
        /// <summary>
        /// The drawing is shown in its actual size.
        /// </summary>
        ActualSize = 0,
        /// <summary>
        /// The drawing fills the available size.
        /// </summary>
        FillSize = 1,
    }
}
