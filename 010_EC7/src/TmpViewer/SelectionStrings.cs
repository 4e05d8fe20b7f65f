namespace EC7.TmpViewer
{
    /// <summary>
    /// Names of the GeometryModel properties that Draw.DrawGeometryView reads while copying the
    /// model onto the viewer's model, to size the drawing: the length of the plan (H), its width
    /// (H1, which the section shows too), the pad thickness (ColonEdge, the height of the section
    /// and column stub) and the radius of a round pad (BF).
    /// </summary>
    public static class SelectionStrings
    {
        public const string H = "L";
        public const string H1 = "B";
        public const string ColonEdge = "h";
        public const string BF = "R";
    }
}
