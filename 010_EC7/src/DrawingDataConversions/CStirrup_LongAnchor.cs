/*
 * Draws a rectangular stirrup in plan into one view of a drawing-exchange object. A filled
 * polyline forms the closed band, one rod diameter thick, with rounded corners. Two open polylines
 * then add the bent hook ends at the two corners on the y0 side. The whole geometry follows from
 * the rod diameter, the nominal cover and the corner and ending factors, and the bottom view
 * reuses the top-view drawing.
 */
using CECx_TechnicalDrawing = BraveRex.TechnicalDrawing.CExchangeData;
using CMD = BraveRex.TechnicalDrawing.CExchangeData;
using static System.Math;
using System;

namespace EC7.DrawingDataConversions
{

    /// <summary>
    /// Adds no state of its own to CStirrup; only the plan drawing differs.
    /// </summary>
    public class CStirrup_LongAnchor : CStirrup
    {
        /// <summary>
        /// Forwards every argument unchanged to the base constructor.
        /// </summary>
        public CStirrup_LongAnchor(float ftStirrupRodsDiameter,
            float ftCNom,
            int PenIx,
            ET eT,
            int Qty,
            float ftDistanceFromTop,
            float ftDistanceFromBottom,
            float ftDistanceBetweenEachOther
            ) : base(
                ftStirrupRodsDiameter,
                ftCNom,
                PenIx,
                eT,
                Qty,
                ftDistanceFromTop,
                ftDistanceFromBottom,
                ftDistanceBetweenEachOther
            )
        {
        }

        public override void DrawFromTop(CECx_TechnicalDrawing ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            // Only ET_Standard draws anything; circular, linear and any other value leave the view
            // untouched, as there is no default branch.
            switch (eT)
            {
                case ET.ET_Standard:
                    DrawFromTop_Rectangular(ExData, ViewIx, x0, y0, cxF, cyF);
                    break;
                case ET.ET_Circular:
                case ET.ET_Linear:
                    return;
            }
        }

        public override void DrawFromBottom(CECx_TechnicalDrawing ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            // The bottom view is drawn exactly like the top view, with no mirroring.
            DrawFromTop(ExData, ViewIx, x0, y0, cxF, cyF);
        }

