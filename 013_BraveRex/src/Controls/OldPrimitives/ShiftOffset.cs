namespace BraveRex.Controls.OldPrimitives
{
    /// <summary>
    /// Older shift enum with a single axis per value; Auto has no counterpart in ShiftDirection.
    /// </summary>
    public enum ShiftOffset
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4,
        Auto = 5
    }
}
