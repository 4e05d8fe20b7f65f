/*
 * Draws a WPF shape between two points, either as a plain segment or as a path that runs a little
 * past both ends with a zigzag notch at its midpoint. The constructor fixes the endpoints, their
 * midpoint, a unit direction and its perpendicular. Each read of DefiningGeometry rebuilds the
 * shared figure from the current IsGapLine and RectDimension values, computing the six notch
 * points first when the notched form is chosen. The same figure object is reused, so its segments
 * are cleared on every rebuild.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System;
#pragma warning disable 169

namespace BraveRex.OldControls {

		public class GapLine : Shape {
			private System.Windows.Point startPoint;
			private System.Windows.Point endPoint;
			private System.Windows.Point middlePoint;
			/// <summary>
			/// Six vertices of the notched path, refilled by ComputeGapPoints before each notched
			/// rebuild.
			/// </summary>
			private List<System.Windows.Point> points = new List<System.Windows.Point>();
			private PathFigure figure = new PathFigure();
			/// <summary>
			/// Unit vector pointing from the start point toward the end point. The normal field
			/// holds the same vector turned a quarter turn.
			/// </summary>
			private System.Windows.Vector direction;
			private System.Windows.Vector normal;
			private double strokeThickness = 1;
			/// <summary>
			/// Sets how far the path overshoots each end and how far the notch runs along the line
			/// on either side of the midpoint. The notch reaches twice this far to each side of the
			/// line.
			/// </summary>
			private double rectDimension;
			private bool isGapLine;

			public double RectDimension {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get{
						return rectDimension;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set{
						rectDimension = value;
				}
			}

			public bool IsGapLine {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get{
						return isGapLine;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set{
						isGapLine = value;
				}
			}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GapLine(System.Windows.Point ps, System.Windows.Point pe)
        {
            startPoint = ps;
            endPoint = pe;
            middlePoint = MiddlePoint(ps, pe);
            // A new shape draws notched, with a notch size of 10, until IsGapLine is set to false.
            rectDimension = 10;
            isGapLine = true;
            ComputeDirection();
        }

        protected override Geometry DefiningGeometry
				{
						[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
						get{
								strokeThickness = StrokeThickness;
								if (!IsGapLine) {
									BuildStraightLine();
								} else {
									ComputeGapPoints();
									BuildGapFigure();
								}
								PathGeometry geometry = new PathGeometry();
								geometry.Figures.Add(figure);
								Tag = ShapeNames.GapLine;
								return geometry;
						}
				}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeGapPoints()
        {
            System.Windows.Point pt;
            // For start (0,0), end (100,0) and the default size 10, the six points are (-10,0),
            // (40,0), (50,-20), (50,20), (60,0) and (110,0). The path then runs from the first
            // point to the last through the notch.
            points.Clear();
            pt = OffsetPoint(direction, startPoint, -rectDimension);
            points.Add(pt);
            pt = OffsetPoint(direction, middlePoint, -rectDimension);
            points.Add(pt);
            pt = OffsetPoint(normal, middlePoint, -rectDimension * 2);
            points.Add(pt);
            pt = OffsetPoint(normal, middlePoint, rectDimension * 2);
            points.Add(pt);
            pt = OffsetPoint(direction, middlePoint, rectDimension);
            points.Add(pt);
            pt = OffsetPoint(direction, endPoint, rectDimension);
            points.Add(pt);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildGapFigure()
        {
            figure.Segments.Clear();
            figure.StartPoint = points[0];
            figure.IsClosed = false;
            for (int loop = 1; loop < points.Count; loop++)
            {
                figure.Segments.Add(new System.Windows.Media.LineSegment(points[loop], true));
            }
            // This segment is not stroked, so it moves back to the first point without drawing,
            // and the open figure shows no closing edge.
            figure.Segments.Add(new System.Windows.Media.LineSegment(points[0], false));
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComputeDirection()
        {
            // Start minus end is normalized and then negated, which gives the unit vector from
            // start to end. For example, (0,0) to (100,0) gives (1,0) with a normal of (0,1).
            double dx = startPoint.X - endPoint.X;
            double dy = startPoint.Y - endPoint.Y;
            direction = default(System.Windows.Vector);
            direction.X = dx;
            direction.Y = dy;
            direction.Normalize();
            direction.Negate();
            normal = Perpendicular(direction);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildStraightLine()
        {
            figure.Segments.Clear();
            figure.StartPoint = startPoint;
            figure.IsClosed = false;
            figure.Segments.Add(new System.Windows.Media.LineSegment(endPoint, true));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Vector Perpendicular(Vector direction)
        {
            // Turns the vector a quarter turn: (x, y) becomes (-y, x).
            return new Vector(direction.Y * -1, direction.X);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Point OffsetPoint(Vector direction, Point point, double distance)
        {
            // Moves point by distance units along direction. A negative distance moves against direction.
            return new Point(point.X + direction.X * distance, point.Y + direction.Y * distance);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Point MiddlePoint(Point pnt1, Point pnt2) {
			// Averages each coordinate, so (0,0) and (100,0) give (50,0).
			Point result2 = default(Point);
			result2.X = (pnt1.X + pnt2.X) / 2;
			result2.Y = (pnt1.Y + pnt2.Y) / 2;
			return result2;
		}
	}
}
