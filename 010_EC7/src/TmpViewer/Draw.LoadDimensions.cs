/*
 * Places horizontal dimension lines on a WPF canvas around a loaded area taken from a RectStress:
 * top spans come from Q2, H and X1, bottom spans from Q1, Q3 and X2. Each span is built from the
 * item's centre point, its half width W / 2 and a vertical offset of Gap plus the larger load
 * height, then passed to a Dimension with a localized label and drawn. A circular pad gets a
 * single top span of its own, strip types get none, and other types may get one top and one bottom
 * span.
 */
using System.Windows;
using System.Windows.Controls;
using EC7.ViewModels;
namespace EC7.TmpViewer
{
    public static partial class Draw
    {
        /// <summary>
        /// Draws the top and bottom dimension lines for a loaded area.
        /// </summary>
        private static void DrawLoadEKNew(RectStress item, Canvas canvas)
        {
            // The circular pad is handled on its own and returns at the end, so the rectangle
            // rules below never apply to it.
            if (item.Type == SelectionTypes.CircPadOne)
            {
                // The negated comparison also returns when X1 is NaN, not only when it is zero or
                // negative.
                if (!(item.X1 > 0.0))
                {
                    return;
                }
                Point point = item.Point;
                // The sign of Ex picks the side: a positive value measures X1 back from the right
                // edge (W / 2), otherwise the span ends at X1 in from the left.
                if (item.Ex > 0.0)
                {
                    // With Point (200, 100), W 80, H 40, Gap 10, Qmax 30 and X1 25, the span runs
                    // from x 215 to 240 at y 40. Subtracting from Y lifts the span above the
                    // shape, since canvas Y grows downward.
                    Dimension dimension = new Dimension(new Point(point.X + item.W / 2 - item.X1, point.Y - item.H / 2 - item.Gap - item.Qmax), new Point(point.X + item.W / 2, point.Y - item.H / 2 - item.Gap - item.Qmax), item.Gap * 2, App.LangClientTest.GetLocalizatedString(42554), Dimension.DimmLocation.HorizontUp);
                    dimension.Location1 = Dimension.DimmLocation.HorizontUp;
                    dimension.Draw(canvas);
                }
                else
                {
                    // With the same numbers, this span starts at the left edge, x 160, and ends at
                    // 185.
                    Dimension dimension2 = new Dimension(new Point(point.X - item.W / 2, point.Y - item.H / 2 - item.Gap - item.Qmax), new Point(point.X - item.W / 2 + item.X1, point.Y - item.H / 2 - item.Gap - item.Qmax), item.Gap * 2, App.LangClientTest.GetLocalizatedString(42560), Dimension.DimmLocation.HorizontUp);
                    dimension2.Location1 = Dimension.DimmLocation.HorizontUp;
                    dimension2.Draw(canvas);
                }
                return;
            }
            // Strip types return here without any dimension lines.
            if (item.Type == SelectionTypes.Strip || item.Type == SelectionTypes.StepStrip || item.Type == SelectionTypes.TrapezStrip)
            {
                return;
            }
            Point center = item.Point;
            // Top dimensions are drawn only when Q2 or H is set; when both are zero nothing is
            // drawn above.
            if (item.Q2 > 0.0)
            {
                if (item.H > 0.0)
                {
                    // The full-width span is lifted by the larger of Q2 and H. With centre Y 100,
                    // H 40, Gap 10 and Q2 30, top is 40 and the line sits at y 30.
                    double top = System.Math.Max(item.Q2, item.H);
                    Dimension dimension3 = new Dimension(new Point(center.X - item.W / 2, center.Y - item.H / 2 - item.Gap - top), new Point(center.X + item.W / 2, center.Y - item.H / 2 - item.Gap - top), item.Gap * 2, App.LangClientTest.GetLocalizatedString(42566), Dimension.DimmLocation.HorizontUp);
                    dimension3.Location1 = Dimension.DimmLocation.HorizontUp;
                    dimension3.Draw(canvas);
                }
                else if (item.H == 0.0 && item.X1 > 0.0)
                {
                    // H is zero on this path, so the offset equals Q2.
                    double top2 = System.Math.Max(item.Q2, item.H);
                    // This is a partial span of length X1, measured from the left edge.
                    Dimension dimension4 = new Dimension(new Point(center.X - item.W / 2, center.Y - item.H / 2 - item.Gap - top2), new Point(center.X - item.W / 2 + item.X1, center.Y - item.H / 2 - item.Gap - top2), item.Gap * 2, App.LangClientTest.GetLocalizatedString(42582), Dimension.DimmLocation.HorizontUp);
                    dimension4.Location1 = Dimension.DimmLocation.HorizontUp;
                    dimension4.Draw(canvas);
                }
            }
            else if (item.Q2 == 0.0 && item.H > 0.0 && item.X1 > 0.0)
            {
                // Q2 is zero here, so the Max call yields H, and the span measures X1 back from
                // the right edge.
                Dimension dimension5 = new Dimension(new Point(center.X + item.W / 2 - item.X1, center.Y - item.H / 2 - item.Gap - System.Math.Max(item.Q2, item.H)), new Point(center.X + item.W / 2, center.Y - item.H / 2 - item.Gap - System.Math.Max(item.Q2, item.H)), item.Gap * 2, App.LangClientTest.GetLocalizatedString(42574), Dimension.DimmLocation.HorizontUp);
                dimension5.Location1 = Dimension.DimmLocation.HorizontUp;
                dimension5.Draw(canvas);
            }
            // Bottom dimensions sit below the larger of Q1 and Q3, mirroring the top offsets with a
            // positive Y.
            double bottom = System.Math.Max(item.Q1, item.Q3);
            // The three bottom branches are exclusive; when both Q1 and Q3 are zero nothing is drawn
            // below.
            if (item.Q1 > 0.0 && item.Q3 > 0.0)
            {
                // The full-width span sits below the shape. With centre Y 100, H 40, Gap 10, Q1 20
                // and Q3 35, the line sits at y 165.
                Dimension dimension6 = new Dimension(new Point(center.X - item.W / 2, center.Y + item.H / 2 + item.Gap + bottom), new Point(center.X + item.W / 2, center.Y + item.H / 2 + item.Gap + bottom), item.Gap * 2, App.LangClientTest.GetLocalizatedString(42590), Dimension.DimmLocation.HorizontDown);
                dimension6.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension6.Draw(canvas);
            }
            else if (item.Q1 == 0.0 && item.Q3 > 0.0 && item.X2 > 0.0)
            {
                // Only Q3 is set here, so the span is X2 wide and ends at the right edge. The end
                // point recomputes the same maximum, so both ends stay level.
                Dimension dimension7 = new Dimension(new Point(center.X + item.W / 2 - item.X2, center.Y + item.H / 2 + item.Gap + bottom), new Point(center.X + item.W / 2, center.Y + item.H / 2 + item.Gap + System.Math.Max(item.Q1, item.Q3)), item.Gap * 2, App.LangClientTest.GetLocalizatedString(42598), Dimension.DimmLocation.HorizontDown);
                dimension7.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension7.Draw(canvas);
            }
            else if (item.Q1 > 0.0 && item.Q3 == 0.0 && item.X2 > 0.0)
            {
                // Only Q1 is set here, so the span is X2 wide and starts at the left edge.
                Dimension dimension8 = new Dimension(new Point(center.X - item.W / 2, center.Y + item.H / 2 + item.Gap + bottom), new Point(center.X - item.W / 2 + item.X2, center.Y + item.H / 2 + item.Gap + bottom), item.Gap * 2, App.LangClientTest.GetLocalizatedString(42606), Dimension.DimmLocation.HorizontDown);
                dimension8.Location1 = Dimension.DimmLocation.HorizontDown;
                dimension8.Draw(canvas);
            }
        }
    }
}
