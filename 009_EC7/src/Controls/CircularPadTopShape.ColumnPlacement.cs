/*
 * Keeps the pad top's geometries, pin points and section marker in step with its axes center and
 * with a rectangular or circular column. A change to the axes center moves the outer circle and
 * places the marker at that center. A column change resizes the matching geometry, resets the pin
 * points and rebuilds, centers the cross on the column, places the marker by the column's offset
 * from the axes center, and then re-lays out the dimensions.
 */
namespace EC7.Controls
{
    using System.Windows;
    using System.Windows.Media;
    using BraveRex.Controls.Primitives;
    using BraveRex.Media;
    using EC7.Media;

    public partial class CircularPadTopShape : PadTopShape
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAxesCenterChanged(Point oldValue, Point newValue)
        {
            base.OnAxesCenterChanged(oldValue, newValue);
            outerCircleGeometry.Center = newValue;
            // The marker gets the new center itself here, while the column updates pass an offset
            // instead.
            UpdateLayoutAndPlacement(sectionMarkerVisual, newValue);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnColumnRectChanged(Rect oldValue, Rect newValue)
        {
            // The geometry is updated before the dimension layout so the dimensions see the new
            // column.
            UpdateRectColumn(newValue);
            dimensionDrawer.UpdateLayout(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UpdateRectColumn(Rect newValue)
        {
            Point axesCenter;
            Vector offset;

            rectangleGeometry.Rect = newValue;
            // The pin points read ColumnRect, not newValue, so they match newValue only if the
            // property already holds it.
            UpdateRectPinPoints();

            // For a rect at (10,20) sized 40x60, this is (10,20) + 0.5*(40,60) = (30,50).
            axesCenter = newValue.TopLeft + (0.5 * (newValue.BottomRight - newValue.TopLeft));
            crossGeometry.Center = axesCenter;

            // With AxesCenter (30,40) and column center (30,50), the offset is (0,10).
            offset = axesCenter - AxesCenter;

            UpdateLayoutAndPlacement(sectionMarkerVisual, offset);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void OnColumnCircChanged(EllipseGeometry oldValue, EllipseGeometry newValue)
        {
            UpdateCircColumn(newValue);
            dimensionDrawer.UpdateLayout(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UpdateCircColumn(EllipseGeometry newValue)
        {
            Point axesCenter;
            Vector offset;

            innerCircleGeometry.RadiusX = newValue.RadiusX;
            innerCircleGeometry.RadiusY = newValue.RadiusY;
            innerCircleGeometry.Center = newValue.Center;

            // The pin points read ColumnCirc, not newValue.
            UpdateCircPinPoints();

            axesCenter = newValue.Center;
            crossGeometry.Center = axesCenter;

            offset = axesCenter - AxesCenter;

            UpdateLayoutAndPlacement(sectionMarkerVisual, offset);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateRectPinPoints()
        {
            // The first pin point is the axes center and the second is the column center.
            pinPoint1.Point = AxesCenter;
            pinPoint2.Point = ColumnRect.TopLeft + (0.5 * (ColumnRect.BottomRight - ColumnRect.TopLeft));

            pinPoint3.Point = ColumnRect.TopLeft;
            pinPoint4.Point = ColumnRect.TopRight;
            pinPoint5.Point = ColumnRect.BottomLeft;
            pinPoint6.Point = ColumnRect.BottomRight;

            Rebuild();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateCircPinPoints()
        {
            pinPoint1.Point = AxesCenter;
            pinPoint2.Point = ColumnCirc.Center;

            // These two pin points are the left and right ends of the horizontal diameter, so
            // RadiusY is not used.
            pinPoint7.Point = new Point(ColumnCirc.Center.X - ColumnCirc.RadiusX, ColumnCirc.Center.Y);
            pinPoint8.Point = new Point(ColumnCirc.Center.X + ColumnCirc.RadiusX, ColumnCirc.Center.Y);

            Rebuild();
        }
    }
}
