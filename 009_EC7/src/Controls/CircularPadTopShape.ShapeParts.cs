/*
 * Rebuilds the pad-top drawing for either a circular or a rectangular column. It first removes any
 * parts and dimensions left by an earlier call, then adds the outline, a cross and an axial-line
 * visual. Next it computes the column from `data`, refreshes the pin points and creates dimensions
 * between them. Finally it initializes the dimension drawer.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using BraveRex.Media;
using EC7.Media;

namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupShapeParts(bool circular)
        {
            ObservableDimensionCollection dimensions;
            {
                // Both modes' parts are removed by key whatever `circular` is, so the method can
                // be called again to switch modes without parts building up.
                RemoveShapePartIfAny(@"Circ", geometries);
                RemoveShapePartIfAny(@"Rect", geometries);
                RemoveShapePartIfAny(@"Cross", decorations);
                RemoveShapePartIfAny(@"AxialLine", decorations);
                dimensionDrawer.Dimensions.Clear();
                dimensionLabels.Clear();
            }
            if (circular)
            {
                // The key matches the one removed above, and the outline is drawn with the
                // axial-line pen and the shape's fill.
                InputShape.AddShapePart(new KeyValuePair<string, Geometry>(@"Circ", innerCircleGeometry), AxialLinePen, Fill, geometries);
            }
            else
            {
                InputShape.AddShapePart(new KeyValuePair<string, Geometry>(@"Rect", rectangleGeometry), AxialLinePen, Fill, geometries);
            }
            {
                // The cross and the axial line are added in both modes, after the outline.
                decorations.Add(new GeometryShapePart(@"Cross", crossGeometry) { Pen = AxialLinePen });
                decorations.Add(new VisualShapePart(@"AxialLine", sectionMarkerVisual));
            }
            if (circular)
            {
                // Pin points are refreshed before any dimension is created, because each dimension
                // is built from the current `pinPoint` fields.
                ColumnCirc = CalculateCircColumn(data.R, data.ex1, data.ey, data.r1);
                UpdateCircPinPoints();
                dimensions = dimensionDrawer.Dimensions;
                dimension1 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰﾎﾟ-v", pinPoint2, pinPoint1, new Vector(1, 0));
                dimension2 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰ下ﾛ-v", pinPoint1, pinPoint2, new Vector(0, -1));
                // This dimension uses the same pin pair as `dimension2`, which runs from
                // `pinPoint1` to `pinPoint2`, but it is created as rotatable and takes no
                // direction vector.
                dimension3 = CreateRotateableDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰ下ﾛ-h", pinPoint1, pinPoint2);
                dimension4 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰ径-h", pinPoint7, pinPoint8);
                dimension5 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"立ｰﾎﾟ-h", pinPoint2, pinPoint9);
            }
            else
            {
                // This mode uses `l1` and `b1` instead of `r1`, and it assigns `dimension6` and
                // `dimension7` but not `dimension4`.
                ColumnRect = CalculateRectColumn(data.R, data.ex1, data.ey, data.l1, data.b1);
                UpdateRectPinPoints();
                dimensions = dimensionDrawer.Dimensions;
                dimension1 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"幅-v", pinPoint2, pinPoint1, new Vector(1, 0));
                dimension2 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"左上ﾛ-v", pinPoint1, pinPoint2, new Vector(0, -1));
                dimension3 = CreateRotateableDimension(CreateDimension, null, dimensions, dimensionLabels, @"左上ﾛ-h", pinPoint1, pinPoint2);
                dimension6 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"幅-h", pinPoint3, pinPoint4);
                dimension7 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"左右ﾎﾟ-h", pinPoint4, pinPoint6);
                dimension5 = CreateDimension(CreateDimension, null, dimensions, dimensionLabels, @"左右ﾎﾟ-v", pinPoint2, pinPoint9);
            }
            // `Initialize` runs only after every dimension has been added to the collection.
            dimensionDrawer.Initialize();
        }
    }
}
