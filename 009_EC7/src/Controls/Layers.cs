namespace EC7.Controls
{
    // DXF layer names used by the foundation shapes (FoundationShape.GetGeometriesToDXF).
    internal static class Layers
    {
        public const string ReferenceLine = "ReferenceLine";
    }

    // Names of the decoration parts looked up by name (the cross is added as "Cross").
    internal static class NameHolder
    {
        public const string decorationName = "Cross";
    }
}
