/*
 * Draws a plan view of a foundation and its columns onto a WPF Canvas, all in canvas units (model
 * value times scale) around a given origin. DrawFoundation first adds the outline chosen by the
 * geometry's SelectionType: a circle, a strip with gap lines, or a rectangle with dashed centre
 * axes. It then always calls DrawPads to add the column blocks on top. DrawPads hands off to
 * DrawOptimizedPads when optimization is on, and both share CreateLine and CreateCircle. Shapes
 * added later sit above earlier ones, so the order of Children.Add calls sets the layering.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using EC7.Models;
using EC7.ViewModels;
using System;

namespace EC7.TmpViewer
{
	public static partial class Draw
	{
		private static void DrawFoundation(double radius, double length, double width, double depth, GeometryModel geometry, OptimizationModal optimization, Canvas canvas, Point origin, double scale)
		{
			// The selection type picks the outline here and, through DrawPads, the pad layout as
			// well.
			SelectionTypes selectionType = geometry.SelectionType;

			// The circle is centred on the canvas middle rather than on origin, so its placement
			// depends on canvas.Width and canvas.Height having explicit values. For example,
			// radius 1 at scale 50 on a 400 by 300 canvas gives a 100 wide circle with its left
			// edge at 150 and its top at 100.
			if (selectionType == SelectionTypes.CircPadOne)
			{
				var circle = new Ellipse();
				circle.Height = radius * 2d * scale;
				circle.Width = radius * 2d * scale;
				circle.Stroke = Brushes.Black;
				circle.Fill = Brushes.LightGray;
				Canvas.SetLeft(circle, canvas.Width / 2d - radius * scale);
				Canvas.SetTop(circle, canvas.Height / 2d - radius * scale);
				canvas.Children.Add(circle);
			}
			else if (selectionType == SelectionTypes.Strip || selectionType == SelectionTypes.StepStrip || selectionType == SelectionTypes.TrapezStrip)
			{
				// Strip types draw the outer strip at origin, then step and pad bands shifted by
				// ey, then vertical gap lines on both sides of the outer band.
				var outer = new OpenRectH();
				outer.H = length * scale;
				outer.W = width * scale;
				outer.Point = origin;
				outer.Stroke = Brushes.Black;
				outer.Fill = Brushes.LightGray;
				canvas.Children.Add(outer);

				// The step band is B1 high and is added before the pad band so that the narrower
				// b1 pad is layered over it.
				if (selectionType == SelectionTypes.StepStrip || selectionType == SelectionTypes.TrapezStrip)
				{
					var step = new OpenRectH();
					step.H = geometry.B1 * scale;
					step.W = width * scale;
					// Subtracting ey times scale moves the band up on screen for positive ey,
					// because WPF canvas Y grows downward.
					step.Point = new Point(origin.X, origin.Y - geometry.ey * scale);
					step.Stroke = Brushes.Black;
					step.Fill = Brushes.LightGray;
					canvas.Children.Add(step);
				}

				var pad = new OpenRectH();
				pad.H = geometry.b1 * scale;
				pad.W = width * scale;
				pad.Point = new Point(origin.X, origin.Y - geometry.ey * scale);
				pad.Stroke = Brushes.Black;
				pad.Fill = Brushes.LightGray;
				canvas.Children.Add(pad);

				// Both gap lines span the full outer height at X equal to outer.Point.X minus and
				// plus half of outer.W, which treats outer.Point as the band's centre.
				Point leftCenter = outer.Point;
				var leftGap = new GapLine(
					new Point(leftCenter.X - outer.W / 2d, outer.Point.Y - outer.H / 2d),
					new Point(outer.Point.X - outer.W / 2d, outer.Point.Y + outer.H / 2d));
				leftGap.Stroke = Brushes.Black;
				canvas.Children.Add(leftGap);

				Point rightCenter = outer.Point;
				var rightGap = new GapLine(
					new Point(rightCenter.X + outer.W / 2d, outer.Point.Y - outer.H / 2d),
					new Point(outer.Point.X + outer.W / 2d, outer.Point.Y + outer.H / 2d));
				rightGap.Stroke = Brushes.Black;
				canvas.Children.Add(rightGap);
			}
			else
			{
				// Any other selection type falls back to a plain rectangle centred on origin, with
				// dashed axes through its centre.
				var rect = new Rect();
				rect.H = length * scale;
				rect.W = width * scale;
				rect.Point = origin;
				rect.Stroke = Brushes.Black;
				rect.Fill = Brushes.LightGray;
				canvas.Children.Add(rect);

				Point center = rect.Point;
				// The horizontal axis runs from the left edge to the right edge at the centre's Y.
				// The vertical axis below runs from the top edge to the bottom edge at the
				// centre's X.
				var horizontal = new DashedLine(
					new Point(center.X - rect.W / 2d, rect.Point.Y),
					new Point(rect.Point.X + rect.W / 2d, rect.Point.Y));
				horizontal.Stroke = Brushes.Black;
				canvas.Children.Add(horizontal);

				center = rect.Point;
				var vertical = new DashedLine(
					new Point(center.X, rect.Point.Y - rect.H / 2d),
					new Point(rect.Point.X, rect.Point.Y + rect.H / 2d));
				vertical.Stroke = Brushes.Black;
				canvas.Children.Add(vertical);
			}

			// Pads are drawn last so they appear above the outline.
			DrawPads(geometry, optimization, canvas, origin, scale);
		}

		private static void DrawPads(GeometryModel geometry, OptimizationModal optimization, Canvas canvas, Point origin, double scale)
		{
			// The optimized layout replaces the geometry offsets entirely, so the method returns
			// to avoid drawing both sets.
			if (optimization.IsOptimization)
			{
				DrawOptimizedPads(geometry, optimization, canvas, origin, scale);
				return;
			}

			// These values are shared by the trapezoid cases. The half sizes of the column block
			// (L1, B1) and of the foundation (L, B) give the corners that the four slope lines
			// join.
			double padY = origin.Y - geometry.ey * scale;
			double halfColumnL = geometry.L1 / 2d * scale;
			double halfColumnB = geometry.B1 / 2d * scale;
			double halfL = geometry.L / 2d * scale;
			double halfB = geometry.B / 2d * scale;
			double columnX;

			// Strip types and any value without a case add no pads.
			switch (geometry.SelectionType)
			{
				case SelectionTypes.PadOne:
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex1 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.StepPadOne:
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex1 * scale, padY), geometry.B1 * scale, geometry.L1 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex1 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.TrapezPadOne:
					columnX = origin.X + geometry.ex1 * scale;
					// Each line joins a corner of the column block to the matching foundation
					// corner, with L along X and B along Y. For example, with L 2, B 1.5, L1 0.6,
					// B1 0.5, ex1 0.1, ey 0 and scale 100, this line runs from (origin.X-20,
					// origin.Y+25) to (origin.X-100, origin.Y+75).
					canvas.Children.Add(CreateLine(new Point(columnX - halfColumnL, padY + halfColumnB), new Point(origin.X - halfL, origin.Y + halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX - halfColumnL, padY - halfColumnB), new Point(origin.X - halfL, origin.Y - halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX + halfColumnL, padY + halfColumnB), new Point(origin.X + halfL, origin.Y + halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX + halfColumnL, padY - halfColumnB), new Point(origin.X + halfL, origin.Y - halfB)));
					canvas.Children.Add(CreateRect(new Point(columnX, padY), geometry.B1 * scale, geometry.L1 * scale));
					canvas.Children.Add(CreateRect(new Point(columnX, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.PadTwo:
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex2 * scale, padY), geometry.b2 * scale, geometry.l2 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex1 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.StepPadTwo:
					// In the two-column layouts, the step block is centred at ex1 plus ex2 and
					// drawn first. The two columns then go at their own offsets on top of it.
					canvas.Children.Add(CreateRect(new Point(origin.X + (geometry.ex1 + geometry.ex2) * scale, padY), geometry.B1 * scale, geometry.L1 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex2 * scale, padY), geometry.b2 * scale, geometry.l2 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex1 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.TrapezPadTwo:
					columnX = origin.X + (geometry.ex1 + geometry.ex2) * scale;
					canvas.Children.Add(CreateLine(new Point(columnX - halfColumnL, padY + halfColumnB), new Point(origin.X - halfL, origin.Y + halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX - halfColumnL, padY - halfColumnB), new Point(origin.X - halfL, origin.Y - halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX + halfColumnL, padY + halfColumnB), new Point(origin.X + halfL, origin.Y + halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX + halfColumnL, padY - halfColumnB), new Point(origin.X + halfL, origin.Y - halfB)));
					canvas.Children.Add(CreateRect(new Point(columnX, padY), geometry.B1 * scale, geometry.L1 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex2 * scale, padY), geometry.b2 * scale, geometry.l2 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex1 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.CircPadOne:
					if (geometry.isCircCol)
					{
						// This branch passes model values times 100 as offsets instead of using
						// scale, and CreateCircle applies its own fixed factor to D.
						canvas.Children.Add(CreateCircle(new Point(origin.X, origin.Y), geometry.D, geometry.ex1 * 100d, geometry.ey * 100d));
					}
					else
					{
						canvas.Children.Add(CreateRect(new Point(origin.X + geometry.ex1 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					}
					break;
			}
		}

		private static void DrawOptimizedPads(GeometryModel geometry, OptimizationModal optimization, Canvas canvas, Point origin, double scale)
		{
			// The layout mirrors DrawPads, but positions and the step block size come from the
			// optimized values (ex10, ex20, ey0, L10, B10, L0, B0). Column sizes b1, l1, b2 and l2
			// still come from geometry.
			double padY = origin.Y - optimization.ey0 * scale;
			double halfColumnL = optimization.L10 / 2d * scale;
			double halfColumnB = optimization.B10 / 2d * scale;
			double halfL = optimization.L0 / 2d * scale;
			double halfB = optimization.B0 / 2d * scale;
			double columnX;

			switch (geometry.SelectionType)
			{
				case SelectionTypes.PadOne:
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex10 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.CircPadOne:
					if (geometry.isCircCol)
					{
						// The circular column keeps using geometry.ex1 and geometry.ey, not the
						// optimized offsets.
						canvas.Children.Add(CreateCircle(new Point(origin.X, origin.Y), geometry.D, geometry.ex1 * 100d, geometry.ey * 100d));
					}
					else
					{
						canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex10 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					}
					break;

				case SelectionTypes.StepPadOne:
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex10 * scale, padY), optimization.B10 * scale, optimization.L10 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex10 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.TrapezPadOne:
					columnX = origin.X + optimization.ex10 * scale;
					canvas.Children.Add(CreateLine(new Point(columnX - halfColumnL, padY + halfColumnB), new Point(origin.X - halfL, origin.Y + halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX - halfColumnL, padY - halfColumnB), new Point(origin.X - halfL, origin.Y - halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX + halfColumnL, padY + halfColumnB), new Point(origin.X + halfL, origin.Y + halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX + halfColumnL, padY - halfColumnB), new Point(origin.X + halfL, origin.Y - halfB)));
					canvas.Children.Add(CreateRect(new Point(columnX, padY), optimization.B10 * scale, optimization.L10 * scale));
					canvas.Children.Add(CreateRect(new Point(columnX, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.PadTwo:
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex20 * scale, padY), geometry.b2 * scale, geometry.l2 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex10 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.StepPadTwo:
					canvas.Children.Add(CreateRect(new Point(origin.X + (optimization.ex10 + optimization.ex20) * scale, padY), optimization.B10 * scale, optimization.L10 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex20 * scale, padY), geometry.b2 * scale, geometry.l2 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex10 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;

				case SelectionTypes.TrapezPadTwo:
					columnX = origin.X + (optimization.ex10 + optimization.ex20) * scale;
					canvas.Children.Add(CreateLine(new Point(columnX - halfColumnL, padY + halfColumnB), new Point(origin.X - halfL, origin.Y + halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX - halfColumnL, padY - halfColumnB), new Point(origin.X - halfL, origin.Y - halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX + halfColumnL, padY + halfColumnB), new Point(origin.X + halfL, origin.Y + halfB)));
					canvas.Children.Add(CreateLine(new Point(columnX + halfColumnL, padY - halfColumnB), new Point(origin.X + halfL, origin.Y - halfB)));
					canvas.Children.Add(CreateRect(new Point(columnX, padY), optimization.B10 * scale, optimization.L10 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex20 * scale, padY), geometry.b2 * scale, geometry.l2 * scale));
					canvas.Children.Add(CreateRect(new Point(origin.X + optimization.ex10 * scale, padY), geometry.b1 * scale, geometry.l1 * scale));
					break;
			}
		}

		/// <summary>
		/// Line coordinates are relative to the line's own canvas position, which is left unset.
		/// The start and end points therefore act as canvas coordinates.
		/// </summary>
		private static Line CreateLine(Point start, Point end)
		{
			var line = new Line();
			line.Stroke = Brushes.Black;
			line.X1 = start.X;
			line.Y1 = start.Y;
			line.X2 = end.X;
			line.Y2 = end.Y;
			return line;
		}

		/// <summary>
		/// The diameter is multiplied by a fixed 100 to get the width, whatever the drawing scale
		/// is. The circle is then shifted from centre by half of each offset.
		/// </summary>
		private static Ellipse CreateCircle(Point center, double diameter, double offsetY, double offsetX)
		{
			var circle = new Ellipse();
			circle.Width = diameter * 50d * 2d;
			circle.Height = circle.Width;
			circle.Stroke = Brushes.Black;
			circle.Fill = Brushes.LightGray;

			// Both branches compute center.X minus the radius minus offsetX/2, because adding
			// Math.Abs of a negative offset equals subtracting it. For example, diameter 0.4 at
			// center.X 200 gives a width of 40. Then offsetX 20 gives left 170, and offsetX -20
			// gives left 190.
			if (offsetX > 0d)
			{
				Canvas.SetLeft(circle, center.X - diameter * 50d - offsetX / 2d);
			}
			else
			{
				Canvas.SetLeft(circle, center.X - diameter * 50d + Math.Abs(offsetX) / 2d);
			}

			// Both branches compute center.Y minus the radius plus offsetY/2, so a positive
			// offsetY moves the circle down. A zero offset takes the else branch and centres the
			// circle exactly.
			if (offsetY > 0d)
			{
				Canvas.SetTop(circle, center.Y - diameter * 50d + offsetY / 2d);
			}
			else
			{
				Canvas.SetTop(circle, center.Y - diameter * 50d - Math.Abs(offsetY) / 2d);
			}

			return circle;
		}
	}
}
