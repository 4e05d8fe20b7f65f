/*
 * Builds a double-headed arrow for WPF as a Line body plus two filled triangular Polygon heads,
 * one at each end. Subclasses create it through the protected constructors, which place the body
 * and set a shared brush and thickness. Moving the arrow only changes the body's endpoints; the
 * heads are rebuilt from those endpoints each time the shapes are fetched, so callers must use
 * GetArrowShapes after moving it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
namespace GeoSoilProfile.SoilViewer
{
    public class Arrow
    {
        protected Line arrowBody;
        protected Polygon arrowFirstHead;
        protected Polygon arrowSecondHead;
        /// <summary>
        /// Head scale s: each head reaches 2.5*s back along the body and s to either side, so the
        /// default 2 gives heads 5 long and 4 wide.
        /// </summary>
        protected double arrowHeadMagicSizeField;
        protected Arrow(double X1, double Y1, double X2, double Y2)
        {
            this.arrowBody = new Line();
            this.arrowFirstHead = new Polygon();
            this.arrowSecondHead = new Polygon();
            this.arrowHeadMagicSizeField = 2;
            this.SetPosition(X1, Y1, X2, Y2);
            this.SetStroke(new SolidColorBrush(Colors.Gray));
            this.SetStrokeThickness(1);
        }
        protected Arrow(double X1, double Y1, double X2, double Y2, ViewerSettings vSettings)
        {
            this.arrowBody = new Line();
            this.arrowFirstHead = new Polygon();
            this.arrowSecondHead = new Polygon();
            this.arrowHeadMagicSizeField = 2;
            this.SetPosition(X1, Y1, X2, Y2);
            this.SetStroke(vSettings.arrowBrush);
            this.SetStrokeThickness(1);
        }
        /// <summary>
        /// Moves only the body; the head polygons keep stale points until CalculateArrow runs
        /// again.
        /// </summary>
        protected virtual void SetPosition(double X1, double Y1, double X2, double Y2)
        {
            this.arrowBody.X1 = X1;
            this.arrowBody.Y1 = Y1;
            this.arrowBody.X2 = X2;
            this.arrowBody.Y2 = Y2;
        }
        public void SetStrokeThickness(int newThickness)
        {
            this.arrowBody.StrokeThickness = newThickness;
            this.arrowFirstHead.StrokeThickness = newThickness;
            this.arrowSecondHead.StrokeThickness = newThickness;
        }
        /// <summary>
        /// The same brush fills the heads as well as outlining them, so they draw as solid
        /// triangles.
        /// </summary>
        public void SetStroke(SolidColorBrush newStroke)
        {
            this.arrowBody.Stroke = newStroke;
            this.arrowFirstHead.Stroke = newStroke;
            this.arrowSecondHead.Stroke = newStroke;
            this.arrowFirstHead.Fill = newStroke;
            this.arrowSecondHead.Fill = newStroke;
        }
        protected virtual void CalculateArrow()
        {
            this.arrowFirstHead.Points.Clear();
            this.arrowSecondHead.Points.Clear();
            // Angle of the vector from the end point back to the start, so (cos, sin) points
            // inward from the end head and outward from the start head. If both ends coincide,
            // Atan2(0, 0) gives 0 and the heads face along the x axis.
            double arrowAngle = System.Math.Atan2(this.arrowBody.Y1 - this.arrowBody.Y2, this.arrowBody.X1 - this.arrowBody.X2);
            double sinacjaField = System.Math.Sin(arrowAngle);
            double cosaField = System.Math.Cos(arrowAngle);
            // For a body from (0,0) to (10,0): angle is pi, cos -1, sin 0, so this point is
            // (5,-2), the tip is (10,0) and P3 is (5,2).
            Point arrowFirstHeadP2 = new Point(this.arrowBody.X2 + (this.arrowHeadMagicSizeField * 2.5 * cosaField - this.arrowHeadMagicSizeField * sinacjaField),
                 this.arrowBody.Y2 + (this.arrowHeadMagicSizeField * 2.5 * sinacjaField + this.arrowHeadMagicSizeField * cosaField));
            Point arrowFirstHeadP1 = new Point(this.arrowBody.X2,
                 this.arrowBody.Y2);
            Point arrowFirstHeadP3 = new Point(this.arrowBody.X2 + (this.arrowHeadMagicSizeField * 2.5 * cosaField + this.arrowHeadMagicSizeField * sinacjaField),
                 this.arrowBody.Y2 - (this.arrowHeadMagicSizeField * cosaField - this.arrowHeadMagicSizeField * 2.5 * sinacjaField));
            this.arrowFirstHead.Points.Add(arrowFirstHeadP2);
            this.arrowFirstHead.Points.Add(arrowFirstHeadP1);
            this.arrowFirstHead.Points.Add(arrowFirstHeadP3);
            // Same triangle mirrored at the start: for (0,0) to (10,0) its base corners are (5,-2)
            // and (5,2) with the tip at (0,0).
            Point arrowSecondHeadP2 = new Point(this.arrowBody.X1 - (this.arrowHeadMagicSizeField * 2.5 * cosaField + this.arrowHeadMagicSizeField * sinacjaField),
                 this.arrowBody.Y1 + (this.arrowHeadMagicSizeField * cosaField - this.arrowHeadMagicSizeField * 2.5 * sinacjaField));
            Point arrowSecondHeadP1 = new Point(this.arrowBody.X1,
                 this.arrowBody.Y1);
            Point arrowSecondHeadP3 = new Point(this.arrowBody.X1 - (this.arrowHeadMagicSizeField * 2.5 * cosaField - this.arrowHeadMagicSizeField * sinacjaField),
                 this.arrowBody.Y1 - (this.arrowHeadMagicSizeField * 2.5 * sinacjaField + this.arrowHeadMagicSizeField * cosaField));
            this.arrowSecondHead.Points.Add(arrowSecondHeadP2);
            this.arrowSecondHead.Points.Add(arrowSecondHeadP1);
            this.arrowSecondHead.Points.Add(arrowSecondHeadP3);
        }
        protected virtual List<FrameworkElement> GetShapes()
        {
            // Heads are recomputed on every call so they match the body's current endpoints.
            this.CalculateArrow();
            return new List<FrameworkElement>
            {
                this.arrowFirstHead,
                 this.arrowBody,
                 this.arrowSecondHead
            };
        }
        public List<FrameworkElement> GetArrowShapes()
        {
            return this.GetShapes();
        }
        public List<FrameworkElement> GetArrowShapes(double X1, double Y1, double X2, double Y2)
        {
            this.SetPosition(X1, Y1, X2, Y2);
            return this.GetShapes();
        }
    }
}
