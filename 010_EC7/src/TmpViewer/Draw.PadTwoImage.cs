/*
 * Renders a dimensioned drawing of a geometry model to image bytes. Model sizes are scaled into
 * canvas units, then a filled footing with two columns and two side parts is placed on a WPF
 * canvas, along with dashed axes, open outlines and gap lines, and dimension lines are drawn onto
 * the same canvas. Every position comes from the footing's centre or from baseLine, so the footing
 * must be placed before anything reads footing.Point. The finished canvas is wrapped in a viewbox,
 * laid out and saved to a byte array.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;
using static System.Math;

using EC7.Models;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace EC7.TmpViewer;

public static partial class Draw
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static byte[] PadTwoDrawViewImage(GeometryModel vmodel)
	{
		// A null model gives null instead of an image, so callers must check the result.
		if (vmodel == null)
		{
			return null;
		}

		/* 画布 */
		var canvas = new Canvas();

		/* 放大系数 */
		var scale = 100.0;

		// Margin between drawing parts, 1.5 model units. With scale = 100 it is 150 px; every
		// dimension offset below is a fraction of it.
		var margin = 1.5 * scale;
		// Each model value is multiplied by the scale. For example, B = 0.5 gives a thickness of
		// 50 and H = 0.4 gives a sideHeight of 40, the numbers used in the examples here.
		var thickness = vmodel.B * scale;
		var sideHeight = vmodel.H * scale;
		var leftOffset = vmodel.e1 * scale;
		var rightOffset = vmodel.e2 * scale;
		var rise = vmodel.h1 * scale;
		var length = vmodel.D2 * scale;
		var leftHeight = vmodel.b1 * scale;
		var leftWidth = vmodel.a1 * scale;
		var rightHeight = vmodel.b2 * scale;
		var rightWidth = vmodel.a2 * scale;

		canvas.Children.Clear();
		// Same example: 2 × 150 + Max(50, 100) = 400. The top and bottom margins are each one margin;
		// the middle band is the taller of the footing and 2.5 × sideHeight.
		canvas.Height = 2.0 * margin + Max(thickness, sideHeight * 2.5);
		// Room for the footing, both side parts (each as wide as the footing thickness) and four
		// margins. With D2 = 3 and B = 0.5 this is 600 + 300 + 100 = 1000.
		canvas.Width = 4.0 * margin + length + 2.0 * thickness;

		// baseLine is the y of the bottom of the footing and of both side parts. WPF y grows
		// downward, so shapes above it have smaller y. In the example it is 150 + 100 = 250,
		// leaving the last 150 below it for dimensions.
		var baseLine = margin + Max(thickness, sideHeight * 2.5);

		/* 基础 */
		var footing = new Rect();
		footing.H = thickness;
		footing.W = length;
		// Point is used as a shape's centre: edges are found below as Point ± W/2 and Point ± H/2.
		// The footing is centred across the canvas with its bottom on baseLine. In the example its
		// centre is (500, 225), spanning x 350..650 and y 200..250.
		footing.Point = new Point(canvas.Width / 2.0, baseLine - thickness / 2.0);
		footing.Stroke = Brushes.Black;
		footing.Fill = Brushes.Gray;
		canvas.Children.Add(footing);

		/* 左柱 */
		var leftColumn = new Rect();
		leftColumn.H = leftHeight;
		leftColumn.W = leftWidth;
		// Column centres are moved from the footing centre by e1 or e2 horizontally and raised by
		// h1, so both columns share one centre y. A negative offset puts a column left of centre.
		leftColumn.Point = new Point(footing.Point.X + leftOffset, footing.Point.Y - rise);
		leftColumn.Stroke = Brushes.Black;
		leftColumn.Fill = Brushes.Gray;
		canvas.Children.Add(leftColumn);

		/* 右柱 */
		var rightColumn = new Rect();
		rightColumn.H = rightHeight;
		rightColumn.W = rightWidth;
		rightColumn.Point = new Point(footing.Point.X + rightOffset, footing.Point.Y - rise);
		rightColumn.Stroke = Brushes.Black;
		rightColumn.Fill = Brushes.Gray;
		canvas.Children.Add(rightColumn);

		/* 虚线 */
		var columnAxis = new DashedLine(leftColumn.Point, rightColumn.Point);
		columnAxis.Stroke = Brushes.Black;
		canvas.Children.Add(columnAxis);

		// This axis and the next cross at the footing centre. One spans the full length at
		// mid-height, the other the full thickness at mid-width.
		var horizontalAxis = new DashedLine(
			new Point(footing.Point.X - footing.W / 2.0, footing.Point.Y),
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y));
		horizontalAxis.Stroke = Brushes.Black;
		canvas.Children.Add(horizontalAxis);

		var verticalAxis = new DashedLine(
			new Point(footing.Point.X, footing.Point.Y - footing.H / 2.0),
			new Point(footing.Point.X, footing.Point.Y + footing.H / 2.0));
		verticalAxis.Stroke = Brushes.Black;
		canvas.Children.Add(verticalAxis);

		/* 左侧 */
		var leftPart = new Rect();
		leftPart.H = sideHeight;
		leftPart.W = thickness;
		// Centre of the left part is past the footing's left edge by the margin plus half its
		// own width. Its bottom is on baseLine.
		leftPart.Point = new Point(footing.Point.X - length / 2.0 - margin - thickness / 2.0, baseLine - sideHeight / 2.0);
		leftPart.Stroke = Brushes.Black;
		leftPart.Fill = Brushes.Gray;
		canvas.Children.Add(leftPart);

		var leftOpen = new OpenRect();
		leftOpen.H = sideHeight;
		leftOpen.W = leftHeight;
		// The open outline sits directly on the left part: its centre is sideHeight above the
		// part's centre. With the example heights it spans y 170..210, above the part's 210..250.
		// It is moved left by rise and is as wide as the left column's height b1.
		leftOpen.Point = new Point(leftPart.Point.X - rise, leftPart.Point.Y - sideHeight);
		leftOpen.Stroke = Brushes.Black;
		canvas.Children.Add(leftOpen);

		// Runs along the open outline's top edge, the same span measured by one of the upward
		// dimensions at the end.
		var leftGap = new GapLine(
			new Point(leftOpen.Point.X - leftOpen.W / 2.0, leftOpen.Point.Y - leftOpen.H / 2.0),
			new Point(leftOpen.Point.X + leftOpen.W / 2.0, leftOpen.Point.Y - leftOpen.H / 2.0));
		leftGap.Stroke = Brushes.Black;
		canvas.Children.Add(leftGap);

		// Ends at Point.Y + H, which equals the left part's centre y, so the axis runs from the
		// outline's top down to the part's mid-height.
		var leftOpenAxis = new DashedLine(
			new Point(leftOpen.Point.X, leftOpen.Point.Y - leftOpen.H / 2.0),
			new Point(leftOpen.Point.X, leftOpen.Point.Y + leftOpen.H));
		leftOpenAxis.Stroke = Brushes.Black;
		canvas.Children.Add(leftOpenAxis);

		/* 右侧 */
		var rightPart = new Rect();
		rightPart.H = sideHeight;
		rightPart.W = thickness;
		// Mirrors the left part past the footing's right edge; in the example its centre x is 825,
		// spanning 800..850.
		rightPart.Point = new Point(footing.Point.X + length / 2.0 + margin + thickness / 2.0, baseLine - sideHeight / 2.0);
		rightPart.Stroke = Brushes.Black;
		rightPart.Fill = Brushes.Gray;
		canvas.Children.Add(rightPart);

		var rightOpen = new OpenRect();
		rightOpen.H = sideHeight;
		rightOpen.W = rightHeight;
		// Moved right by rise, where the left outline is moved left.
		rightOpen.Point = new Point(rightPart.Point.X + rise, rightPart.Point.Y - sideHeight);
		rightOpen.Stroke = Brushes.Black;
		canvas.Children.Add(rightOpen);

		var rightGap = new GapLine(
			new Point(rightOpen.Point.X - rightOpen.W / 2.0, rightOpen.Point.Y - rightOpen.H / 2.0),
			new Point(rightOpen.Point.X + rightOpen.W / 2.0, rightOpen.Point.Y - rightOpen.H / 2.0));
		rightGap.Stroke = Brushes.Black;
		canvas.Children.Add(rightGap);

		var rightOpenAxis = new DashedLine(
			new Point(rightOpen.Point.X, rightOpen.Point.Y - rightOpen.H / 2.0),
			new Point(rightOpen.Point.X, rightOpen.Point.Y + rightOpen.H));
		rightOpenAxis.Stroke = Brushes.Black;
		canvas.Children.Add(rightOpenAxis);

		// Captures canvas. Each dimension gets empty text and the same location, both in the
		// constructor and in Location1, and then draws itself on the canvas.
		void AddDimension(Point start, Point end, double offset, Dimension.DimmLocation location)
		{
			var dimension = new Dimension(start, end, offset, "", location);
			dimension.Location1 = location;
			dimension.Draw(canvas);
		}

		/* ---------- 基础 ---------- 标注 */
		AddDimension(
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y - footing.H / 2.0),
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y + footing.H / 2.0),
			margin / 3.0 * 2.0, Dimension.DimmLocation.VerticalRight);
		// With the call above and the next one, the footing's right edge gets its full thickness
		// at 2/3 margin (100 in the example). Its two halves, split at the centre y, go at 1/3
		// margin (50), so the two chains do not overlap.
		AddDimension(
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y - footing.H / 2.0),
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y),
			margin / 3.0, Dimension.DimmLocation.VerticalRight);
		AddDimension(
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y),
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y + footing.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.VerticalRight);
		// The same split for the length along the bottom edge: the total at 100 below, and the
		// halves either side of the centre x at 50.
		AddDimension(
			new Point(footing.Point.X - footing.W / 2.0, footing.Point.Y + footing.H / 2.0),
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y + footing.H / 2.0),
			margin / 3.0 * 2.0, Dimension.DimmLocation.HorizontDown);
		AddDimension(
			new Point(footing.Point.X, footing.Point.Y + footing.H / 2.0),
			new Point(footing.Point.X + footing.W / 2.0, footing.Point.Y + footing.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontDown);
		AddDimension(
			new Point(footing.Point.X - footing.W / 2.0, footing.Point.Y + footing.H / 2.0),
			new Point(footing.Point.X, footing.Point.Y + footing.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontDown);

		/* ---------- 柱 ---------- 标注 */
		var dimensionHeight = Max(rightColumn.H, leftColumn.H);
		// Both column centres share one y, so adding half the taller height gives the bottom of
		// the taller column. The three horizontal column dimensions hang from that level.
		var columnLevel = footing.Point.Y - rise + dimensionHeight / 2.0;

		// Measures from the left column centre to the footing centre, then from the footing centre
		// to the right column centre, then the whole span at twice the offset.
		AddDimension(
			new Point(leftColumn.Point.X, columnLevel),
			new Point(footing.Point.X, columnLevel),
			margin / 3.0, Dimension.DimmLocation.HorizontDown);
		AddDimension(
			new Point(footing.Point.X, columnLevel),
			new Point(rightColumn.Point.X, columnLevel),
			margin / 3.0, Dimension.DimmLocation.HorizontDown);
		AddDimension(
			new Point(leftColumn.Point.X, columnLevel),
			new Point(rightColumn.Point.X, columnLevel),
			margin / 3.0 * 2.0, Dimension.DimmLocation.HorizontDown);
		// Vertical from the right column's centre down to the footing's centre y, which equals
		// rise, placed at margin/4 (37.5) beside the column's right edge.
		AddDimension(
			new Point(rightColumn.Point.X + rightColumn.W / 2.0, rightColumn.Point.Y),
			new Point(rightColumn.Point.X + rightColumn.W / 2.0, footing.Point.Y),
			margin / 4.0, Dimension.DimmLocation.VerticalRight);

		/* ---------- 侧面 ---------- 标注 */
		AddDimension(
			new Point(rightPart.Point.X, rightPart.Point.Y),
			new Point(rightPart.Point.X + rise, rightPart.Point.Y),
			sideHeight / 4.0, Dimension.DimmLocation.HorizontDown);
		// This call and the one above measure rise, from each side part's centre out to its
		// outline's centre. They are offset by sideHeight/4 (10 in the example) rather than by a
		// fraction of margin.
		AddDimension(
			new Point(leftPart.Point.X - rise, leftPart.Point.Y),
			new Point(leftPart.Point.X, leftPart.Point.Y),
			sideHeight / 4.0, Dimension.DimmLocation.HorizontDown);

		// Each side part's bottom edge is dimensioned like the footing: full width at 2/3 margin,
		// and the two halves at 1/3 margin.
		AddDimension(
			new Point(leftPart.Point.X - leftPart.W / 2.0, leftPart.Point.Y + leftPart.H / 2.0),
			new Point(leftPart.Point.X + leftPart.W / 2.0, leftPart.Point.Y + leftPart.H / 2.0),
			margin / 3.0 * 2.0, Dimension.DimmLocation.HorizontDown);
		AddDimension(
			new Point(leftPart.Point.X, leftPart.Point.Y + leftPart.H / 2.0),
			new Point(leftPart.Point.X + leftPart.W / 2.0, leftPart.Point.Y + leftPart.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontDown);
		AddDimension(
			new Point(leftPart.Point.X - leftPart.W / 2.0, leftPart.Point.Y + leftPart.H / 2.0),
			new Point(leftPart.Point.X, leftPart.Point.Y + leftPart.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontDown);

		AddDimension(
			new Point(rightPart.Point.X - rightPart.W / 2.0, rightPart.Point.Y + rightPart.H / 2.0),
			new Point(rightPart.Point.X + rightPart.W / 2.0, rightPart.Point.Y + rightPart.H / 2.0),
			margin / 3.0 * 2.0, Dimension.DimmLocation.HorizontDown);
		AddDimension(
			new Point(rightPart.Point.X, rightPart.Point.Y + rightPart.H / 2.0),
			new Point(rightPart.Point.X + rightPart.W / 2.0, rightPart.Point.Y + rightPart.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontDown);
		AddDimension(
			new Point(rightPart.Point.X - rightPart.W / 2.0, rightPart.Point.Y + rightPart.H / 2.0),
			new Point(rightPart.Point.X, rightPart.Point.Y + rightPart.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontDown);
		// The right part's height goes along its right edge and the left part's along its left
		// edge, so each lands on the outer side.
		AddDimension(
			new Point(rightPart.Point.X + rightPart.W / 2.0, rightPart.Point.Y - rightPart.H / 2.0),
			new Point(rightPart.Point.X + rightPart.W / 2.0, rightPart.Point.Y + rightPart.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.VerticalRight);
		AddDimension(
			new Point(leftPart.Point.X - leftPart.W / 2.0, leftPart.Point.Y + leftPart.H / 2.0),
			new Point(leftPart.Point.X - leftPart.W / 2.0, leftPart.Point.Y - leftPart.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.VerticalLeft);

		/* ---------- 上方 ---------- 标注 */
		AddDimension(
			new Point(leftColumn.Point.X - leftColumn.W / 2.0, footing.Point.Y - footing.H / 2.0),
			new Point(leftColumn.Point.X + leftColumn.W / 2.0, footing.Point.Y - footing.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontUp);
		// Column widths are measured at the footing's top edge, not at the columns' own edges. The
		// outline widths are measured at their own top edges. All point upward at 1/3 margin.
		AddDimension(
			new Point(rightColumn.Point.X - rightColumn.W / 2.0, footing.Point.Y - footing.H / 2.0),
			new Point(rightColumn.Point.X + rightColumn.W / 2.0, footing.Point.Y - footing.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontUp);
		AddDimension(
			new Point(leftOpen.Point.X - leftOpen.W / 2.0, leftOpen.Point.Y - leftOpen.H / 2.0),
			new Point(leftOpen.Point.X + leftOpen.W / 2.0, leftOpen.Point.Y - leftOpen.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontUp);
		AddDimension(
			new Point(rightOpen.Point.X - rightOpen.W / 2.0, rightOpen.Point.Y - rightOpen.H / 2.0),
			new Point(rightOpen.Point.X + rightOpen.W / 2.0, rightOpen.Point.Y - rightOpen.H / 2.0),
			margin / 3.0, Dimension.DimmLocation.HorizontUp);

		/* 导出图片 */
		var viewbox = ImageGeneratorBase.GetViewboxFromCanvas(canvas);
		// The viewbox is measured and arranged at its own size, so it has a layout before it is
		// rendered; WPF does not lay out an element that is not in a window on its own.
		var size = new Size(viewbox.Width, viewbox.Height);
		viewbox.Measure(size);
		viewbox.Arrange(new System.Windows.Rect(size));
		return ImageGeneratorBase.SaveCanvasToByteArray(viewbox);
	}
}
