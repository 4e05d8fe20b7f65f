namespace BraveRex.Controls.Input {
    /// <summary>
    /// Identifies the direction(s) that the mouse wheel is turned.
    /// </summary>
    public enum MouseWheelDirection {

        /// <summary>
        /// The mouse wheel is turned either up or down.
        /// </summary>
        Both,

        /// <summary>
        /// The mouse wheel is turned up, i.e. away from the user.
        /// </summary>
        WheelUp,

        /// <summary>
        /// The mouse wheel is turned down, i.e. toward the user.
        /// </summary>
        WheelDown,
    }

}
