/*
 * Draws horizontal, vertical and arbitrary lines, and square tags, against a rectangular drawing
 * area, with one pen for the parts inside the area and another for the parts outside. The
 * horizontal and vertical methods clip by comparing coordinates with the rectangle's edges.
 * DrawLine instead asks SimpleCalculation which endpoints lie inside and where the line meets the
 * edges, then splits the line at those points. DrawTag builds a square from the selectable
 * horizontal and vertical methods, and nearly every piece reaches Graphics.DrawLine through
 * DrawSegment. The public draw methods open with a guard call that can end them before anything is
 * drawn.
 */
using System;
using System.Drawing;
using BraveRex.TechnicalDrawing.Math;

namespace BraveRex.TechnicalDrawing.Painting
{
    internal partial class LinePainter
    {
        /// <summary>
        /// Draws the line at height y from x0 to x1, where the tests treat x0 as the left end and
        /// x1 as the right end. Parts outside drawingArea get white (selectedWhite when selected)
        /// and the part inside gets black (selectedBlack when selected). With Left=10, Right=100,
        /// y=50, x0=0 and x1=50, it draws the outside pen from 0 to 10 and the inside pen from 11
        /// to 49.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawHorizontalLine(Graphics graphics, Boolean selected, float x0, float y, float x1, RectangleF drawingArea, Pen black, Pen white, Pen selectedBlack, Pen selectedWhite)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(220))
                return;

            // A line lying on the top or bottom edge counts as outside, as does one starting at or
            // beyond the right edge or ending at or before the left edge; such a line is drawn
            // whole with the outside pen.
            if (y <= drawingArea.Top || y >= drawingArea.Bottom || x0 >= drawingArea.Right || x1 <= drawingArea.Left)
            {
                DrawSegment(graphics, selected ? selectedWhite : white, x0, y, x1, y);
                return;
            }

            // Both ends strictly inside: the line is drawn whole with the inside pen and is not
            // shortened.
            if (x0 > drawingArea.Left && x1 < drawingArea.Right)
            {
                DrawSegment(graphics, selected ? selectedBlack : black, x0, y, x1, y);
                return;
            }

            // From here the line crosses at least one vertical edge, and each overhanging end is
            // drawn up to that edge with the outside pen.
            if (x0 <= drawingArea.Left)
                DrawSegment(graphics, selected ? selectedWhite : white, x0, y, drawingArea.Left, y);

            if (x1 >= drawingArea.Right)
                DrawSegment(graphics, selected ? selectedWhite : white, drawingArea.Right, y, x1, y);

            // The inside part starts one unit right of the clipped start and ends one unit left of
            // the clipped end, keeping it off the outside parts. The shift applies to both ends
            // even when only one was clipped, which is why the example above ends at 49 rather
            // than 50.
            DrawSegment(graphics, selected ? selectedBlack : black, (x0 <= drawingArea.Left ? drawingArea.Left : x0) + 1, y, (x1 >= drawingArea.Right ? drawingArea.Right : x1) - 1, y);
        }

