/*
 * Builds the geometry of a pin marker: a circle of radius 1 at the given point, crossed by a
 * horizontal and a vertical line that are both centred on that point. The cross can optionally be
 * rotated about the point. The constructor assembles the three pieces into one GeometryGroup and
 * publishes it through Geometry, which only the constructor sets.
 */
using System.Windows;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace BraveRex.OldControls.Primitives
{
    public partial class DimensionPin
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DimensionPin(Point point, double protuberance, double rotateAngle = 0.0)
        {
            Initialize(this);
            var geometry = new GeometryGroup();
            var ellipseGeometry = new EllipseGeometry();
            ellipseGeometry.Center = point;
            ellipseGeometry.RadiusX = 1.0;
            ellipseGeometry.RadiusY = 1.0;
            // Each arm reaches protuberance/2 on either side of the point; e.g. point (10,5) with
            // protuberance 4 gives a line from (8,5) to (12,5).
            var horizontalLine = new LineGeometry
            {
                StartPoint = new Point(point.X - protuberance / 2.0, point.Y),
                EndPoint = new Point(point.X + protuberance / 2.0, point.Y)
            };
            var verticalLine = new LineGeometry
            {
                StartPoint = new Point(point.X, point.Y - protuberance / 2.0),
                EndPoint = new Point(point.X, point.Y + protuberance / 2.0)
            };
            var flag = rotateAngle == 0.0;
            if (!flag)
            {
                // Both lines pivot on the pin point itself, so the cross turns in place; the
                // circle gets no transform.
                horizontalLine.Transform = new RotateTransform(rotateAngle, point.X, point.Y);
                verticalLine.Transform = new RotateTransform(rotateAngle, point.X, point.Y);
            }
            geometry.Children.Add(ellipseGeometry);
            geometry.Children.Add(horizontalLine);
            geometry.Children.Add(verticalLine);
            this.Geometry = geometry;
        }

        public Geometry Geometry { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
    }
}
