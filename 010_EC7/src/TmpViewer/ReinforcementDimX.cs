/*
 * Draws a horizontal dimension mark as a WPF shape: a baseline H/4 above Point, vertical ticks and
 * outward arrowheads near both ends of the span W, a line from XTextStart to the right tick, and a
 * small square marker. The geometry is rebuilt from the current properties each time WPF reads
 * DefiningGeometry. The properties are plain CLR properties, so changing them does not trigger a
 * redraw by itself.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EC7.TmpViewer
{
	public class ReinforcementDimX : Shape
	{
		public Point Point { get; set; }

		/// <summary>
		/// Absolute x where the dimension line starts, not an offset from Point.
		/// </summary>
		public double XTextStart { get; set; }

		public double H { get; set; }

		/// <summary>
		/// Span width: each tick sits W/20 inside its end, at Point.X ± 0.45·W.
		/// </summary>
		public double W { get; set; }

		protected override Geometry DefiningGeometry
		{
			get
			{
				PathGeometry pathGeometry = new PathGeometry();
				double h = H;
				double w = W;
				// Tick and arrow sizes scale with StrokeThickness by this factor. Example: W=10,
				// H=10, Point=(0,0) and StrokeThickness=1 put the ticks at x=±4.5 on baseline
				// y=-2.5, reaching 20 above and below it, with arrow wings 6.67 long in x and 3.33
				// in y.
				double markScale = 20;
				Point point = Point;
				PathFigure pathFigure;

				// Each mark is a separate figure, so the stroke draws them without joins between
				// them.
				pathFigure = new PathFigure();
				pathFigure.StartPoint = new Point(point.X + w / 2 - (w / 20), point.Y - (h / 4) + (StrokeThickness * markScale));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X + w / 2 - (w / 20), point.Y - (h / 4) - (StrokeThickness * markScale)), true));
				pathGeometry.Figures.Add(pathFigure);

				pathFigure = new PathFigure();
				pathFigure.StartPoint = new Point(point.X - w / 2 + (w / 20), point.Y - (h / 4) + (StrokeThickness * markScale));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X - w / 2 + (w / 20), point.Y - (h / 4) - (StrokeThickness * markScale)), true));
				pathGeometry.Figures.Add(pathFigure);

				// Left arrowhead: both wings meet at the left tick on the baseline, so the tip
				// points outward.
				pathFigure = new PathFigure();
				pathFigure.StartPoint = new Point(point.X - w / 2 + (w / 20) + (StrokeThickness * markScale / 3), point.Y - (h / 4) - (StrokeThickness * markScale / 6));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X - w / 2 + (w / 20), point.Y - (h / 4)), true));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X - w / 2 + (w / 20) + (StrokeThickness * markScale / 3), point.Y - (h / 4) + (StrokeThickness * markScale / 6)), true));
				pathGeometry.Figures.Add(pathFigure);

				// Mirror of the left arrowhead, with its tip at the right tick.
				pathFigure = new PathFigure();
				pathFigure.StartPoint = new Point(point.X + w / 2 - (w / 20) - (StrokeThickness * markScale / 3), point.Y - (h / 4) - (StrokeThickness * markScale / 6));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X + w / 2 - (w / 20), point.Y - (h / 4)), true));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X + w / 2 - (w / 20) - (StrokeThickness * markScale / 3), point.Y - (h / 4) + (StrokeThickness * markScale / 6)), true));
				pathGeometry.Figures.Add(pathFigure);

				// Runs from XTextStart to the right tick. With the defaults (XTextStart=10, tick
				// at 4.5 when Point is (0,0)), it lies to the right of the span.
				pathFigure = new PathFigure();
				pathFigure.StartPoint = new Point(XTextStart, point.Y - (h / 4));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X + w / 2 - (w / 20), point.Y - (h / 4)), true));
				pathGeometry.Figures.Add(pathFigure);

				pathFigure = new PathFigure();
				// Square of side 2 (markScale/20 = 1 either way) centred at Point.X - W/5. Unlike the
				// ticks, it ignores StrokeThickness.
				pathFigure.StartPoint = new Point(point.X - (w / 5) + (markScale / 20), point.Y - (h / 4) + (markScale / 20));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X - (w / 5) + (markScale / 20), point.Y - (h / 4) - (markScale / 20)), true));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X - (w / 5) - (markScale / 20), point.Y - (h / 4) - (markScale / 20)), true));
				pathFigure.Segments.Add(new LineSegment(new Point(point.X - (w / 5) - (markScale / 20), point.Y - (h / 4) + (markScale / 20)), true));
				pathFigure.IsClosed = true;
				pathGeometry.Figures.Add(pathFigure);
				return pathGeometry;
			}
		}

		/// <summary>
		/// Moves point along dir by extrudate times dir's length, because dir is not normalised.
		/// </summary>
		private Point Extrudate(Vector dir, Point point, double extrudate)
		{
			return new Point(point.X + dir.X * extrudate, point.Y + dir.Y * extrudate);
		}

		public ReinforcementDimX()
		{
			W = 10;
			XTextStart = 10;
			H = 10;
			Point = default(Point);
		}
	}
}
