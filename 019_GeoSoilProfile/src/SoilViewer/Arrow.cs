using System;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Class that makes a two-headed arrow.
    /// </summary>
    public class Arrow
    {
        /// <summary>
        /// Line body of arrow.
        /// </summary>
        protected Line arrowBody;
        /// <summary>
        /// Arrow head of arrow.
        /// </summary>
        protected Polygon arrowFirstHead;

        protected Polygon arrowSecondHead;
        /// <summary>
        /// This value can ajust arrowhead size.
        /// </summary>
        protected double arrowHeadMagicSizeField;
        /// <summary>
        /// Initializes a new instance of the <see cref="Arrow"/> class.
        /// </summary>
        /// <param name="X1">The X1.</param>
        /// <param name="Y1">The Y1.</param>
        /// <param name="X2">The X2.</param>
        /// <param name="Y2">The Y2.</param>
        /// <param name="vSettings">The v settings.</param>
        protected Arrow(double X1, double Y1, double X2, double Y2, ViewerSettings vSettings)
        {
            // The shapes must exist before SetPosition and SetStroke write to them.
            arrowBody = new Line();
            arrowFirstHead = new Polygon();
            arrowSecondHead = new Polygon();
            // Head size for CalculateArrow; 2 gives heads 5 long and 4 wide.
            arrowHeadMagicSizeField = 2;
            SetPosition(X1, Y1, X2, Y2);
            SetStroke(vSettings.arrowBrush);
            SetStrokeThickness(1);
        }
        /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="X1">The X1.</param>
        /// <param name="Y1">The Y1.</param>
        /// <param name="X2">The X2.</param>
        /// <param name="Y2">The Y2.</param>
        protected virtual void SetPosition(double X1, double Y1, double X2, double Y2)
        {
            // Only the body moves here; the heads follow when GetShapes recalculates them.
            arrowBody.X1 = X1;
            arrowBody.X2 = X2;
            arrowBody.Y1 = Y1;
            arrowBody.Y2 = Y2;
        }
        /// <summary>
        /// Sets the thickness of the stroke.
        /// </summary>
        /// <param name="newThickness">The new thickness.</param>
        public void SetStrokeThickness(int newThickness)
        {
            arrowBody.StrokeThickness = newThickness;
            arrowFirstHead.StrokeThickness = newThickness;
            arrowSecondHead.StrokeThickness = newThickness;
        }
        /// <summary>
        /// Sets the stroke.
        /// </summary>
        /// <param name="newStroke">The new stroke.</param>
        public void SetStroke(SolidColorBrush newStroke)
        {
            arrowBody.Stroke = newStroke;
            arrowFirstHead.Stroke = newStroke;
            arrowSecondHead.Stroke = newStroke;
            // Heads take the same brush as their fill so they draw solid.
            arrowFirstHead.Fill = newStroke;
            arrowSecondHead.Fill = newStroke;
        }
        /// <summary>
        /// Calculates the arrow.
        /// </summary>
        protected virtual void CalculateArrow()
        {
            // Clearing keeps repeated calls from adding more corners to the same polygons.
            arrowFirstHead.Points.Clear();
            arrowSecondHead.Points.Clear();
            // Angle of the direction from the second point toward the first, so each head's base
            // lies back along the line from its tip. If both points are equal, Math.Atan2(0, 0)
            // returns 0 and both heads lie along the X axis.
            double attitude = Math.Atan2((arrowBody.Y1 - arrowBody.Y2), (arrowBody.X1 - arrowBody.X2));
            double attitudeSin = Math.Sin(attitude);
            double attitudeCos = Math.Cos(attitude);

            // Tip at the second point, base 2.5 * size back along the line, corners size to either
            // side. With size 2 the head is 5 long and 4 wide.
            Point firstCorner1 = new Point(
                                    arrowBody.X2 + (arrowHeadMagicSizeField * 2.5 * attitudeCos - arrowHeadMagicSizeField * attitudeSin),
                                    arrowBody.Y2 + (arrowHeadMagicSizeField * 2.5 * attitudeSin + arrowHeadMagicSizeField * attitudeCos));
            Point center = new Point(arrowBody.X2, arrowBody.Y2);
            Point firstCorner2 = new Point(
                                    arrowBody.X2 + (arrowHeadMagicSizeField * 2.5 * attitudeCos + arrowHeadMagicSizeField * attitudeSin),
                                    arrowBody.Y2 - (arrowHeadMagicSizeField * attitudeCos - arrowHeadMagicSizeField * 2.5 * attitudeSin));
            arrowFirstHead.Points.Add(firstCorner1);
            arrowFirstHead.Points.Add(center);
            arrowFirstHead.Points.Add(firstCorner2);

            // Same triangle mirrored: tip at the first point, base back toward the second point.
            Point secondCorner1 = new Point(
                                    arrowBody.X1 - (arrowHeadMagicSizeField * 2.5 * attitudeCos + arrowHeadMagicSizeField * attitudeSin),
                                    arrowBody.Y1 + (arrowHeadMagicSizeField * attitudeCos - arrowHeadMagicSizeField * 2.5 * attitudeSin));
            Point center2 = new Point(arrowBody.X1, arrowBody.Y1);
            Point secondCorner2 = new Point(
                                    arrowBody.X1 - (arrowHeadMagicSizeField * 2.5 * attitudeCos - arrowHeadMagicSizeField * attitudeSin),
                                    arrowBody.Y1 - (arrowHeadMagicSizeField * 2.5 * attitudeSin + arrowHeadMagicSizeField * attitudeCos));
            arrowSecondHead.Points.Add(secondCorner1);
            arrowSecondHead.Points.Add(center2);
            arrowSecondHead.Points.Add(secondCorner2);
        }
        /// <summary>
        /// Gets the shapes.
        /// </summary>
        /// <returns></returns>
        protected virtual List<FrameworkElement> GetShapes()
        {
            // Heads are rebuilt from the current body ends on every call. The same shape objects
            // are returned each time, and a WPF element can have only one parent panel at a time.
            CalculateArrow();
            return new List<FrameworkElement>() { arrowFirstHead, arrowBody, arrowSecondHead };
        }
        /// <summary>
        /// Gets the arrow shapes.
        /// </summary>
        /// <returns></returns>
        public List<FrameworkElement> GetArrowShapes()
        {
            return GetShapes();
        }
        /// <summary>
        /// Gets the arrow shapes.
        /// </summary>
        /// <param name="X1">The X1.</param>
        /// <param name="Y1">The Y1.</param>
        /// <param name="X2">The X2.</param>
        /// <param name="Y2">The Y2.</param>
        /// <returns></returns>
        public List<FrameworkElement> GetArrowShapes(double X1, double Y1, double X2, double Y2)
        {
            SetPosition(X1, Y1, X2, Y2);
            return GetShapes();
        }
    }
}
