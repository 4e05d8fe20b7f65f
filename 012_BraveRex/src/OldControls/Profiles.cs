/*
 * Builds two stepped outlines for a Profile by appending straight and quarter-circle segments to a
 * WPF PathFigure, walking from a given centre one vertex at a time. Each vertex is also added to
 * the point list BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ, so the list and the figure's segments
 * advance in step. After the outline is built, each method calls un on the figure. It then sets
 * two DashedLine fields that cross at the list's first entry: one horizontal of width
 * ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP and one vertical of length
 * IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
        /// <summary>
        /// Traces a path that runs out r2 from centre, then down r1 and through a clockwise corner.
        /// It goes in stepl1 and through a counterclockwise corner, down stepr2, another
        /// counterclockwise corner, out stepl1 and a clockwise corner, then down r1 and back r2.
        /// The bottom half mirrors the top. It adds 11 segments and 12 points. WPF's Y axis points
        /// down, so each increase in Y moves lower on screen.
        /// </summary>
        private void DESIGNRoundedStepped(PathFigure r, Point centre, double r1, double r2, double stepl1, double stepr2)
        {
            Size SizeValues, ArcValues;
            Point point, top, bottom, left, right;
            LineSegment line;
            ArcSegment arc;
            // Both sizes have equal width and height, so every arc is circular and the 90-degree
            // rotation passed to each ArcSegment does not change its shape. SizeValues serves the
            // clockwise corners and ArcValues the counterclockwise ones.
            SizeValues = new Size(LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
            ArcValues = new Size(ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(r, centre);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(centre);
            point = new Point(centre.X + r2, centre.Y);
            // Point is a struct, so Add stores a copy and the later changes to point leave this
            // entry as it is.
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(point);
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.Y += r1;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            // Shifting both axes by the arc radius places the end a quarter turn from the start.
            // With radius 2, for example, a corner starting at (10, 5) ends at (8, 7).
            point.X -= LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
            point.Y += LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            arc = new ArcSegment(new Point(point.X, point.Y), SizeValues, 90, false, SweepDirection.Clockwise, true);
            r.Segments.Add(arc);
            point.X -= stepl1;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.X -= ra;
            point.Y += ra;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            arc = new ArcSegment(new Point(point.X, point.Y), ArcValues, 90, false, SweepDirection.Counterclockwise, true);
            r.Segments.Add(arc);
            // stepr2 is the straight vertical run between the two counterclockwise corners.
            point.Y += stepr2;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.X += ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI;
            point.Y += ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            arc = new ArcSegment(new Point(point.X, point.Y), ArcValues, 90, false, SweepDirection.Counterclockwise, true);
            r.Segments.Add(arc);
            // Moving back out by stepl1 undoes the earlier inward run, so this edge lines up with
            // the upper one.
            point.X += stepl1;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.X += LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
            point.Y += LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            arc = new ArcSegment(new Point(point.X, point.Y), SizeValues, 90, false, SweepDirection.Clockwise, true);
            r.Segments.Add(arc);
            point.Y += r1;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            // The final leg runs back toward the centre line along the bottom edge.
            point.X -= r2;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            un(r, true);
            // The dashed lines are centred on the list's first entry, which is centre if the list
            // held no points before this call. Each line extends half its length to either side.
            left = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y);
            right = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y);
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(left, right);
            top = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);
            bottom = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);
            DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC = new DashedLine(top, bottom);
        }
        /// <summary>
        /// Traces a path that runs out r2 from centre, down IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF
        /// and back r2, then climbs through the step. Example with centre (0,0), r2=20, IECO…=30,
        /// r1=5, LCPK…=2, stepl1=4, ICJB…=1, stepr2=10: the vertices are (20,0), (20,30), (0,30),
        /// (0,25), (2,23), (6,23), (7,22), (7,12), (6,11), (2,11) and (0,9). It adds 11 segments
        /// and 12 points.
        /// </summary>
        private void DESIGNStepped(PathFigure r, Point centre, double r1, double r2, double stepl1, double stepr2)
        {
            Size SizeValues, ArcValues;
            Point point, top, bottom, left, right;
            LineSegment line;
            ArcSegment arc;
            SizeValues = new Size(LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
            ArcValues = new Size(ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(r, centre);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(centre);
            point = new Point(centre.X + r2, centre.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            // Here IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF sets the height of the outer side. The
            // same field also sets the length of the vertical dashed line below.
            point.Y += IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.X -= r2;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            // From this point the path climbs, so Y decreases and each corner moves up by its
            // radius.
            point.Y -= r1;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.X += LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
            point.Y -= LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            arc = new ArcSegment(new Point(point.X, point.Y), SizeValues, 90, false, SweepDirection.Clockwise, true);
            r.Segments.Add(arc);
            // The two stepl1 runs and the paired corner offsets cancel horizontally, so the path
            // ends back at centre.X.
            point.X += stepl1;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.X += ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI;
            point.Y -= ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            arc = new ArcSegment(new Point(point.X, point.Y), ArcValues, 90, false, SweepDirection.Counterclockwise, true);
            r.Segments.Add(arc);
            // stepr2 is the straight vertical run between the two counterclockwise corners.
            point.Y -= stepr2;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.X -= ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI;
            point.Y -= ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            arc = new ArcSegment(new Point(point.X, point.Y), ArcValues, 90, false, SweepDirection.Counterclockwise, true);
            r.Segments.Add(arc);
            point.X -= stepl1;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            line = new LineSegment(new Point(point.X, point.Y), true);
            r.Segments.Add(line);
            point.X -= LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
            point.Y -= LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(point.X, point.Y));
            arc = new ArcSegment(new Point(point.X, point.Y), SizeValues, 90, false, SweepDirection.Clockwise, true);
            r.Segments.Add(arc);
            // The end point reaches centre.Y only when IECO… equals r1 + stepr2 + 2 × (LCPK… +
            // ICJB…). In the example above, 30 differs from 21, so the path ends at (0,9).
            un(r, true);
            // The dashed lines are placed the same way as in the rounded variant, centred on the
            // list's first stored point.
            left = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y);
            right = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y);
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(left, right);
            top = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);
            bottom = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);
            DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC = new DashedLine(top, bottom);
        }
    }
}