        protected void DrawFromTop_Rectangular(CECx_TechnicalDrawing ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            var g = ExData.coViews[ViewIx];
            CMD.CPolyline t;
            // The outer corner radius scales with the rod diameter, and the inner radius is one
            // diameter smaller, so the band is one rod thick; e.g. diameter 10 with a factor of 4
            // gives radii 40 and 30.
            float ftStirrupAux0 = _sc_ftStirrupCornerFactor * ftStirrupRodsDiameter;
            float ftStirrupAux1 = ftStirrupAux0 - ftStirrupRodsDiameter;
            // The rod's outer face lies ftCNom inside the section on every side, so x1 - x0 equals
            // cxF - 2·ftCNom.
            x0 += ftCNom;
            float x1 = x0 + cxF - 2 * ftCNom;
            y0 += ftCNom;
            float y1 = y0 + cyF - 2 * ftCNom;
            // Suffix i marks the rod's inner face; c marks the arc centres of the corners.
            float x0i = x0 + ftStirrupRodsDiameter;
            float xc0 = x0 + ftStirrupAux0;
            float xc1 = x1 - ftStirrupAux0;
            float x1i = x1 - ftStirrupRodsDiameter;
            float y0i = y0 + ftStirrupRodsDiameter;
            float yc0 = y0 + ftStirrupAux0;
            float yc1 = y1 - ftStirrupAux0;
            float y1i = y1 - ftStirrupRodsDiameter;
            float fAngle = 90;
            // This is π/180, used to convert degrees to radians for Cos and Sin.
            float fDegToRad = 0.017453292f;
            int n;

            // Traces the outer face as straight edges plus 30-degree corner steps; fAngle runs
            // 90→0→90→0→90, so one cos/sin pair with sign flips covers all four corners, and it
            // must end at 90 for the inner trace.
            t = new CMD.CPolyline(new System.Drawing.PointF(xc0, y0), PenIx, true);
            t.Add(xc1, y0);
            for (n = 0; n < 3; ++n)
            {
                fAngle -= 30;
                t.Add(xc1 + ftStirrupAux0 * (float)Cos(fAngle * fDegToRad), yc0 - ftStirrupAux0 * (float)Sin(fAngle * fDegToRad));
            }
            t.Add(x1, yc1);
            for (n = 0; n < 3; ++n)
            {
                fAngle += 30;
                t.Add(xc1 + ftStirrupAux0 * (float)Cos(fAngle * fDegToRad), yc1 + ftStirrupAux0 * (float)Sin(fAngle * fDegToRad));
            }
            t.Add(xc0, y1);
            for (n = 0; n < 3; ++n)
            {
                fAngle -= 30;
                t.Add(xc0 - ftStirrupAux0 * (float)Cos(fAngle * fDegToRad), yc1 + ftStirrupAux0 * (float)Sin(fAngle * fDegToRad));
            }
            t.Add(x0, yc0);
            for (n = 0; n < 3; ++n)
            {
                fAngle += 30;
                t.Add(xc0 - ftStirrupAux0 * (float)Cos(fAngle * fDegToRad), yc0 - ftStirrupAux0 * (float)Sin(fAngle * fDegToRad));
            }
            // Steps to the inner face and walks it in the opposite direction, so the fill covers
            // only the band between the faces, not the whole rectangle.
            t.Add(xc0, y0i);
            for (n = 0; n < 3; ++n)
            {
                fAngle -= 30;
                t.Add(xc0 - ftStirrupAux1 * (float)Cos(fAngle * fDegToRad), yc0 - ftStirrupAux1 * (float)Sin(fAngle * fDegToRad));
            }
            t.Add(x0i, yc1);
            for (n = 0; n < 3; ++n)
            {
                fAngle += 30;
                t.Add(xc0 - ftStirrupAux1 * (float)Cos(fAngle * fDegToRad), yc1 + ftStirrupAux1 * (float)Sin(fAngle * fDegToRad));
            }
            t.Add(xc1, y1i);
            for (n = 0; n < 3; ++n)
            {
                fAngle -= 30;
                t.Add(xc1 + ftStirrupAux1 * (float)Cos(fAngle * fDegToRad), yc1 + ftStirrupAux1 * (float)Sin(fAngle * fDegToRad));
            }
            t.Add(x1i, yc0);
            for (n = 0; n < 3; ++n)
            {
                fAngle += 30;
                t.Add(xc1 + ftStirrupAux1 * (float)Cos(fAngle * fDegToRad), yc0 - ftStirrupAux1 * (float)Sin(fAngle * fDegToRad));
            }
            // Returns to (xc0, y0i), closing the inner loop before the band is marked filled and
            // added to the view.
            t.Add(xc0, y0i);
            t.fFilled = true;
            g.Add(t);

            // The hooks leave at 45 degrees, and √2/2 projects radii and tail length onto each
            // axis; a tail of 100 moves about 70.7 in x and in y.
            float fSqrt2Half = (float)Sqrt(2) / 2;
            float ftStirrupEndingKSI = _sc_ftStirrupEndingFactor * ftStirrupAux0;
            float ftHookEnding = ftStirrupEndingKSI * fSqrt2Half;
            // L and R are the left and right corners; 0 and 1 mark the outer and inner radius; e
            // marks the tail end, shifted toward the stirrup's interior.
            float xL0 = xc0 - ftStirrupAux0 * fSqrt2Half;
            float xL1 = xc0 - ftStirrupAux1 * fSqrt2Half;
            float xR1 = xc1 + ftStirrupAux1 * fSqrt2Half;
            float xR0 = xc1 + ftStirrupAux0 * fSqrt2Half;
            float xL0e = xL0 + ftHookEnding;
            float xL1e = xL1 + ftHookEnding;
            float xR1e = xR1 - ftHookEnding;
            float xR0e = xR0 - ftHookEnding;
            float yH1 = yc0 + ftStirrupAux1 * fSqrt2Half;
            float yH0 = yc0 + ftStirrupAux0 * fSqrt2Half;
            float yH1e = yH1 + ftHookEnding;
            float yH0e = yH0 + ftHookEnding;

            // The left hook starts at the side rod section at yc0, bends 45 degrees around the
            // corner centre in 15-degree steps, runs the straight tail, crosses to the inner face
            // and comes back along the inner radius.
            t = new CMD.CPolyline(new System.Drawing.PointF(x0i, yc0), PenIx, true);
            t.Add(x0, yc0);
            fAngle = 0;
            for (n = 0; n < 3; ++n)
            {
                fAngle += 15;
                t.Add(xc0 - ftStirrupAux0 * (float)Cos(fAngle * fDegToRad), yc0 + ftStirrupAux0 * (float)Sin(fAngle * fDegToRad));
            }
            t.Add(xL0e, yH0e);
            t.Add(xL1e, yH1e);
            t.Add(xL1, yH1);
            fAngle = 45;
            // The two inner steps stop at 15 degrees; no 0-degree point is added, since it would
            // coincide with the start point (x0i, yc0).
            for (n = 0; n < 2; ++n)
            {
                fAngle -= 15;
                t.Add(xc0 - ftStirrupAux1 * (float)Cos(fAngle * fDegToRad), yc0 + ftStirrupAux1 * (float)Sin(fAngle * fDegToRad));
            }
            g.Add(t);

            // The right hook mirrors the left: cos terms are added to xc1, and its tail runs
            // toward smaller x.
            t = new CMD.CPolyline(new System.Drawing.PointF(x1i, yc0), PenIx, true);
            t.Add(x1, yc0);
            fAngle = 0;
            for (n = 0; n < 3; ++n)
            {
                fAngle += 15;
                t.Add(xc1 + ftStirrupAux0 * (float)Cos(fAngle * fDegToRad), yc0 + ftStirrupAux0 * (float)Sin(fAngle * fDegToRad));
            }
            t.Add(xR0e, yH0e);
            t.Add(xR1e, yH1e);
            t.Add(xR1, yH1);
            fAngle = 45;
            for (n = 0; n < 2; ++n)
            {
                fAngle -= 15;
                t.Add(xc1 + ftStirrupAux1 * (float)Cos(fAngle * fDegToRad), yc0 + ftStirrupAux1 * (float)Sin(fAngle * fDegToRad));
            }
            g.Add(t);
        }
    }
}
