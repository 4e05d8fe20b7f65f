using System;
using System.ComponentModel;
using System.Windows.Markup;
using BraveRex.Controls.Input;

namespace BraveRex.OldControls.Input
{
    /// <summary>
    /// Specifies the mouse wheel directions that are handled.
    /// </summary>
    public enum MouseWheelDirection
    {
        /// <summary>
        /// Both wheel directions.
        /// </summary>
        Both = 0,
        /// <summary>
        /// The wheel is rotated up.
        /// </summary>
        WheelUp = 1,
        /// <summary>
        /// The wheel is rotated down.
        /// </summary>
        WheelDown = 2,
    }

    /// <summary>
    /// Specifies the modifier keys used while zooming with the mouse wheel.
    /// </summary>
    [TypeConverter(typeof(WheelZoomModifierKeysConverter))]
    [ValueSerializer(typeof(WheelZoomModifierKeysValueSerializer))]
    [Flags]
    public enum WheelZoomModifierKeys
    {
        /// <summary>
        /// The ALT key.
        /// </summary>
        Alt = 1,
        /// <summary>
        /// The CTRL key.
        /// </summary>
        Control = 2,
        /// <summary>
        /// No modifier key.
        /// </summary>
        None = 0,
    }
}
