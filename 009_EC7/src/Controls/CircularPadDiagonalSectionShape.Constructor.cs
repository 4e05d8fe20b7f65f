using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BraveRex.Controls.Primitives;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        /// <summary>
        /// The column and the diagonal are drawn with the pad's section; the pad's width (2R) and
        /// the column's distance from the pad's centre along the diagonal (exy) are dimensioned.
        /// </summary>
        public CircularPadDiagonalSectionShape()
        {
            AddShapePart(new KeyValuePair<string, Geometry>("Column", columnGeometry), Pen, Fill, geometries);
            decorations.Add(new GeometryShapePart("Diagonal", diagonalGeometry) { Pen = AxialLinePen });
            RDimension = CreateDimension<DirectDimension>(CreateDirectDimension, null, dimensionDrawer.Dimensions, dimensionLabels, "R", leftPin, rightPin, new Vector(1, 0));
            e1Dimension = CreateDimension<Dimension>(CreateDimension, null, dimensionDrawer.Dimensions, dimensionLabels, ModeExy, centerPin, bottomPin, new Vector(1, 0));
        }

        /// <summary>The column's section: across the diagonal, 2·r1 for a round column, sqrt(l1² + b1²) for a rectangular one.</summary>
        private Rect CalculateColumn() =>
            isCircCol ? CalculateColumnRect(data.R, data.ex1, data.ey, data.r1) : CalculateColumnRect(data.R, data.ex1, data.ey, data.l1, data.b1);

        private static void Onr1Changed(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CircularPadDiagonalSectionShape item = o as CircularPadDiagonalSectionShape;
            if (item != null) item.Onr1Changed((double)e.NewValue);
        }

        private static object OnCoercer1(DependencyObject o, object value) => CoerceDimension((double)value);

        private void Onex1Changed(double value)
        {
            double newValue = ScaleValue(value);
            double oldValue = data.ex1;
            data.ex1 = newValue;
            Onex1Changed(oldValue, newValue);
        }

        private void OnFlagChanged(bool newValue)
        {
            bool oldValue = data.isCircCol;
            data.isCircCol = newValue;
            OnisCircColChanged(oldValue, newValue);
        }
    }
}
