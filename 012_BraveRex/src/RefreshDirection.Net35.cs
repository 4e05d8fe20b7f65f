namespace BraveRex
{
    /// <summary>
    /// Specified the refresh direction
    /// </summary>
    public enum RefreshDirection
    {
        /// <summary>
        /// Refresh vertically
        /// </summary>
        Vertical,
        /// <summary>
        /// Refresh horizontally
        /// </summary>
        Horizontal,
        /// <summary>
        /// Refresh both vertically and horizontally
        /// </summary>
        Both,
    }
}
