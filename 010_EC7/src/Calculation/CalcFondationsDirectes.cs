/*
 * Computes the design bending moments used to size the reinforcement of strip and circular shallow
 * footings from the ultimate-limit-state soil pressures. Each public method fills the
 * BendingMoments object it receives and returns that same object, so values set earlier, such as
 * hg, dy or d1x, are read and must already be present. The circular case splits the pad into four
 * regions and passes each to Get2DBendingMoment_byGeometry, which takes a uniform pressure over a
 * polygon and returns its moment about a reference point. Two private helpers build a
 * piecewise-linear coefficient from a ratio of two sizes and combine a pair of them into one
 * factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using System.Xml.Serialization;

using System.Windows;
using System.Windows.Controls;

using BraveRex.Common;

using GeoCommonUtils;
using PointD = System.Windows.Point;
using EC7;

using EC7.Models;




using EC7.MathT;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcReinforcementModel
        {
            // redéfinition des moments de calcul dans le cas des semelles filantes
            [MethodImpl(MethodImplOptions.NoInlining)]
			public static BendingMoments GetBendingMoments_UniqueforStripe(WorkModel model, UltimateLimitStateCriticalLC u, BendingMoments bending)
            {
                // A strip gets only the transverse moment Mx, so the negative moment and reference
                // length are cleared first and no earlier value is passed on.
                bending.Myneg = 0d;
                bending.Lref = 0d;

                double a = model.GeometryModel.ex1;
                double b = CalcDesignParamModel.B(model, false);
                double c = b / 2.0;

                bending.fUT = u.Stresses_distribution.qmax;
                bending.qmin = u.Stresses_distribution.qmin;
                bending.B = b;
                // Pressure varies linearly across the width B, so d is its slope; e.g. qmax 200,
                // qmin 100, B 2 gives d 50 per metre.
                double d = (bending.fUT - bending.qmin) / b;
                bending.Cy = d;

                // The column sits ex1 from the centre, so the cantilever is c - ex1 on the qmax
                // side and c + ex1 on the qmin side; e.g. B 2, ex1 0.1 gives lA 0.9 and lB 1.1.
                double lA = c - a;
                bending.LA = lA;

                double lB = c + a;
                bending.LB = lB;
                // B/2 + ex1 is the column's distance from the edge, the LL of a rectangular pad
                // (L/2 + ex1) up to which the negative-moment step samples.
                bending.LL = lB;

                // Moment at the column face of a linearly varying pressure over the cantilever:
                // from the qmax edge the pressure falls, so the cubic term is subtracted; with the
                // numbers above MxA = 81 - 6.075 = 74.925.
                double Mx_A = bending.fUT * Math.Pow(lA, 2) / 2 - d * Math.Pow(lA, 3) / 6;
                bending.MxA = Mx_A;

                // From the qmin edge the pressure rises, so the cubic term is added; with the same
                // numbers MxB = 60.5 + 11.09 = 71.59, and Mx keeps 74.925.
                double Mx_B = bending.qmin * Math.Pow(lB, 2) / 2 + d * Math.Pow(lB, 3) / 6;
                bending.MxB = Mx_B;

                bending.Mx = Math.Max(Mx_A, Mx_B); // on prend le max de Mx en valeur absolue

                if (model.GeometryModel.FoundationType == EFoundationType.Stepped)  //si semelles filantes en escalier.
                {
                    double du = model.GeometryModel.B1;
                    // For a stepped strip both cantilevers are shortened by half the step width
                    // B1, and these values replace the first set only if their maximum is larger.
                    double lAStep = c - a - du / 2;
                    double lBStep = c + a - du / 2;

                    double MxA = bending.fUT * Math.Pow(lAStep, 2) / 2 - bending.Cy * Math.Pow(lAStep, 3) / 6;
                    double MxB = bending.qmin * Math.Pow(lBStep, 2) / 2 + bending.Cy * Math.Pow(lBStep, 3) / 6;

                    if (bending.Mx < Math.Max(MxA, MxB))
                    {
                        bending.LA = lAStep;
                        bending.LB = lBStep;
                        bending.MxA = MxA;
                        bending.MxB = MxB;
                        bending.Mx = Math.Max(MxA, MxB);
                    }
                }

                bending.Mxneg = 0;

                bending.L = CalcDesignParamModel.L(model, false);
                // Effective depth is the section height less hg, so hg must be set on bending
                // before this call.
                bending.dyT = CalcDesignParamModel.h(model, false) - bending.hg;
                bending.dxT = bending.dyT;

                if (model.GeometryModel.FoundationType != EFoundationType.Stepped)
                {
                    // dx takes the current dy, so dy must already hold its value; for a stepped
                    // strip dx is left as it was.
                    bending.dx = bending.dy;
                }

                // The design moment of a strip is always the transverse moment Mx, which the steel
                // step reads as MmaxY on a section L = 1 m long (per metre of the strip); the
                // section across the width B has no moment (MmaxX 0).
                bending.MmaxY = bending.Mx;
                // The section for the transverse moment is L long and the other one is the full
                // width B.
                bending.bx = bending.L;
                bending.by = b;
                bending.Mypos = 0d;
                return bending;
            }
            // fonction permettant d'obtenir le moment de flexion 2D d'une surface par rapport au point de référence (xRef, yRef)
            [MethodImpl(MethodImplOptions.NoInlining)]
			public static Point? Get2DBendingMoment_byGeometry(List<PointD> PtsOutside, List<PointD> PtsInside, double xStartOutside, double yStartOutside, double xEndOutside, double yEndOutside, double xStartInside, double yStartInside, double xEndInside, double yEndInside, double xRef, double yRef, double qMax, bool fInsideFixed = false)
            {
                // The polygon is built from the outer boundary points GetAppropriatePts picks
                // between the outer start and end, then closed with the two inner points; vertex
                // order must trace the region's edge, or the area and centroid come out wrong.
                List<PointD> list = new List<PointD>();

                list = MathT.MathT.GetAppropriatePts(list, PtsOutside, new PointD(0d, 0d), new PointD(xStartOutside, yStartOutside), new PointD(xEndOutside, yEndOutside), true);

                list.Insert(0, new PointD(xStartOutside, yStartOutside));
                list.Add(new PointD(xEndOutside, yEndOutside));
                // Without fInsideFixed the inner points go first (inner start, inner end, outer
                // start … outer end); with it they are appended after the outer end. Callers pick
                // their start and end points to suit the order they use.
                if (fInsideFixed == false)
                {
                    list.Insert(0, new PointD(xStartInside, yStartInside));
                    list.Insert(1, new PointD(xEndInside, yEndInside));
                }
                else
                {

                    list.Add(new PointD(xStartInside, yStartInside));
                    list.Add(new PointD(xEndInside, yEndInside));
                }

                // Calcule du moment total & du centre de gravité
                double dblArea = MathT.MathT.CalcPolygonArea(list);
                // A zero area gives null, which every caller turns into a zero moment.
                if (dblArea != 0.0)
                {
                    PointD? ptCdg = MathT.MathT.CalcPolygonCentroid(list, dblArea);
                    if (ptCdg.HasValue)
                    {
                        PointD ptRes = ptCdg.Value;
                        // Uniform pressure qMax over the area gives a force qMax·A acting at the
                        // centroid, so each component is force times lever arm from the reference;
                        // e.g. A 0.5, centroid 0.4 right of the reference, qMax 200 gives X = 40.
                        // Callers take the absolute value, so the sign does not matter to them.
                        ptRes.X -= xRef;
                        ptRes.Y -= yRef;
                        ptRes.X *= qMax * dblArea;
                        ptRes.Y *= qMax * dblArea;
                        return ptRes;
                    }
                }
                return null;
            }

            // redéfinition des moments de calcul dans le cas des semelles circulaires

            [MethodImpl(MethodImplOptions.NoInlining)]
			public static BendingMoments GetBendingMoments_UniqueforCircular(WorkModel model, UltimateLimitStateCriticalLC u, BendingMoments bending)
            {
                double ey = model.GeometryModel.ey;
                double ex = model.GeometryModel.ex1;

                double R = CalcDesignParamModel.R(model, false);
                // R + ex1 is the column's distance from the edge, the LL of a rectangular pad
                // (L/2 + ex1) up to which the negative-moment step samples.
                bending.LL = R + ex;

                double h = model.GeometryModel.h;
                double rc = model.GeometryModel.r1;

                // excentricité résultante
                double e;
                // Resultant eccentricity; e.g. ex 0.3, ey 0.4 gives e 0.5. When one component is
                // zero the other is used directly and keeps its sign, while the root is never
                // negative.
                if (ey == 0d)
                {
                    e = ex;
                }
                else if (ex == 0d)
                {
                    e = ey;
                }
                else
                {
                    e = Math.Pow(ey * ey + ex * ex, 0.5);
                }

                // L is the horizontal span between the two points where this line cuts the circle;
                // the indexing needs at least two intersection points.
                List<PointD> chordPts = MathT.MathT.CalcIntersection(new MathT.MathT.CLine(0d, false, e), new MathT.MathT.CCircle(R, 0d, 0d), false);
                bending.L = Math.Max(chordPts[0].X, chordPts[1].X) - Math.Min(chordPts[0].X, chordPts[1].X);
                bending.D = R * 2d;

                // d1y takes d1x, which must be set beforehand.
                bending.d1y = bending.d1x;
                bending.Lref = bending.D;

                double dEff = h - bending.hg;
                bending.dy = dEff;
                bending.dx = dEff;

                double qMax = u.Stresses_distribution.qmax;

                // 360 / nSegment is integer division, so the angle step is a whole number of
                // degrees (1 here) and nSegment must divide 360 for the points to cover the full
                // circle.
                int nSegment = 360; // discrétisations circulaire en 360 segments pour des petites surfaces sur le cercle.

                List<PointD> OuterCirclePts = new List<PointD>();

                for (int iAngle = 0; iAngle <= nSegment; iAngle++)
                {
                    double angleInRadian = (360 / nSegment) * iAngle * (Math.PI / 180d);
                    // Cosine and sine are rounded to two decimals before scaling by R, so
                    // neighbouring points can coincide.
                    OuterCirclePts.Add(new PointD(Math.Round(Math.Cos(angleInRadian), 2) * R, Math.Round(Math.Sin(angleInRadian), 2) * R));
                }

                // With 0 to 360 inclusive the last point repeats the first, so it is dropped and
                // the outline has 360 distinct positions.
                if (OuterCirclePts[0] == OuterCirclePts[nSegment])
                {
                    OuterCirclePts.RemoveAt(nSegment);
                }

                // définition de cercle
                MathT.MathT.CCircle c = new MathT.MathT.CCircle(R, 0.0, 0.0);

                PointD? moment;

                if (model.GeometryModel.isCircCol) // cas des colonnes circulaires
                {
                    // Both diagonals are offset by e, taking the sign of ey; each line's first
                    // intersection with the pad circle gives the corner point of the regions.
                    double offset = ey >= 0d ? e : -e;

                    MathT.MathT.CLine r = new MathT.MathT.CLine(1d, offset, false);
                    MathT.MathT.CLine s = new MathT.MathT.CLine(-1d, offset, false);

                    List<PointD> pts = MathT.MathT.CalcIntersection(r, c, false);
                    double x1 = pts[0].X;
                    double y1 = pts[0].Y;

                    pts = MathT.MathT.CalcIntersection(s, c, false);
                    double x2 = pts[0].X;
                    double y2 = pts[0].Y;

                    // Column corners are taken at 45° on the column circle of radius r1 centred at
                    // (-e, 0).
                    double xColRight = -e + rc * Math.Cos(Math.PI / 4d);
                    double yColTop = rc * Math.Sin(Math.PI / 4d);
                    double xColLeft = -e - rc * Math.Cos(Math.PI / 4d);
                    double yColBottom = -rc * Math.Sin(Math.PI / 4d);

                    List<PointD> InnerCirclePts = new List<PointD>();

                    for (int iAngle = 0; iAngle <= nSegment; iAngle++)
                    {
                        double angleInRadian = (360 / nSegment) * iAngle * (Math.PI / 180d);
                        InnerCirclePts.Add(new PointD(-e + Math.Round(Math.Cos(angleInRadian), 2) * rc, Math.Round(Math.Sin(angleInRadian), 2) * rc));
                    }

                    // The pad is split by the diagonals into right, top, left and bottom regions,
                    // each bounded by the arc between two diagonal points and by a column edge.
                    // Right and left give My about the column edge line through y 0; top and
                    // bottom give Mx about the edge at yColTop or yColBottom.
                    moment = Get2DBendingMoment_byGeometry(OuterCirclePts, InnerCirclePts, x1, -y1, x1, y1, xColRight, yColTop, xColRight, yColBottom, xColRight, 0d, qMax, false);
                    bending.MyA = moment.HasValue ? Math.Abs(moment.Value.X) : 0d;

                    moment = Get2DBendingMoment_byGeometry(OuterCirclePts, InnerCirclePts, x1, y1, x2, y2, xColLeft, yColTop, xColRight, yColTop, 0d, yColTop, qMax, false);
                    bending.MxA = moment.HasValue ? Math.Abs(moment.Value.Y) : 0d;

                    moment = Get2DBendingMoment_byGeometry(OuterCirclePts, InnerCirclePts, x2, y2, x2, -y2, xColLeft, yColTop, xColLeft, yColBottom, xColLeft, 0d, qMax, false);
                    bending.MyB = moment.HasValue ? Math.Abs(moment.Value.X) : 0d;

                    moment = Get2DBendingMoment_byGeometry(OuterCirclePts, InnerCirclePts, x2, -y2, x1, -y1, xColRight, yColBottom, xColLeft, yColBottom, 0d, yColBottom, qMax, false);
                    bending.MxB = moment.HasValue ? Math.Abs(moment.Value.Y) : 0d;
                }
                else
                {
                    // Rectangular column of width l1 and depth b1, centred at (-e, 0); the
                    // diagonals start from its four corners.
                    double bs = model.FoundationModel.l1;
                    double b1 = model.GeometryModel.b1;

                    double xRight = -e + bs / 2d;
                    double xLeft = -e - bs / 2d;
                    double yHalf = b1 / 2d;

                    // points d'intersection des diagonales issues des coins de la colonne avec le cercle
                    PointD pt1 = MathT.MathT.CalcIntersection(new MathT.MathT.CLine(1d, xRight - yHalf, false), c, false)[0];
                    PointD pt2 = MathT.MathT.CalcIntersection(new MathT.MathT.CLine(-1d, xLeft + yHalf, false), c, false)[0];
                    PointD pt3 = MathT.MathT.CalcIntersection(new MathT.MathT.CLine(1d, xLeft + yHalf, false), c, true)[0];
                    PointD pt4 = MathT.MathT.CalcIntersection(new MathT.MathT.CLine(-1d, xRight - yHalf, false), c, true)[0];

                    // Same four regions as for a circular column, with the column edge appended
                    // after the arc (fInsideFixed true), so each inner start and end follows the
                    // arc's direction.
                    moment = Get2DBendingMoment_byGeometry(OuterCirclePts, null, pt4.X, pt4.Y, pt1.X, pt1.Y, xRight, yHalf, xRight, -yHalf, xRight, 0d, qMax, true);
                    bending.MyA = moment.HasValue ? Math.Abs(moment.Value.X) : 0d;

                    moment = Get2DBendingMoment_byGeometry(OuterCirclePts, null, pt1.X, pt1.Y, pt2.X, pt2.Y, xLeft, yHalf, xRight, yHalf, 0d, yHalf, qMax, true);
                    bending.MxA = moment.HasValue ? Math.Abs(moment.Value.Y) : 0d;

                    moment = Get2DBendingMoment_byGeometry(OuterCirclePts, null, pt2.X, pt2.Y, pt3.X, pt3.Y, xLeft, -yHalf, xLeft, yHalf, xLeft, 0d, qMax, true);
                    bending.MyB = moment.HasValue ? Math.Abs(moment.Value.X) : 0d;

                    moment = Get2DBendingMoment_byGeometry(OuterCirclePts, null, pt3.X, pt3.Y, pt4.X, pt4.Y, xRight, -yHalf, xLeft, -yHalf, 0d, -yHalf, qMax, true);
                    bending.MxB = moment.HasValue ? Math.Abs(moment.Value.Y) : 0d;
                }

                // Each direction keeps the larger of its two opposite regions.
                bending.My = Math.Max(bending.MyA, bending.MyB);
                bending.Mx = Math.Max(bending.MxA, bending.MxB);

                // The steel step reads them as the rectangle's, on sections the pad's diameter wide.
                bending.MmaxX = bending.Mx;
                bending.MmaxY = bending.My;
                // The moment sections of a circular pad are taken one diameter wide in both
                // directions.
                bending.bx = bending.by = bending.D;

                return bending;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
			private static double GetRatioCoefficient(double a, double b1)
            {
                // A zero b1 gives 0 instead of dividing by zero.
                if (b1 == 0.0)
                {
                    return 0.0;
                }
                // Piecewise linear in r = a/b1 and continuous at the breaks: 0.45 below 0.5,
                // rising to 0.6 at 1 and to 0.8 at 3, then held there; e.g. r 2 gives 0.7 and r
                // 0.75 gives 0.525. Negative ratios fall in the 0.45 branch.
                if (a / b1 > 3.0)
                {
                    return 0.8;
                }
                if (a / b1 >= 1.0)
                {
                    return 0.6 + 0.1 * (a / b1 - 1.0);
                }
                if (a / b1 < 0.5)
                {
                    return 0.45;
                }

                return 0.45 + 0.3 * (a / b1 - 0.50);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
			private static double GetCombinedCoefficient(double fb, double fbr, double d, double e1, double e2, double b1)
            {
                // Each coefficient is paired with the HalfW1 value whose two arguments come in the
                // same order; e.g. fb 2, fbr 1 gives c1 0.45 (ratio 0.5) and a1 0.7 (ratio 2).
                double c1 = GetRatioCoefficient(fbr, fb);
                double a1 = GetRatioCoefficient(fb, fbr);
                double res = HalfW1(fb, fbr, d);
                double psi = HalfW1(fbr, fb, d);
                // A zero psi or res makes double division give infinity or NaN, not an exception.
                return 1.0 + c1 * e2 * e1 / psi + a1 * b1 * e1 / res;
            }
        }

    }
}
