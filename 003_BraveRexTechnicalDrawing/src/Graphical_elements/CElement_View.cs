/*
 * Outlines a rectangular view frame with a pen and no fill, anchored at coPts[0] with a signed
 * width cx and height cy. Draw and the hit test both turn a negative size into a shift of the
 * origin, so the frame can extend left or up from the anchor. Draw scales by ftScale, but the hit
 * test uses the unscaled units of coPts.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Object_properties;
using System.Drawing.Drawing2D;

using System.Resources;
namespace BraveRex.TechnicalDrawing.Graphical_elements 
{
	public class CElement_View : CElement_Rectangle
	{
		public CElement_View()
		{
		}

		/// <summary>
		/// A view frame being drawn on the page, in screen pixels.
		/// </summary>
		public CElement_View(string sName, IPhysicalScalable oPnt, PointF Pt, float cx, float cy, CPen p)
			: base(sName, oPnt, Pt, cx, cy, p, false)
		{
		}

        public override void Draw(Graphics g, float ftScale)
        {
            // The pen state follows the selection flag, so a selected frame is drawn with the
            // selected pen.
            Pen oPen = p.Get(fSelected ? CPen.EState.Selected : CPen.EState.Normal, 0f);
            float x;
            float y;
            float sx, sy;
            PointF pt = coPts[0];
            x = pt.X * ftScale;

            PointF pt0 = coPts[0];
            y = pt0.Y * ftScale;

            sx = System.Math.Abs(cx) * ftScale;
            sy = System.Math.Abs(cy) * ftScale;

            // For example, coPts[0].X = 100, cx = -40 and ftScale = 2 give x = 200 and sx = 80, so
            // x becomes 120 and the frame spans 120 to 200.
            if (cx < 0f)
            {
                x -= sx;
            }

            if (cy < 0f)
            {
                y -= sy;
            }

            g.DrawRectangle(oPen, x, y, sx, sy);
        }

        public override bool IsIntersectingBounds(float x, float y, float ftSearchTolerance)
        {
            float x0, y0, x1, y1, hs, ws;

            PointF pt = coPts[0];
            x0 = pt.X;
            PointF pt0 = coPts[0];
            y0 = pt0.Y;

            ws = System.Math.Abs(cx);
            hs = System.Math.Abs(cy);

            if (cx < 0f)
            {
                x0 -= ws;
            }

            if (cy < 0f)
            {
                y0 -= hs;
            }

            // Only points within tolerance of one of the four edges match. With x0 = 10, x1 = 50,
            // y0 = 20, y1 = 40 and a tolerance of 2, the point (30,21) hits the top edge, but the
            // interior point (30,30) returns false.
            x1 = x0 + ws;
            y1 = y0 + hs;

            // top edge
            if (x >= x0 - ftSearchTolerance && x <= x1 + ftSearchTolerance
                && y >= y0 - ftSearchTolerance && y <= y0 + ftSearchTolerance)
            {
                return true;
            }

            // bottom edge
            if (x >= x0 - ftSearchTolerance && x <= x1 + ftSearchTolerance
                && y >= y1 - ftSearchTolerance && y <= y1 + ftSearchTolerance)
            {
                return true;
            }

            // left edge
            if (x >= x0 - ftSearchTolerance && x <= x0 + ftSearchTolerance
                && y >= y0 - ftSearchTolerance && y <= y1 + ftSearchTolerance)
            {
                return true;
            }

            // right edge
            if (x >= x1 - ftSearchTolerance && x <= x1 + ftSearchTolerance
                && y >= y0 - ftSearchTolerance && y <= y1 + ftSearchTolerance)
            {
                return true;
            }

            return false;
        }
	}
}
