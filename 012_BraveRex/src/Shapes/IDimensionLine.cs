/*
 * Describes a dimension line in a drawing: its name and label text, the side it shifts to, the two
 * connection points and extension lines it joins, its direction vectors, its line geometry and the
 * start and end points of the drawn line.
 */
using System;
using System.Windows;
using System.Windows.Media;
using BraveRex.OldControls.Primitives;

namespace Shapes
{
    internal interface IDimensionLine
    {
        String Name { get; }
        String Text { get; }
        BraveRex.OldControls.Primitives.ShiftOffset ShiftAlignment { get; }
        ConnectionPoint ConnectionPoint1 { get; set; }
        ConnectionPoint ConnectionPoint2 { get; set; }
        BraveRex.OldControls.Primitives.ExtensionLine ExtensionLine1 { get; set; }
        BraveRex.OldControls.Primitives.ExtensionLine ExtensionLine2 { get; set; }
        Vector Vector { get; }
        Vector Orientation { get; }
        System.Windows.Media.LineGeometry Geometry { get; }
        Boolean RearrangeConnectionPoints(Double p0);
        Point LineStartPoint { get; }
        Point LineEndPoint { get; }
    }
}
