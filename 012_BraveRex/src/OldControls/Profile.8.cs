/*
 * Builds WPF outline figures and a ring shape for Profile from the point p, the caller's figures
 * and several fields. The outline methods draw an open figure from a start point, left to p.X,
 * down by a height and right by this.Length, and append every corner to the shared
 * BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ list. Draw_Combinedgeo instead sets two ellipses on
 * OAMBFJBHEMDIIGIAOEJGFNHGKHJKMGFJJFNF. Each method then replaces
 * EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE with a DashedLine built from list entries 0 and 1, so those
 * entries are this call's points only when the list is empty on entry. Draw_Combinedgeo also
 * stores defaults in two fields that the left-profile methods later read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace BraveRex.OldControls
{
    public partial class Profile
    {
        #region Private Methods
        /// <summary>
        /// Fills three figures and appends eight points to the list in drawing order. pf1 gets the
        /// three-sided outline, while pf2 and pf3 each get one stroke back to the left edge, placed
        /// GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG below the top and above the bottom. Example with p
        /// (100, 50), IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN 10, IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF
        /// 40, GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG 5 and Length 200: pf1 runs (110, 30), (100,
        /// 30), (100, 70), (300, 70); pf2 runs (110, 35) to (100, 35); pf3 runs (110, 65) to (100,
        /// 65).
        /// </summary>
        private void DrawLine(PathFigure pf1, PathFigure pf2, PathFigure pf3, Point p)
        {
            Point lastpf1Point;
            Point thirdPoint;
            // The start sits to the right of p by IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN and above
            // it by half of IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF, which centres the outline's
            // height on p.Y.
            Point startPoint = new Point(p.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, p.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);
            thirdPoint = new Point(startPoint.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, startPoint.Y);
            LineSegment LS = new LineSegment(thirdPoint, true);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(startPoint);
            pf1.StartPoint = startPoint;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(new Point(thirdPoint.X, thirdPoint.Y));
            pf1.Segments.Add(LS);
            thirdPoint = new Point(thirdPoint.X, thirdPoint.Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(thirdPoint);
            LS = new LineSegment(thirdPoint, true);
            pf1.Segments.Add(LS);
            thirdPoint = new Point(thirdPoint.X + this.Length, thirdPoint.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(thirdPoint);
            LS = new LineSegment(thirdPoint, true);
            pf1.Segments.Add(LS);
            // With the figure left open, no segment is drawn from the last point back to the
            // start.
            pf1.IsClosed = false;

            lastpf1Point = new Point(startPoint.X, startPoint.Y + GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lastpf1Point);
            thirdPoint = new Point(lastpf1Point.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, lastpf1Point.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(thirdPoint);
            LS = new LineSegment(thirdPoint, true);
            pf2.StartPoint = lastpf1Point;
            pf2.Segments.Add(LS);
            pf2.IsClosed = false;

            // The third stroke sits the same distance above the bottom edge as the second sits
            // below the top edge.
            lastpf1Point = new Point(startPoint.X, startPoint.Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF - GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lastpf1Point);
            thirdPoint = new Point(lastpf1Point.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, lastpf1Point.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(thirdPoint);
            LS = new LineSegment(thirdPoint, true);
            pf3.StartPoint = lastpf1Point;
            pf3.Segments.Add(LS);
            pf3.IsClosed = false;

            // Shifting entries 1 and 0 down by half of IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF puts
            // the dashed line back on p.Y. In the example it runs from (100, 50) to (110, 50).
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2),
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2));
        }

        /// <summary>
        /// Draws the same outline as DrawLShape, but its height is ec3 instead of
        /// IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF.
        /// </summary>
        private void DrawLakLeftProfile(PathFigure pf1, Point p, double ec3) 
        {
            Point startPoint = new Point(p.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, p.Y - ec3 / 2);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(startPoint);
            Point lastpf1Point = new Point(startPoint.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, startPoint.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lastpf1Point);
            LineSegment LS1 = new LineSegment(lastpf1Point, true);
            pf1.StartPoint = startPoint;
            pf1.Segments.Add(LS1);
            lastpf1Point = new Point(lastpf1Point.X, lastpf1Point.Y + ec3);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lastpf1Point);
            LineSegment LS2 = new LineSegment(lastpf1Point, true);
            pf1.Segments.Add(LS2);
            lastpf1Point = new Point(lastpf1Point.X + this.Length, lastpf1Point.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lastpf1Point);
            LineSegment LS3 = new LineSegment(lastpf1Point, true);
            pf1.Segments.Add(LS3);
            pf1.IsClosed = false;
            // The offset here is half of ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP, not half of ec3.
            // The line therefore lands on p.Y only when the two are equal, and it stays on the top
            // edge while that field is 0.
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].Y + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2),
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2));
        }

        /// <summary>
        /// Draws only the first figure of DrawLine and appends its four corner points.
        /// </summary>
        private void DrawLShape(PathFigure pf1, Point p) 
        {
            Point startPoint;
            Point thirdPoint;
            LineSegment LS;
            startPoint = new Point(p.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, p.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(startPoint);
            thirdPoint = new Point(startPoint.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, startPoint.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(thirdPoint);
            LS = new LineSegment(thirdPoint, true);
            pf1.StartPoint = startPoint;
            pf1.Segments.Add(LS);
            // Point is a value type, so changing thirdPoint here leaves the copies already stored
            // in the list and in the previous segment unchanged. The same holds for the X change
            // below.
            thirdPoint.Y += IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(thirdPoint);
            LS = new LineSegment(thirdPoint, true);
            pf1.Segments.Add(LS);
            thirdPoint.X += this.Length;
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(thirdPoint);
            LS = new LineSegment(thirdPoint, true);
            pf1.Segments.Add(LS);
            pf1.IsClosed = false;
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2),
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2));
        }

        /// <summary>
        /// Builds the same points, segments and dashed line as DrawLakLeftProfile, step for step.
        /// </summary>
        private void DrawPlankLeftProfile(PathFigure pf1, Point p, double ec3) 
        {
            Point startPoint = new Point(p.X + IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, p.Y - ec3 / 2);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(startPoint);
            Point lastpf1Point = new Point(startPoint.X - IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN, startPoint.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lastpf1Point);
            LineSegment LS1 = new LineSegment(lastpf1Point, true);
            pf1.StartPoint = startPoint;
            pf1.Segments.Add(LS1);
            lastpf1Point = new Point(lastpf1Point.X, lastpf1Point.Y + ec3);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lastpf1Point);
            LineSegment LS2 = new LineSegment(lastpf1Point, true);
            pf1.Segments.Add(LS2);
            lastpf1Point = new Point(lastpf1Point.X + this.Length, lastpf1Point.Y);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(lastpf1Point);
            LineSegment LS3 = new LineSegment(lastpf1Point, true);
            pf1.Segments.Add(LS3);
            pf1.IsClosed = false;
            // As in DrawLakLeftProfile, the dashed line is offset by half of
            // ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP, not by half of ec3.
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[1].Y + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2),
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2));
        }

        private void Draw_Combinedgeo(Point p) 
        {
            EllipseGeometry el;
            EllipseGeometry el1;
            // A zero ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP falls back to
            // IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF, which makes the outer ellipse a circle. The
            // value is stored in the field, so later calls see it too, including the dashed lines
            // of the left-profile methods.
            if (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP == 0)
            {
                ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP = IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF;
            }
            // A zero GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG likewise takes
            // KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG and keeps it.
            if (GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG == 0)
            {
                GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG = KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG;
            }
            // The outer ellipse is centred on p, with half of IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF
            // as its horizontal radius and half of ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP as its
            // vertical radius.
            el = new EllipseGeometry(p, IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2, ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2);
            // Each inner radius is the outer radius less GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG.
            // Example: with radii 20 and 20 and a value of 3, the inner radii are 17 and 17.
            el1 = new EllipseGeometry(p, IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2 - GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG, ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2 - GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG);
            BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ.Add(p);
            // Xor keeps only the area covered by exactly one ellipse. When the inner ellipse fits
            // inside the outer one, the result is a ring whose thickness is
            // GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG.
            OAMBFJBHEMDIIGIAOEJGFNHGKHJKMGFJJFNF.GeometryCombineMode = GeometryCombineMode.Xor;
            OAMBFJBHEMDIIGIAOEJGFNHGKHJKMGFJJFNF.Geometry1 = el;
            OAMBFJBHEMDIIGIAOEJGFNHGKHJKMGFJJFNF.Geometry2 = el1;
            // The horizontal dashed line passes through entry 0 and reaches half of
            // ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP to each side. With that field at 30 and p at
            // (100, 50), it runs from (85, 50) to (115, 50).
            EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE = new DashedLine(
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y),
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X + ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y));
            // The vertical dashed line passes through entry 0 and reaches half of
            // IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF above and below. With that field at 40 and p at
            // (100, 50), it runs from (100, 30) to (100, 70).
            DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC = new DashedLine(
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2),
                new Point(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].X, BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ[0].Y + IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2));
        }

        #endregion
    }
}
