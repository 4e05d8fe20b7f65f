/*
 * Builds the drawing for a single pin as one WPF GeometryGroup: a circle of radius 1 centred on
 * the point, plus a horizontal and a vertical line that cross at that point. When an angle is
 * given, both lines turn about the centre. The result is exposed through Geometry.
 */
#region Using Directives

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

#endregion

namespace BraveRex.Controls.OldPrimitives
{
    /// <summary>
    /// A visual node to define a pin point, which is either singular or part of a segment.
    /// </summary>
    public class DimensionPin
    {
        #region Constructor

        /// <summary>
        /// protuberance is the full length of each cross arm, split evenly on both sides; e.g.
        /// point (10,10) with protuberance 6 gives an x line from (7,10) to (13,10) and a y line
        /// from (10,7) to (10,13).
        /// </summary>
        public DimensionPin(Point point, double protuberance, double rotateAngle = 0)
        {
            GeometryGroup geometryGroup = new GeometryGroup();

            EllipseGeometry ellipse = new EllipseGeometry();
            ellipse.RadiusX = 1;
            ellipse.RadiusY = 1;
            ellipse.Center = point;
            geometryGroup.Children.Add(ellipse);

            LineGeometry xLine = new LineGeometry();
            xLine.StartPoint = new Point(point.X - protuberance / 2, point.Y);
            xLine.EndPoint = new Point(point.X + protuberance / 2, point.Y);
            // The rotation pivots on the pin centre, so the cross stays centred; 45 degrees turns
            // it into an X. A zero angle leaves the lines axis-aligned with no transform attached.
            if (rotateAngle != 0)
            {
                RotateTransform rotateTransform = new RotateTransform(rotateAngle, point.X, point.Y);
                xLine.Transform = rotateTransform;
            }
            geometryGroup.Children.Add(xLine);

            LineGeometry yLine = new LineGeometry();
            yLine.StartPoint = new Point(point.X, point.Y - protuberance / 2);
            yLine.EndPoint = new Point(point.X, point.Y + protuberance / 2);
            if (rotateAngle != 0)
            {
                // The y line gets its own RotateTransform with the same angle and pivot as the x
                // line, so both arms turn together.
                RotateTransform rotateTransform = new RotateTransform(rotateAngle, point.X, point.Y);
                yLine.Transform = rotateTransform;
            }
            geometryGroup.Children.Add(yLine);

            // Geometry is assigned only here, so a pin's shape is fixed once it is constructed.
            this.Geometry = geometryGroup;
        }
        #endregion
        #region Public Properties

        public Geometry Geometry { get; private set; }

        #endregion
    }
}
