/*
 * Redistributes the four corner values q1 to q4 of a StressesDistribution, passed by reference,
 * when some of them are negative. The three methods follow one pattern. Each reads two plan
 * dimensions and a vertical load, fills a scratch Corners object through shared helpers, and picks
 * a branch by which corners are negative. That branch zeroes those corners, writes helper results
 * into the others and sets the distances x1, x2, y1 and y2. Finally qmin, qmax, the two angles and
 * CornersType are written. Nothing is stored between calls; all results go into the struct passed
 * in.
 */
using EC7;
using System;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Handles the case where a whole side along x, the q1/q2 pair or the q3/q4 pair, is
            /// negative; the ct argument is not read here.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void CalcStressesAlongX(ref EC7.Models.StressesDistribution a, EC7.Models.LoadEccentricity l, EC7.Models.EConnectionType ct, EC7.Models.WorkModel m, EC7.Models.Load load)
            {
                var c = new EC7.Models.Corners();
                // On any null input the method returns before touching a, so the caller keeps its
                // original values, including qmin, qmax and CornersType.
                if (l == null || m.FoundationModel == null || load == null)
                {
                    return;
                }

                // Locally B holds the result of CalcDesignParamModel.L and L holds the result of
                // CalcDesignParamModel.B; everything below uses these local names.
                var B = CalcDesignParamModel.L(m, l.IsBaseReaction);
                var L = CalcDesignParamModel.B(m, l.IsBaseReaction);
                var dN1 = CalcLoadsModel.V(0, load, m);

                // The helper calls must stay in this order, because tan_alpha needs S, and P1, P2,
                // DisX1 and DisX2 all need tan_alpha or P1.
                c.S = ComputeVolume(L, l.eTy);
                c.tan_alpha = QuLim(B, l.eTx, l.eTy, c.S);
                c.P1 = DistributedPressure(dN1, L, c.tan_alpha, c.S);
                c.P2 = ReducedReaction(c.P1, c.S, L);
                c.DisX1 = MomentPlus(c.S, L, c.tan_alpha);
                c.DisX2 = MomentMinus(c.S, L, c.tan_alpha);

                // These are the fallback length and uniform value used when both corners on a side
                // are equally negative. For example, B = 2 and eTx = 0.2 give lc = 3 − 0.6 = 2.4;
                // with dN1 = 480 and L = 2, qm = |960 / 4.8| = 200.
                var lc = 1.5 * B - 3d * Math.Abs(l.eTx);
                var qm = Math.Abs(2d * dN1 / (lc * L));

                // Only the first matching pair is handled; if neither pair is fully negative, q1
                // to q4 and x1/x2 stay unchanged, but the lines after the branches still overwrite
                // qmin, qmax, the angles and CornersType.
                if (a.q1 < 0d && a.q2 < 0d)
                {
                    // The more negative corner decides which side gets P1 and which gets P2, and
                    // whether DisX1/DisX2 are stored in normal or swapped order.
                    if (a.q1 < a.q2)
                    {
                        a.q1 = a.q2 = 0d;
                        a.q4 = c.P1;
                        a.q3 = c.P2;
                        a.x1 = c.DisX1;
                        a.x2 = c.DisX2;
                    }
                    else if (a.q1 > a.q2)
                    {
                        a.q1 = a.q2 = 0d;
                        a.q4 = c.P2;
                        a.q3 = c.P1;
                        a.x1 = c.DisX2;
                        a.x2 = c.DisX1;
                    }
                    else
                    {
                        // For an exact tie, neither helper result is used; both remaining corners
                        // get qm and both distances get lc.
                        a.q1 = a.q2 = 0d;
                        a.q4 = a.q3 = qm;
                        a.x1 = lc;
                        a.x2 = lc;
                    }
                }
                else if (a.q3 < 0d && a.q4 < 0d)
                {
                    // This mirrors the q1/q2 branch for the opposite side, with the P1/P2
                    // assignment reversed relative to the comparison.
                    if (a.q3 < a.q4)
                    {
                        a.q3 = a.q4 = 0d;
                        a.q1 = c.P2;
                        a.q2 = c.P1;
                        a.x1 = c.DisX1;
                        a.x2 = c.DisX2;
                    }
                    else if (a.q3 > a.q4)
                    {
                        a.q3 = a.q4 = 0d;
                        a.q1 = c.P1;
                        a.q2 = c.P2;
                        a.x1 = c.DisX2;
                        a.x2 = c.DisX1;
                    }
                    else
                    {
                        a.q3 = a.q4 = 0d;
                        a.q1 = a.q2 = qm;
                        a.x1 = lc;
                        a.x2 = lc;
                    }
                }

                // These values come from the corner values as they stand after the branch, so a
                // zeroed corner takes part in them.
                a.qmin = CombineFour(a.q1, a.q2, a.q3, a.q4);
                a.qmax = CombineFourSecond(a.q1, a.q2, a.q3, a.q4);
                // Math.Atan returns radians; beta is zero because this case tilts only along x.
                a.alpha = Math.Atan(c.tan_alpha);
                a.beta = (0d);
                a.CornersType = EC7.Models.ECorners.ToLeftToRightCorners;
            }

            /// <summary>
            /// Along y, this is the counterpart of the x case: it pairs q1 with q3 and q2 with q4,
            /// and it uses eTx to build t and tan_beta.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void CalcStressesAlongY(ref EC7.Models.StressesDistribution a, EC7.Models.LoadEccentricity l, EC7.Models.EConnectionType ct, EC7.Models.WorkModel m, EC7.Models.Load load)
            {
                var c = new EC7.Models.Corners();
                if (l == null || m.FoundationModel == null || load == null)
                {
                    return;
                }

                var B = CalcDesignParamModel.L(m, l.IsBaseReaction);
                var L = CalcDesignParamModel.B(m, l.IsBaseReaction);
                var dN1 = CalcLoadsModel.V(0, load, m);

                // As along x, the order matters: tan_beta needs t, and the remaining values need
                // tan_beta or P1.
                c.t = ComputeVolume(B, l.eTx);
                c.tan_beta = QuLim(L, l.eTy, l.eTx, c.t);
                c.P1 = DistributedPressure(dN1, B, c.tan_beta, c.t);
                c.P4 = ReducedReaction(c.P1, c.t, m.FoundationModel.L);
                c.DisY1 = MomentPlus(c.t, B, c.tan_beta);
                c.DisY2 = MomentMinus(c.t, B, c.tan_beta);

                // This is the same fallback as along x with the axes exchanged. For example, L = 3
                // and eTy = 0.3 give lc = 4.5 − 0.9 = 3.6, and qm = |2·dN1 / (3.6·B)|.
                var lc = 1.5 * L - 3d * Math.Abs(l.eTy);
                var qm = Math.Abs(2d * dN1 / (lc * B));

                // The q1/q3 pair is tested before the q2/q4 pair, so when both pairs are negative
                // only the first is redistributed.
                if (a.q1 < 0d && a.q3 < 0d)
                {
                    if (a.q1 < a.q3)
                    {
                        a.q1 = a.q3 = 0d;
                        a.q2 = c.P4;
                        a.q4 = c.P1;
                        a.y1 = c.DisY1;
                        a.y2 = c.DisY2;
                    }
                    else if (a.q1 > a.q3)
                    {
                        a.q1 = a.q3 = 0d;
                        a.q2 = c.P1;
                        a.q4 = c.P4;
                        a.y1 = c.DisY2;
                        a.y2 = c.DisY1;
                    }
                    else
                    {
                        a.q1 = a.q3 = 0d;
                        a.q2 = a.q4 = qm;
                        a.y1 = lc;
                        a.y2 = lc;
                    }
                }
                else if (a.q2 < 0d && a.q4 < 0d)
                {
                    if (a.q2 < a.q4)
                    {
                        a.q2 = a.q4 = 0d;
                        a.q1 = c.P4;
                        a.q3 = c.P1;
                        a.y1 = c.DisY1;
                        a.y2 = c.DisY2;
                    }
                    else if (a.q2 > a.q4)
                    {
                        a.q2 = a.q4 = 0d;
                        a.q1 = c.P1;
                        a.q3 = c.P4;
                        a.y1 = c.DisY2;
                        a.y2 = c.DisY1;
                    }
                    else
                    {
                        a.q2 = a.q4 = 0d;
                        a.q1 = a.q3 = qm;
                        a.y1 = lc;
                        a.y2 = lc;
                    }
                }

                a.qmin = CombineFour(a.q1, a.q2, a.q3, a.q4);
                a.qmax = CombineFourSecond(a.q1, a.q2, a.q3, a.q4);
                // Alpha is zero here and beta holds the tilt along y, which is the reverse of the
                // x case.
                a.alpha = 0d;
                a.beta = Math.Atan(c.tan_beta);
                a.CornersType = EC7.Models.ECorners.ToBottomToTopCorners;
            }

            /// <summary>
            /// Handles a single negative corner and tilts the distribution in both directions;
            /// unlike the other two methods, this one also requires m.SoilProfile to be non-null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void CalcStressesAtCorners(ref EC7.Models.StressesDistribution a, EC7.Models.LoadEccentricity l, EC7.Models.EConnectionType ct, EC7.Models.WorkModel m, EC7.Models.Load load)
            {
                var c = new EC7.Models.Corners();
                if (m.SoilProfile == null || l == null || m.FoundationModel == null || load == null)
                {
                    return;
                }

                var B = CalcDesignParamModel.L(m, l.IsBaseReaction);
                var L = CalcDesignParamModel.B(m, l.IsBaseReaction);
                var dN1 = CalcLoadsModel.V(0, load, m);
                // This is the sum of the relative eccentricities. For example, eTx = 0.2, B = 2,
                // eTy = 0.3 and L = 3 give 0.1 + 0.1 = 0.2.
                var dN2 = Math.Abs(l.eTx) / B + Math.Abs(l.eTy) / L;

                c.S = ComputeVolume(L, l.eTy);
                c.t = ComputeVolume(B, l.eTx);
                c.tan_alpha = QuLim(B, l.eTx, l.eTy, c.S);
                c.tan_beta = QuLim(L, l.eTy, l.eTx, c.t);
                c.P1 = CorrectionFactor(dN1, l.A, dN2);
                c.P2 = ReducedReaction(c.P1, c.S, L);
                c.P4 = ReducedReaction(c.P1, c.t, B);
                // _SGN is called with its argument pairs exchanged to get the y distance from the
                // same helper as the x distance.
                c.DisX1 = _SGN(c.S, L, c.t, B);
                c.DisY1 = _SGN(c.t, B, c.S, L);

                // The corners are checked in order q1, q2, q3, q4, and only the first negative one
                // is zeroed. Each branch sets one x and one y distance, so the other two keep
                // their incoming values.
                if (a.q1 < 0d)
                {
                    a.q1 = 0d;
                    a.q2 = c.P4;
                    a.q3 = c.P2;
                    a.q4 = c.P1;
                    a.x2 = c.DisX1;
                    a.y1 = c.DisY1;
                }
                else if (a.q2 < 0d)
                {
                    a.q2 = 0d;
                    a.q1 = c.P4;
                    a.q3 = c.P1;
                    a.q4 = c.P2;
                    a.x1 = c.DisX1;
                    a.y1 = c.DisY1;
                }
                else if (a.q3 < 0d)
                {
                    a.q3 = 0d;
                    a.q1 = c.P2;
                    a.q2 = c.P1;
                    a.q4 = c.P4;
                    a.x2 = c.DisX1;
                    a.y2 = c.DisY1;
                }
                else if (a.q4 < 0d)
                {
                    a.q4 = 0d;
                    a.q1 = c.P1;
                    a.q2 = c.P2;
                    a.q3 = c.P4;
                    a.x1 = c.DisX1;
                    a.y2 = c.DisY1;
                }

                // As in the side cases, these are recomputed from the updated corners, and both
                // angles are set because both directions are tilted.
                a.qmin = CombineFour(a.q1, a.q2, a.q3, a.q4);
                a.qmax = CombineFourSecond(a.q1, a.q2, a.q3, a.q4);
                a.alpha = Math.Atan(c.tan_alpha);
                a.beta = Math.Atan(c.tan_beta);
                a.CornersType = EC7.Models.ECorners.Corners;
            }
        }
    }
}