        /// <summary>
        /// Vertical counterpart of the selectable DrawHorizontalLine, with y0 as the top end and y1
        /// as the bottom end. With Top=10, Bottom=100, y0=0 and y1=50, it draws the outside pen
        /// from 0 to 10 and the inside pen from 11 to 49.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawVerticalLine(Graphics graphics, Boolean selected, float x, float y0, float y1, RectangleF drawingArea, Pen black, Pen white, Pen selectedBlack, Pen selectedWhite)
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(224))
                return;

            // A line on the left or right edge, or wholly above or below the area, is drawn whole
            // with the outside pen.
            if (x <= drawingArea.Left || x >= drawingArea.Right || y0 >= drawingArea.Bottom || y1 <= drawingArea.Top)
            {
                DrawSegment(graphics, selected ? selectedWhite : white, x, y0, x, y1);
                return;
            }

            if (y0 > drawingArea.Top && y1 < drawingArea.Bottom)
            {
                DrawSegment(graphics, selected ? selectedBlack : black, x, y0, x, y1);
                return;
            }

            if (y0 <= drawingArea.Top)
                DrawSegment(graphics, selected ? selectedWhite : white, x, y0, x, drawingArea.Top);

            if (y1 >= drawingArea.Bottom)
                DrawSegment(graphics, selected ? selectedWhite : white, x, drawingArea.Bottom, x, y1);

            DrawSegment(graphics, selected ? selectedBlack : black, x, (y0 <= drawingArea.Top ? drawingArea.Top : y0) + 1, x, (y1 >= drawingArea.Bottom ? drawingArea.Bottom : y1) - 1);
        }

        /// <summary>
        /// Single-pen form, where anything outside drawingArea is left undrawn rather than drawn in
        /// another colour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawHorizontalLine(Graphics graphics, float x0, float y, float x1, RectangleF drawingArea, Pen pen)
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(228))
                return;

            // Uses the same outside test as the selectable overload, but such a line is skipped
            // entirely.
            if (y <= drawingArea.Top || y >= drawingArea.Bottom || x0 >= drawingArea.Right || x1 <= drawingArea.Left)
                return;

            // A line crossing an edge is cut to the rectangle and pulled in by one unit at both
            // ends; for example, Left=10, x0=0 and x1=50 draws from 11 to 49.
            if (x0 > drawingArea.Left && x1 < drawingArea.Right)
                DrawSegment(graphics, pen, x0, y, x1, y);
            else
                DrawSegment(graphics, pen, (x0 <= drawingArea.Left ? drawingArea.Left : x0) + 1, y, (x1 >= drawingArea.Right ? drawingArea.Right : x1) - 1, y);
        }

        /// <summary>
        /// Vertical counterpart of the single-pen DrawHorizontalLine, comparing y0 and y1 with Top
        /// and Bottom.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawVerticalLine(Graphics graphics, float x, float y0, float y1, RectangleF drawingArea, Pen pen)
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(232))
                return;

            if (x <= drawingArea.Left || x >= drawingArea.Right || y0 >= drawingArea.Bottom || y1 <= drawingArea.Top)
                return;

            if (y0 > drawingArea.Top && y1 < drawingArea.Bottom)
                DrawSegment(graphics, pen, x, y0, x, y1);
            else
                DrawSegment(graphics, pen, x, (y0 <= drawingArea.Top ? drawingArea.Top : y0) + 1, x, (y1 >= drawingArea.Bottom ? drawingArea.Bottom : y1) - 1);
        }

        /// <summary>
        /// How the line is drawn depends on which endpoints the relation reports inside and which
        /// intersection points it supplies. A line that has neither both ends inside nor any
        /// intersection point is drawn whole with the outside pen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawLine(Graphics graphics, float x0, float y0, float x1, float y1, RectangleF drawingArea, Boolean pointsMustBeInside, Boolean lineMustBeInsideForRecalculatedIntersectionPoints, float tagSize, Pen lineColorToDrawInside, Pen lineColorToDrawOutside)
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(236))
                return;

            SimpleCalculation c = new SimpleCalculation();

            // The rectangle is passed as its top-left and bottom-right corners, followed by the
            // line's two endpoints.
            LineAgainstRectangleRelation r = c.CheckRelationBetweenLineAndRectangle(new PointF(drawingArea.Left, drawingArea.Top), new PointF(drawingArea.Right, drawingArea.Bottom), new PointF(x0, y0), new PointF(x1, y1));

            // With both ends inside, the whole line lies in the area, so it is not split.
            if (r.fLinePoint1Inside && r.fLinePoint2Inside)
                DrawSegment(graphics, lineColorToDrawInside, x0, y0, x1, y1);
            else if ((r.fLinePoint1Inside || r.fLinePoint2Inside) && r.IntersectionPointA.HasValue)
            {
                // With exactly one endpoint inside, the first intersection point splits the line
                // into an outside part and an inside part. An end lying on the edge gives no
                // intersection point: such a line is drawn whole with the outside pen below.
                PointF p0 = r.IntersectionPointA.Value;
                // The relation names the left end point 1, so (x0, y0) is its point 2 when it lies
                // right of (x1, y1).
                bool fStartInside = x0 > x1 ? r.fLinePoint2Inside : r.fLinePoint1Inside;

                DrawSegment(graphics, fStartInside ? lineColorToDrawInside : lineColorToDrawOutside, x0, y0, p0.X, p0.Y);

                // The second part takes the other pen, so the colour changes exactly at the
                // intersection point.
                DrawSegment(graphics, fStartInside ? lineColorToDrawOutside : lineColorToDrawInside, p0.X, p0.Y, x1, y1);
            }
            else if (r.IntersectionPointB.HasValue)
            {
                // This case is reached when the cases above do not apply and both intersection
                // points exist. The line is drawn in three parts: the outside pen from (x0, y0) to
                // A, the inside pen from A to B, and the outside pen from B to (x1, y1).
                PointF p0 = r.IntersectionPointA.Value;
                PointF p1 = r.IntersectionPointB.Value;

                DrawSegment(graphics, lineColorToDrawOutside, x0, y0, p0.X, p0.Y);

                DrawSegment(graphics, lineColorToDrawInside, p0.X, p0.Y, p1.X, p1.Y);

                DrawSegment(graphics, lineColorToDrawOutside, p1.X, p1.Y, x1, y1);
            }
            else
                graphics.DrawLine(lineColorToDrawOutside, x0, y0, x1, y1);
        }

        /// <summary>
        /// Passes the same pen as both the inside and the outside pen, so the line looks uniform
        /// while still following the split path. The flags are passed as false and the tag size as
        /// zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawLine(Graphics graphics, float x0, float y0, float x1, float y1, RectangleF drawingArea, Pen pen)
        {
            DrawLine(graphics, x0, y0, x1, y1, drawingArea, false, false, 0, pen, pen);
        }

        /// <summary>
        /// Draws a square outline of half-width tagSize centred on (x, y), made of four edge lines,
        /// each coloured against drawingArea. For x=20, y=30 and tagSize=3, the horizontal edges
        /// lie at y=27 and y=33 from x=17 to 23, and the vertical edges lie at x=17 and x=23 from
        /// y=27 to 33.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawTag(Graphics graphics, Boolean selected, float x, float y, RectangleF drawingArea, Pen black, Pen white, Pen selectedBlack, Pen selectedWhite, float tagSize)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(240))
                return;

            DrawHorizontalLine(graphics, selected, x - tagSize, y - tagSize, x + tagSize, drawingArea, black, white, selectedBlack, selectedWhite);

            DrawHorizontalLine(graphics, selected, x - tagSize, y + tagSize, x + tagSize, drawingArea, black, white, selectedBlack, selectedWhite);

            DrawVerticalLine(graphics, selected, x - tagSize, y - tagSize, y + tagSize, drawingArea, black, white, selectedBlack, selectedWhite);

            DrawVerticalLine(graphics, selected, x + tagSize, y - tagSize, y + tagSize, drawingArea, black, white, selectedBlack, selectedWhite);
        }

        /// <summary>
        /// Initialize runs first, and only then is the new instance passed to
        /// AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinePainter()
        {
            Initialize();
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

        /// <summary>
        /// Every clipped or split piece in this class goes through here; only the whole-line
        /// fallback in DrawLine calls Graphics.DrawLine directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawSegment(Graphics graphics, Pen pen, float x0, float y0, float x1, float y1)
        {
            graphics.DrawLine(pen, x0, y0, x1, y1);
        }

        /// <summary>
        /// Static, so it can also be called without an instance; the constructor calls it before
        /// anything else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
    }
}
