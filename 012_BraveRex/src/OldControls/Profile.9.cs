/*
 * Builds and styles the outline geometry for a profile part drawn as a collar, tube or plate, and
 * clips or highlights the finished shape. Each builder fills the shared points list, the shared
 * path figure and geometry and the combined geometry, then sets DashedLine, and for the tube also
 * CrossDashedLine. CutByObject depends on those dashed lines and paths already existing, so it
 * must run after a builder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Xml.Linq;

//Profile

namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
        /// <summary>
        /// Traces an open figure starting Thickness to the right of startPoint and BaseSize/2 above
        /// it. Only the top edge (Thickness long) and the bottom edge (Length long) are stroked;
        /// the vertical moves are unstroked. Example: start (0,0), Thickness 10, BaseSize 40 gives
        /// (10,-20), (0,-20), (0,20), (Length,20).
        /// </summary>
        private void AddCollar(Point startPoint)
        {
            Point basePoint;
            Point point;
            LineSegment segment;
            Point dashedStart;
            Point dashedEnd;

            basePoint = new Point(startPoint.X + Thickness, startPoint.Y - BaseSize / 2);//creating base point
            points.Add(basePoint);

            point = new Point(basePoint.X - Thickness, basePoint.Y);
            points.Add(point);

            segment = new LineSegment(point, true);
            pathFigure.StartPoint = basePoint;
            pathFigure.Segments.Add(segment);

            point = new Point(point.X, point.Y + BaseSize);
            points.Add(point);
            segment = new LineSegment(point, false);
            pathFigure.Segments.Add(segment);

            point = new Point(point.X + Length, point.Y);
            points.Add(point);
            segment = new LineSegment(point, true);
            pathFigure.Segments.Add(segment);

            segment = new LineSegment(basePoint, false);
            pathFigure.Segments.Add(segment);
            pathFigure.IsClosed = false;

            pathGeometry.Figures.Add(pathFigure);
            combinedGeometry.Geometry1 = pathGeometry;

            // The dashed line runs horizontally from the X of points[1] to the X of points[0],
            // Depth/2 below their Y.
            dashedStart = new Point(points[1].X, points[1].Y + Depth / 2);
            dashedEnd = new Point(points[0].X, points[0].Y + Depth / 2);

            DashedLine = new DashedLine(dashedStart, dashedEnd);
        }

        /// <summary>
        /// Xor of the square outer rectangle with the inset rounded inner rectangle leaves only the
        /// wall. Example: BaseSize 100, Depth 60, SideThickness 5, HorizontalThickness 8 gives an
        /// inner rectangle at (5,8) of size 90 by 44.
        /// </summary>
        private void AddTube(Point startPoint)
        {
            Rect outerRect;
            Rect innerRect;
            RectangleGeometry outerGeometry;
            RectangleGeometry innerGeometry;
            Point horizontalStart;
            Point horizontalEnd;
            Point verticalStart;
            Point verticalEnd;

            outerRect = new Rect(startPoint, new Size(BaseSize, Depth));
            innerRect = new Rect(new Point(startPoint.X + SideThickness, startPoint.Y + HorizontalThickness), new Size(BaseSize - SideThickness * 2, Depth - HorizontalThickness * 2));

            outerGeometry = new RectangleGeometry(outerRect, 0, 0);
            innerGeometry = new RectangleGeometry(innerRect, CornerRadius, CornerRadius);

            combinedGeometry.GeometryCombineMode = GeometryCombineMode.Xor;
            combinedGeometry.Geometry1 = outerGeometry;
            combinedGeometry.Geometry2 = innerGeometry;

            // The order is the center, then the outer corners clockwise from top-left, then the
            // inner corners in the same order, each inset from its outer corner.
            points.Add(new Point(startPoint.X + BaseSize / 2, startPoint.Y + Depth / 2)); //center
            points.Add(startPoint);
            points.Add(new Point(startPoint.X + BaseSize, startPoint.Y));
            points.Add(new Point(startPoint.X + BaseSize, startPoint.Y + Depth));
            points.Add(new Point(startPoint.X, startPoint.Y + Depth));
            points.Add(new Point(points[1].X + SideThickness, points[1].Y + HorizontalThickness));
            points.Add(new Point(points[2].X - SideThickness, points[1].Y + HorizontalThickness));
            points.Add(new Point(points[3].X - SideThickness, points[3].Y - HorizontalThickness));
            points.Add(new Point(points[1].X + SideThickness, points[4].Y - HorizontalThickness));

            // Two center lines cross at the center: a horizontal one BaseSize wide and a vertical
            // one Depth tall.
            horizontalStart = new Point(points[0].X - BaseSize / 2, points[0].Y);
            horizontalEnd = new Point(points[0].X + BaseSize / 2, points[0].Y);

            DashedLine = new DashedLine(horizontalStart, horizontalEnd);

            verticalStart = new Point(points[0].X, points[0].Y - Depth / 2);
            verticalEnd = new Point(points[0].X, points[0].Y + Depth / 2);

            CrossDashedLine = new DashedLine(verticalStart, verticalEnd);
        }

        /// <summary>
        /// Same stroke pattern as the collar, except that the bottom edge is Thickness long and the
        /// height comes from the size argument instead of BaseSize.
        /// </summary>
        private void AddPlate(PathFigure plateFigure, Point startPoint, double size)
        {
            Point basePoint;
            Point point;
            LineSegment segment;
            Point dashedStart;
            Point dashedEnd;

            basePoint = new Point(startPoint.X + Thickness, startPoint.Y - size / 2);//creating base point
            points.Add(basePoint);

            point = new Point(basePoint.X - Thickness, basePoint.Y);
            points.Add(point);

            segment = new LineSegment(point, true);
            plateFigure.StartPoint = basePoint;
            plateFigure.Segments.Add(segment);

            point = new Point(point.X, point.Y + size);
            points.Add(point);
            segment = new LineSegment(point, false);
            plateFigure.Segments.Add(segment);

            point = new Point(point.X + Thickness, point.Y);
            points.Add(point);
            segment = new LineSegment(point, true);
            plateFigure.Segments.Add(segment);

            segment = new LineSegment(basePoint, false);
            plateFigure.Segments.Add(segment);
            plateFigure.IsClosed = false;

            pathGeometry.Figures.Add(plateFigure);
            combinedGeometry.Geometry1 = pathGeometry;
            combinedGeometry.Geometry2 = pathGeometry;

            // The vertical offset of the dashed line depends on the view: Depth/2 in side view and
            // BaseSize/2 otherwise.
            if (Viewing == ViewType.Side)
            {
                dashedStart = new Point(points[1].X, points[1].Y + Depth / 2);
                dashedEnd = new Point(points[0].X, points[0].Y + Depth / 2);
            }
            else
            {
                dashedStart = new Point(points[1].X, points[1].Y + BaseSize / 2);
                dashedEnd = new Point(points[0].X, points[0].Y + BaseSize / 2);
            }

            DashedLine = new DashedLine(dashedStart, dashedEnd);
        }

        public void CutByObject(Geometry cutObject)
        {
            RotateTransform RotationInversion;
            bool isOffset;

            // The cut shape is turned back by the profile's rotation about RelativePosition so
            // that it lines up with the unrotated paths. This replaces any transform the caller
            // had set on cutObject.
            RotationInversion = new RotateTransform(Rotation * -1, RelativePosition.X, RelativePosition.Y);

            cutObject.Transform = RotationInversion;

            profilePath.Clip = cutObject;
            fillPath.Clip = cutObject;
            outlinePath.Clip = cutObject;

            // The center dashed line is clipped only when neither offset is set.
            isOffset = OffsetX != 0 || OffsetY != 0;

            if (!isOffset)
            {
                DashedLine.Clip = cutObject;
            }

            // CrossDashedLine is set only by the tube builder, so it can be null here.
            if (CrossDashedLine != null)
            {
                CrossDashedLine.Clip = cutObject;
            }

            CutArea = cutObject;
        }

        /// <summary>
        /// The highlight is skipped unless IsSensitive is set. Otherwise the stroke and fill are
        /// swapped to the highlight brush with a stroke thickness of 5.
        /// </summary>
        private void Highlight_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsSensitive)
                return;

            profilePath.Stroke = highlightBrush;
            profilePath.Fill = highlightBrush;
            profilePath.StrokeThickness = 5;
        }
    }
}
