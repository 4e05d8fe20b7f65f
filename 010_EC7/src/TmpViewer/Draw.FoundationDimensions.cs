/*
 * Adds vertical dimension lines for a foundation outline to a WPF canvas, choosing which vertical
 * spans to measure from the foundation type and the size fields of RectStress. Each span becomes a
 * Dimension between two points that share one x beside the footprint, with offset twice the gap
 * and an empty label, and is drawn onto the canvas. A helper steps a point a given length along a
 * vector.
 */
using System;
using EC7.ViewModels;
using System.Windows.Controls;
using System.Windows;

namespace EC7.TmpViewer
{
    public static partial class Draw
    {
        /// <summary>
        /// The footprint is centred on data.Point with width W and height H, and canvas Y grows
        /// downward, so Point.Y - H/2 is the top edge and Point.Y + H/2 the bottom edge.
        /// </summary>
        private static void DrawFoundationDimensions(RectStress data, Canvas canvas)
        {
            // Circular pads get no vertical dimensions.
            if (data.Type == SelectionTypes.CircPadOne)
            {
                return;
            }

            if (data.Type == SelectionTypes.Strip
                || data.Type == SelectionTypes.StepStrip
                || data.Type == SelectionTypes.TrapezStrip)
            {
                // Strip types measure only Y1, so a zero, negative or NaN Y1 draws nothing.
                if (!(data.Y1 > 0))
                {
                    return;
                }

                // With X1 > 0 the Y1 span is measured down from the top edge. Example: Point
                // (100,100), W 40, H 60, Gap 5, X2 10 gives x = 100 + 20 + 5 + 10 = 135 and a span
                // from y 70 to 85 when Y1 is 15.
                if (data.X1 > 0)
                {
                    Dimension c = new Dimension(
                        new Point(data.Point.X + data.W / 2 + data.Gap + data.X2,
                                  data.Point.Y - data.H / 2),
                        new Point(data.Point.X + data.W / 2 + data.Gap + data.X2,
                                  data.Point.Y - data.H / 2 + data.Y1),
                        data.Gap * 2, "", Dimension.DimmLocation.VerticalRight);
                    c.Location1 = Dimension.DimmLocation.VerticalRight;
                    c.Draw(canvas);
                    return;
                }

                // Otherwise the same Y1 span is measured up from the bottom edge, at the same x.
                Dimension d = new Dimension(
                    new Point(data.Point.X + data.W / 2 + data.Gap + data.X2,
                              data.Point.Y + data.H / 2 - data.Y1),
                    new Point(data.Point.X + data.W / 2 + data.Gap + data.X2,
                              data.Point.Y + data.H / 2),
                    data.Gap * 2, "", Dimension.DimmLocation.VerticalRight);
                d.Location1 = Dimension.DimmLocation.VerticalRight;
                d.Draw(canvas);
                return;
            }

            // Left-side dimension, placed past the larger of Q1 and Q2 so it clears the outline.
            // When both are positive it spans the full height. When only Q2 is positive it spans
            // Y2 down from the top edge. When only Q1 is positive it spans Y2 up from the bottom
            // edge. Any other mix draws nothing on the left.
            if (data.Q1 > 0 && data.Q2 > 0)
            {
                Dimension e = new Dimension(
                    new Point(data.Point.X - data.W / 2 - data.Gap - Math.Max(data.Q1, data.Q2),
                              data.Point.Y + data.H / 2),
                    new Point(data.Point.X - data.W / 2 - data.Gap - Math.Max(data.Q1, data.Q2),
                              data.Point.Y - data.H / 2),
                    data.Gap * 2, "", Dimension.DimmLocation.VerticalLeft);
                e.Location1 = Dimension.DimmLocation.VerticalLeft;
                e.Draw(canvas);
            }
            else if (data.Q1 == 0 && data.Q2 > 0 && data.Y2 > 0)
            {
                Dimension g = new Dimension(
                    new Point(data.Point.X - data.W / 2 - data.Gap - Math.Max(data.Q1, data.Q2),
                              data.Point.Y - data.H / 2 + data.Y2),
                    new Point(data.Point.X - data.W / 2 - data.Gap - Math.Max(data.Q1, data.Q2),
                              data.Point.Y - data.H / 2),
                    data.Gap * 2, "", Dimension.DimmLocation.VerticalLeft);
                g.Location1 = Dimension.DimmLocation.VerticalLeft;
                g.Draw(canvas);
            }
            else if (data.Q1 > 0 && data.Q2 == 0 && data.Y2 > 0)
            {
                Dimension h = new Dimension(
                    new Point(data.Point.X - data.W / 2 - data.Gap - Math.Max(data.Q1, data.Q2),
                              data.Point.Y + data.H / 2),
                    new Point(data.Point.X - data.W / 2 - data.Gap - Math.Max(data.Q1, data.Q2),
                              data.Point.Y + data.H / 2 - data.Y2),
                    data.Gap * 2, "", Dimension.DimmLocation.VerticalLeft);
                h.Location1 = Dimension.DimmLocation.VerticalLeft;
                h.Draw(canvas);
            }

            // The right side is checked on its own, so one call can draw both a left and a right
            // dimension. When Q3 and Q4 are both positive it spans the full height. When only Q4
            // is positive it spans Y1 from the top edge. When only Q3 is positive it spans Y2 from
            // the bottom edge.
            if (data.Q3 > 0 && data.Q4 > 0)
            {
                Dimension i = new Dimension(
                    new Point(data.Point.X + data.W / 2 + data.Gap + Math.Max(data.Q3, data.Q4),
                              data.Point.Y - data.H / 2),
                    new Point(data.Point.X + data.W / 2 + data.Gap + Math.Max(data.Q3, data.Q4),
                              data.Point.Y + data.H / 2),
                    data.Gap * 2, "", Dimension.DimmLocation.VerticalRight);
                i.Location1 = Dimension.DimmLocation.VerticalRight;
                i.Draw(canvas);
            }
            else if (data.Q3 == 0 && data.Q4 > 0 && data.Y1 > 0)
            {
                Dimension k = new Dimension(
                    new Point(data.Point.X + data.W / 2 + data.Gap + Math.Max(data.Q3, data.Q4),
                              data.Point.Y - data.H / 2),
                    new Point(data.Point.X + data.W / 2 + data.Gap + Math.Max(data.Q3, data.Q4),
                              data.Point.Y - data.H / 2 + data.Y1),
                    data.Gap * 2, "", Dimension.DimmLocation.VerticalRight);
                k.Location1 = Dimension.DimmLocation.VerticalRight;
                k.Draw(canvas);
            }
            else if (data.Q3 > 0 && data.Q4 == 0 && data.Y2 > 0)
            {
                Dimension l = new Dimension(
                    new Point(data.Point.X + data.W / 2 + data.Gap + Math.Max(data.Q3, data.Q4),
                              data.Point.Y + data.H / 2 - data.Y2),
                    new Point(data.Point.X + data.W / 2 + data.Gap + Math.Max(data.Q3, data.Q4),
                              data.Point.Y + data.H / 2),
                    data.Gap * 2, "", Dimension.DimmLocation.VerticalRight);
                l.Location1 = Dimension.DimmLocation.VerticalRight;
                l.Draw(canvas);
            }
        }

        /// <summary>
        /// Returns startPoint moved by clickVector scaled by lenght. Example: start (10,20), vector
        /// (1,0), lenght 5 gives (15,20). With a unit vector, lenght is the distance moved.
        /// </summary>
        private static Point ReturnNextPoint(Vector clickVector, Point startPoint, double lenght)
        {
            return new Point(startPoint.X + clickVector.X * lenght, startPoint.Y + clickVector.Y * lenght);
        }
    }
}
