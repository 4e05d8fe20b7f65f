using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using ComponentModel = System.ComponentModel;

namespace BraveRex.Controls.Input {
    /// <summary>
    /// Identifies keyboard modifiers that may be used in conjunction with mouse wheel zooming.
    /// </summary>
    [ComponentModel.TypeConverter(typeof(WheelZoomModifierKeysConverter))]
    [ValueSerializer(typeof(WheelZoomModifierKeysValueSerializer))]
    [Flags()]
    public enum WheelZoomModifierKeys {

        /// <summary>
        /// Indicates neither the <see cref="Key.LeftCtrl"/> or the <see cref="Key.RightCtrl"/> key is being
        /// pressed when the mouse wheel is turned.
        /// </summary>
        None = 0,

        /// <summary>
        /// Indicates either the <see cref="Key.LeftCtrl"/> or the <see cref="Key.RightCtrl"/> key is being
        /// pressed when the mouse wheel is turned.
        /// </summary>
        Control = 2,

        /// <summary>
        /// Indicates either the <see cref="Key.LeftAlt"/> or the <see cref="Key.RightAlt"/> key is being
        /// pressed when the mouse wheel is turned.
        /// </summary>
        Alt = 1,
    }

}
