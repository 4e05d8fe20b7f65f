using System.Drawing;
using BraveRex.TechnicalDrawing.Painting;

namespace BraveRex.TechnicalDrawing.Drawing
{
	/// <summary>
	/// Graphics.DrawLine forms that clip a line against a drawing area (LinePainter does the work).
	/// </summary>
	public static class GraphicsExtensions
	{
		public static void DrawLine(this Graphics g, float x0, float y0, float x1, float y1, RectangleF drawingArea, bool fNode0, bool fNode1, float tagSize, Pen inside, Pen outside)
		{
			LinePainter.DrawLine(g, x0, y0, x1, y1, drawingArea, fNode0, fNode1, tagSize, inside, outside);
		}

		public static void DrawLine(this Graphics g, float x0, float y0, float x1, float y1, RectangleF drawingArea, Pen pen)
		{
			LinePainter.DrawLine(g, x0, y0, x1, y1, drawingArea, pen);
		}
	}
}
