/*
 * Computes the bending design of a rectangular pad under one or two columns.
 * GetBendingMoments_UniqueforRectangular averages a critical load case's corner pressures into
 * edge pressures and gradients. It then cuts the plan into four trapezoids between the pad edges
 * and the column block, and takes each trapezoid's area times qmax times the lever arm from its
 * centroid to the face. For a stepped pad it repeats the cut between the step edges and the
 * column, keeping the larger moment of each direction, then calls SetSection and sets the step
 * depth. CompleteBendingMoments then runs simple bending and compares required, minimum and
 * provided steel. One BendingMoments instance is written throughout and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using EC7.MathT;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcReinforcementModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static BendingMoments GetBendingMoments_UniqueforRectangular(WorkModel model, UltimateLimitStateCriticalLC u, bool isTwoColumn, BendingMoments bending)
            {
                #region Geometria-inputs
                // Reused for all eight trapezoids: each block fills it with four corners in order
                // and clears it afterwards, so a missing Clear would hand the next area call eight
                // points.
                List<Point> points = new List<Point>(4);
                double polygonArea = 0;
                Point? centroid;

                var geometry = model.FoundationModel;
                var Lg = geometry.L;
                var xMid = geometry.L / 2.0;
                var Bg = geometry.B;
                var yMid = geometry.B / 2.0;
                var halfA1 = geometry.l1 / 2.0;
                var halfB1 = geometry.b1 / 2.0;
                var halfA2 = geometry.l2 / 2.0;
                var halfB2 = geometry.b2 / 2.0;
                var ex1 = geometry.ex1;
                var ex2 = geometry.ex2;
                // For two columns this is the distance between column axes (ex1 = -0.8 and ex2 =
                // 0.8 give 1.6); otherwise it is ex1 itself. Only the step placement reads it.
                var span = geometry.ColumnType != EColumnType.Two ? ex1 : Math.Abs(ex2 - ex1);
                var x1 = ex1;
                // For a single column, x2 and halfWidth2 fall back to column 1, so the right
                // corners repeat column 1's faces.
                var x2 = geometry.ColumnType == EColumnType.Two ? ex2 : ex1;
                var halfWidth2 = geometry.ColumnType == EColumnType.Two ? halfA2 : halfA1;
                var ey = geometry.ey;
                #endregion

                #region Pressures
                // The pairings below put q1 and q2 on the left edge, q3 and q4 on the right, q2
                // and q4 on top, and q1 and q3 at the bottom.
                var q1 = u.Stresses_distribution.q1;
                var q2 = u.Stresses_distribution.q2;
                var q3 = u.Stresses_distribution.q3;
                var q4 = u.Stresses_distribution.q4;
                // The trapezoid moments use qmax as a uniform pressure over each trapezoid; the
                // edge averages and gradients are only stored on the result.
                var qd = u.Stresses_distribution.qmax;
                var L = Calc.CalcDesignParamModel.L(model, false);
                var B = Calc.CalcDesignParamModel.B(model, false);

                bending.QLeft = (q1 + q2) / 2.0;
                bending.QRight = (q3 + q4) / 2.0;
                bending.QTop = (q2 + q4) / 2.0;
                bending.QBottom = (q1 + q3) / 2.0;
                // Lever lengths from the column axes to the pad edges: the left edge lies at L/2 +
                // ex1 from column 1's axis and the right edge at L/2 - ex2. For example, L = 3 and
                // ex1 = -0.8 give LL = 0.7.
                bending.LL = L / 2.0 + ex1;
                bending.LR = L / 2.0 - ex2;
                bending.LT = B / 2.0 - ey;
                bending.LB = B / 2.0 + ey;
                bending.LM = geometry.LM;
                bending.Lx = L;
                // Pressure change per unit length from left to right; QLeft 100, QRight 160 and L
                // 3 give 20.
                bending.GradientX = (bending.QRight - bending.QLeft) / L;
                bending.Ly = B;
                bending.GradientY = (bending.QTop - bending.QBottom) / B;
                #endregion

                #region Column corners
                // Corners are in pad coordinates with the origin at the bottom-left corner. For
                // two columns the block spans from column 1's left face to column 2's right face:
                // Lg = 3, ex1 = -0.8, ex2 = 0.8 and l1 = l2 = 0.4 give x from 0.5 to 2.5. The
                // right-hand corners use b2.
                var topLeft = new Point(xMid + x1 - halfA1, yMid + ey + halfB1);
                var topRight = geometry.ColumnType == EColumnType.One
                    ? new Point(xMid + x1 + halfA1, yMid + ey + halfB1)
                    : new Point(xMid + x2 + halfWidth2, yMid + ey + halfB2);
                var bottomRight = geometry.ColumnType == EColumnType.One
                    ? new Point(xMid + x1 + halfA1, yMid + ey - halfB1)
                    : new Point(xMid + x2 + halfWidth2, yMid + ey - halfB2);
                var bottomLeft = new Point(xMid + x1 - halfA1, yMid + ey - halfB1);
                #endregion

                #region Moments at column faces
                //top side
                points.Add(new Point(0, Bg));
                points.Add(new Point(Lg, Bg));
                points.Add(topRight);
                points.Add(topLeft);
                // A zero area or a missing centroid skips the assignment, so the field keeps
                // whatever value the passed-in instance already held.
                if ((polygonArea = EC7.MathT.MathT.CalcPolygonArea(points)) != 0)
                {
                    centroid = EC7.MathT.MathT.CalcPolygonCentroid(points, polygonArea);
                    if (centroid.HasValue)
                        bending.MxT = polygonArea * qd * Math.Abs(centroid.Value.Y - topRight.Y);
                }
                points.Clear();

                //right side
                points.Add(new Point(Lg, Bg));
                points.Add(new Point(Lg, 0));
                points.Add(bottomRight);
                points.Add(topRight);
                if ((polygonArea = EC7.MathT.MathT.CalcPolygonArea(points)) != 0)
                {
                    centroid = EC7.MathT.MathT.CalcPolygonCentroid(points, polygonArea);
                    if (centroid.HasValue)
                        bending.MyT = polygonArea * qd * Math.Abs(centroid.Value.X - bottomRight.X);
                }
                points.Clear();

                //bottom side
                points.Add(new Point(Lg, 0));
                points.Add(new Point(0, 0));
                points.Add(bottomLeft);
                points.Add(bottomRight);
                if ((polygonArea = EC7.MathT.MathT.CalcPolygonArea(points)) != 0)
                {
                    centroid = EC7.MathT.MathT.CalcPolygonCentroid(points, polygonArea);
                    if (centroid.HasValue)
                        bending.MxB = polygonArea * qd * Math.Abs(centroid.Value.Y - bottomLeft.Y);
                }
                points.Clear();

                //left side
                points.Add(new Point(0, 0));
                points.Add(new Point(0, Bg));
                points.Add(topLeft);
                points.Add(bottomLeft);
                if ((polygonArea = EC7.MathT.MathT.CalcPolygonArea(points)) != 0)
                {
                    centroid = EC7.MathT.MathT.CalcPolygonCentroid(points, polygonArea);
                    if (centroid.HasValue)
                        bending.MyB = polygonArea * qd * Math.Abs(centroid.Value.X - topLeft.X);
                }
                points.Clear();

                // Each direction's design moment is the larger of its two faces.
                bending.My = Math.Max(bending.MyT, bending.MyB);
                bending.Mx = Math.Max(bending.MxT, bending.MxB);
                #endregion

                #region Moments at step faces
                // Repeats the cut between the step edges and the column block. A moment that stays
                // unset here keeps its local value of 0, so it cannot govern.
                if (geometry.FoundationType == EFoundationType.Stepped)
                {
                    var stepL = geometry.L1;
                    var stepB = geometry.B1;
                    // The step's left edge sits (span - L1)/2 from the block's left face: with the
                    // block left at 0.5, span 1.6 and L1 2.4, it spans x from 0.1 to 2.5. In Y it
                    // is centred on yMid + ey.
                    var stepLeft = topLeft.X + (span - stepL) / 2.0;
                    var stepRight = stepLeft + stepL;
                    var stepBottom = yMid + ey - stepB / 2.0;
                    var stepTop = stepBottom + stepB;
                    double MyLeft = 0, MyRight = 0, MxTop = 0, MxBottom = 0;

                    //top side
                    points.Add(new Point(stepLeft, stepTop));
                    points.Add(new Point(stepRight, stepTop));
                    points.Add(topRight);
                    points.Add(topLeft);
                    if ((polygonArea = EC7.MathT.MathT.CalcPolygonArea(points)) != 0)
                    {
                        centroid = EC7.MathT.MathT.CalcPolygonCentroid(points, polygonArea);
                        if (centroid.HasValue)
                            MxTop = polygonArea * qd * (centroid.Value.Y - topRight.Y);
                    }
                    points.Clear();

                    //right side
                    points.Add(new Point(stepRight, stepTop));
                    points.Add(new Point(stepRight, stepBottom));
                    points.Add(bottomRight);
                    points.Add(topRight);
                    if ((polygonArea = EC7.MathT.MathT.CalcPolygonArea(points)) != 0)
                    {
                        centroid = EC7.MathT.MathT.CalcPolygonCentroid(points, polygonArea);
                        if (centroid.HasValue)
                            MyRight = polygonArea * qd * (centroid.Value.X - bottomRight.X);
                    }
                    points.Clear();

                    //bottom side
                    points.Add(new Point(stepRight, stepBottom));
                    points.Add(new Point(stepLeft, stepBottom));
                    points.Add(bottomLeft);
                    points.Add(bottomRight);
                    if ((polygonArea = EC7.MathT.MathT.CalcPolygonArea(points)) != 0)
                    {
                        centroid = EC7.MathT.MathT.CalcPolygonCentroid(points, polygonArea);
                        if (centroid.HasValue)
                            MxBottom = polygonArea * qd * Math.Abs(centroid.Value.Y - bottomLeft.Y);
                    }
                    points.Clear();

                    //left side
                    points.Add(new Point(stepLeft, stepBottom));
                    points.Add(new Point(stepLeft, stepTop));
                    points.Add(topLeft);
                    points.Add(bottomLeft);
                    if ((polygonArea = EC7.MathT.MathT.CalcPolygonArea(points)) != 0)
                    {
                        centroid = EC7.MathT.MathT.CalcPolygonCentroid(points, polygonArea);
                        if (centroid.HasValue)
                            MyLeft = polygonArea * qd * (centroid.Value.X - topLeft.X);
                    }
                    points.Clear();

                    var MyStep = Math.Max(MyLeft, MyRight);
                    var MxStep = Math.Max(MxTop, MxBottom);

                    // A step moment replaces a face moment only when it is larger. The lever
                    // lengths and gradient are rewritten with the same formulas as above, and the
                    // left and right step moments go to MyB and MyT, matching the face mapping.
                    if (bending.My < MyStep)
                    {
                        bending.LL = L / 2.0 + ex1;
                        bending.LR = L / 2.0 - ex2;
                        bending.LM = geometry.LM;
                        bending.Lx = L;
                        bending.GradientX = (bending.QRight - bending.QLeft) / bending.Lx;
                        bending.MyB = MyLeft;
                        bending.MyT = MyRight;
                        bending.My = MyStep;
                    }
                    if (bending.Mx < MxStep)
                    {
                        bending.LT = B / 2.0 - ey;
                        bending.LB = B / 2.0 + ey;
                        bending.MxT = MxTop;
                        bending.MxB = MxBottom;
                        bending.Mx = MxStep;
                    }
                }
                #endregion

                #region Cover and effective depths
                // SetSection must run first because the step depth below reads a1x, which it sets.
                SetSection(model, bending);
                // Each direction's width is the perpendicular side of the pad: bx takes B and by
                // takes L.
                bending.bx = B;
                bending.by = L;
                bending.MmaxX = bending.Mx;
                bending.MmaxY = bending.My;
                bending.MminY = 0;
                if (geometry.FoundationType == EFoundationType.Stepped)
                {
                    bending.MminX = 0;
                    // For a stepped pad the X depth is taken within the step thickness h1; for
                    // example, h1 = 0.5 and a1x = 0.058 give 0.442, written to both dx and d2x.
                    // MminX is zeroed only here, whereas MminY is zeroed for every pad.
                    var dStep = geometry.h1 - bending.a1x;
                    bending.d2x = dStep;
                    bending.dx = dStep;
                }
                else
                {
                    // For a flat pad, d1x and d2x hold the bars' distances from their faces, the
                    // form SimpleBending takes.
                    bending.d1x = bending.a1x;
                    bending.d2x = bending.a2x;
                }
                #endregion

                return CompleteBendingMoments(model, u, isTwoColumn, bending);
            }

            /// <summary>
            /// The section of the steel step: the pad's thickness h, d the depth of the Y bars, a1y
            /// above its bottom face, and the bars' distances from their faces.
            /// </summary>
            internal static void SetSection(WorkModel model, BendingMoments bending)
            {
                var reinforcement = model.ReinforcementParamModel.ReinforcementParameters;
                var phi = reinforcement.BotXDiam;
                var phiTopX = reinforcement.TopXDiam;
                var phi2 = reinforcement.BotYDiam;
                var phiTopY = reinforcement.TopYDiam;
                var cover = reinforcement.Cnom;

                bending.h = Calc.CalcDesignParamModel.h(model, false);
                // The Y bars sit inside the X bars at both faces, so a1y adds a full X diameter to
                // the cover. Cover 50, X 16 and Y 12 give a1y = 72 and a1x = 58.
                bending.a1y = phi2 / 2.0 + phi + cover;
                bending.a2y = phiTopY / 2.0 + phiTopX + cover;
                // The X bars are the outer layers, half their diameter inside the cover.
                bending.a1x = phi / 2.0 + cover;
                bending.a2x = phiTopX / 2.0 + cover;
                // SimpleBending takes d1 and d2 as the distances of the tension and compression
                // bars from their faces (its depth is h - d1).
                bending.d1y = bending.a1y;
                bending.d2y = bending.a2y;
                // Effective depth of the bottom Y layer: h = 600 with a1y = 72 gives 528.
                bending.d = bending.h - bending.a1y;
            }

            /// <summary>
            /// Completes a bending check from the face moments and depths set by the caller: the
            /// steel required by simple bending of EN 1992-1-1 in both directions (SimpleBending),
            /// the minimum steel of 9.2.1.1(1), max(0.26 fctm/fyk, 0.0013) b d with
            /// fctm = 0.30 fck^(2/3), the steel the chosen bars provide (top bars as the negative
            /// layer of a twin-column footing), and the ratio and condition of each direction.
            /// Areas are in cm² per m, as CalcMinimumReinforcment's provided steel (x 1e4).
            /// </summary>
            static BendingMoments CompleteBendingMoments(WorkModel model, UltimateLimitStateCriticalLC u, bool isTwoColumn, BendingMoments bending)
            {
                // Stores the load case's pressures on the instance before SimpleBending runs on
                // it; the required areas compared below come from that call.
                bending.StressesDistribution = u.Stresses_distribution;
                SimpleBending.ULSDesignCalcSimpleBending(bending, model);

                // For fck 30, fctm ≈ 2.90, and with fyk 500, 0.26 · 2.90 / 500 ≈ 0.00151 exceeds
                // 0.0013. The larger of dx and d is used, so a depth of 0.5 gives about 7.53.
                double fctm = 0.30 * Math.Pow(bending.fck, 2.0 / 3.0);
                bending.Asmin = Math.Max(0.26 * fctm / bending.fyk, 0.0013) * Math.Max(bending.dx, bending.d) * 1e4;

                // The Asprov helpers' results are scaled by 1e4 to the same unit as Asmin so that
                // the ratios below compare like with like.
                bending.Asxprov = AsprovBotX(model) * 1e4;
                bending.Asyprov = AsprovBotY(model) * 1e4;
                // For a single column the negative layers are not set here and keep whatever
                // values the instance held.
                if (isTwoColumn)
                {
                    bending.Asxnegprov = AsprovToptX(model) * 1e4;
                    bending.Asynegprov = AsprovTopY(model) * 1e4;
                }

                // Required steel is never taken below Asmin. The proportion is a percentage of the
                // provided steel: 7.53 against 10.05 gives about 74.9, with the condition true. A
                // provided area of 0 makes the double division yield infinity and the condition
                // false.
                double asx = Math.Max(bending.Asxreq, bending.Asmin);
                double asy = Math.Max(bending.Asyreq, bending.Asmin);
                bending.AsxreqProportion = asx / bending.Asxprov * 100;
                bending.AsyreqProportion = asy / bending.Asyprov * 100;
                bending.AsxreqCondition = bending.Asxprov >= asx;
                bending.AsyreqCondition = bending.Asyprov >= asy;
                return bending;
            }
        }
    }
}
