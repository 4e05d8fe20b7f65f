/*
 * Builds profile outlines by adding line and arc segments to WPF PathFigure objects that the
 * caller passes in, with one builder for each profile shape. Each builder moves a pen point LP
 * from corner to corner and appends every corner, in drawing order, to the shared point list
 * BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ. The step builder draws two mirror-image halves around a
 * centre point. The flat and open builders draw two bracket figures and then store a DashedLine in
 * EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE, placed from list entries 0 and 1. Y grows downward, so
 * adding to Y moves a point down.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows;

namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildStepProfile(PathFigure Z, PathFigure Y, Point Rb, double Yb, double gb, double Vb, double H, double Wb)
        {
            // Point1 and Point2 sit half of ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP to the left and
            // right of Rb, and half of IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF above it; for example,
            // Rb (100,50) with values 40 and 20 gives (80,40) and (120,40).
            Point Point1 = new Point(Rb.X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2, Rb.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);
            Point Point2 = new Point(Rb.X + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2, Rb.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);

            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(Z, Point1);
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(Y, Point2);

            Size S;
            Size S1;
            // Both sizes have equal X and Y radii, so the 90 degree rotation passed to each
            // ArcSegment does not change the arc.
            S = new Size(ra, ra);
            S1 = new Size(rs, rs);

            Point LP;
            LineSegment L;
            ArcSegment A;

            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(Point1);

            // Z runs from Point1: right by gb, down by IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF, then
            // left by Wb; with gb 10 the corners are (90,40) and then (90,60).
            LP = new Point(Point1.X + gb, Point1.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            Z.Segments.Add(L);

            LP = new Point(LP.X, LP.Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            ue(Z.Segments, L);

            LP = new Point(LP.X - Wb, LP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            ue(Z.Segments, L);

            // Each arc endpoint moves by the same amount in X and Y, and isLargeArc false makes
            // WPF take the shorter of the two possible arcs between the points.
            LP = new Point(LP.X - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, LP.Y - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            A = new ArcSegment(LP, S1, 90, false, SweepDirection.Clockwise, true);
            ue(Z.Segments, A);

            LP = new Point(LP.X, LP.Y - H);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            Z.Segments.Add(L);

            LP = new Point(LP.X - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, LP.Y - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            A = new ArcSegment(LP, S, 90, false, SweepDirection.Counterclockwise, true);
            ue(Z.Segments, A);

            LP = new Point(LP.X - Vb, LP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            ue(Z.Segments, L);

            LP = new Point(LP.X - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, LP.Y - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            A = new ArcSegment(LP, S1, 90, false, SweepDirection.Clockwise, true);
            ue(Z.Segments, A);

            un(Z, true);

            // Point2 is recorded between the two halves, so the list holds Z's nine points
            // followed by Y's nine points, starting with Point2.
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(Point2);

            // Y mirrors Z about the vertical line through Rb.X: every X step changes sign and
            // every sweep direction is reversed, so the halves stay symmetric for any gb, Wb, H
            // and Vb.
            LP = new Point(Point2.X - gb, Point2.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            ue(Y.Segments, L);

            LP = new Point(LP.X, LP.Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            ue(Y.Segments, L);

            LP = new Point(LP.X + Wb, LP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            ue(Y.Segments, L);

            LP = new Point(LP.X + LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, LP.Y - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            A = new ArcSegment(LP, S1, 90, false, SweepDirection.Counterclockwise, true);
            ue(Y.Segments, A);

            LP = new Point(LP.X, LP.Y - H);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            Y.Segments.Add(L);

            LP = new Point(LP.X + ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, LP.Y - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            A = new ArcSegment(LP, S, 90, false, SweepDirection.Clockwise, true);
            ue(Y.Segments, A);

            LP = new Point(LP.X + Vb, LP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            L = new LineSegment(LP, true);
            ue(Y.Segments, L);

            LP = new Point(LP.X + LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, LP.Y - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            A = new ArcSegment(LP, S1, 90, false, SweepDirection.Counterclockwise, true);
            ue(Y.Segments, A);

            // Closing the figure makes WPF join the last arc end back to Point2.
            Y.IsClosed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildFlatProfile(PathFigure PA, PathFigure PC, Point P1, double L)
        {
            // Point1 and Point2 lie L/2 plus half of ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF above
            // and below P1. This places PA's lower edge and PC's upper edge exactly
            // ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF apart, centred on P1.Y.
            Point Point1 = new Point(P1.X, P1.Y - L / 2 - ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2);
            Point Point2 = new Point(P1.X, P1.Y + L / 2 + ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2);

            // Each bracket starts IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN to the right of its anchor
            // and L/2 above it, then goes left, down by L, and right by Length. For example, P1
            // (0,100), L 20, gap 10 and offset 8 give (8,75), (0,75), (0,95), (Length,95).
            Point StartP = new Point(Point1.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, Point1.Y - L / 2);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(StartP);

            Point LP = new Point(StartP.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, StartP.Y);
            LineSegment Line;
            Line = new LineSegment(LP, true);
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(PA, StartP);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            ue(PA.Segments, Line);

            LP = new Point(LP.X, LP.Y + L);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            Line = new LineSegment(LP, true);
            ue(PA.Segments, Line);

            LP = new Point(LP.X + Length, LP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            Line = new LineSegment(LP, true);
            ue(PA.Segments, Line);

            un(PA, false);

            // PC repeats PA's shape from Point2, so with the same numbers it runs (8,105),
            // (0,105), (0,125), (Length,125).
            StartP = new Point(Point2.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, Point2.Y - L / 2);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(StartP);

            LP = new Point(StartP.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, StartP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            Line = new LineSegment(LP, true);
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(PC, StartP);
            ue(PC.Segments, Line);

            LP = new Point(LP.X, LP.Y + L);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            Line = new LineSegment(LP, true);
            ue(PC.Segments, Line);

            LP = new Point(LP.X + Length, LP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            Line = new LineSegment(LP, true);
            ue(PC.Segments, Line);

            un(PC, false);

            // Entries 1 and 0 are this call's first corner and start point only when the list was
            // empty on entry. The dash is dropped by half of ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP,
            // not of L; in the example it runs from x 0 to x 8.
            Point DashStart = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].Y + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2);
            Point DashEnd = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2);
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(DashStart, DashEnd);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildOpenProfile(PathFigure PA, PathFigure PC, Point P1)
        {
            // PA is a bracket of height IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF centred on P1.Y. For
            // example, P1 (0,0), offset 8 and height 30 give (8,-15), (0,-15), (0,15),
            // (Length,15).
            Point StartP = new Point(P1.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, P1.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(StartP);

            Point LP = new Point(StartP.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, StartP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);

            LineSegment Line;
            Line = new LineSegment(LP, true);
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(PA, StartP);
            ue(PA.Segments, Line);

            LP = new Point(LP.X, LP.Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            Line = new LineSegment(LP, true);
            ue(PA.Segments, Line);

            LP = new Point(LP.X + Length, LP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            Line = new LineSegment(LP, true);
            ue(PA.Segments, Line);

            un(PA, false);

            // PC is a single stroke that starts GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG below PA's
            // start and runs left by IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN; with 12 it goes from
            // (8,-3) to (0,-3).
            LP = new Point(StartP.X, StartP.Y + GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(PC, LP);

            LP = new Point(LP.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, LP.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(LP);
            Line = new LineSegment(LP, true);
            PC.Segments.Add(Line);

            un(PC, false);

            // This dash uses the same list entries as the flat profile but drops by a third of
            // IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF, which gives (0,-5) to (8,-5) in the example.
            Point DashStart = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 3);
            Point DashEnd = new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 3);
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(DashStart, DashEnd);
        }
    }
}
