/*
 * Draws two crossing layers of bars, either in a round outline or in side sections, as filled
 * rectangles for bars lying lengthwise and circles for bars seen end on. In the top view each
 * bar's length is a chord of the circle shrunk by the cover. In the side views the X layer lies on
 * the smaller-y side of the Y layer, and fTop chooses whether the pair touches the top cover or
 * the bottom cover.
 */
using System;
using BraveRex.TechnicalDrawing;

namespace EC7.DrawingDataConversions
{
    public class CReinforcement_Circular : CReinforcement
    {
        /// <summary>
        /// Returns 80 percent of rF, so rF 50 gives 40, and rR does not affect the result.
        /// </summary>
        public static float GetMinimalDistance(float rF, float rR) => rF * 0.8F;

        public CReinforcement_Circular(int PenIx, float XDiam, float YDiam, float XSpc, float YSpc, float ftCNom, int XQty, int YQty)
            : base(PenIx, XDiam, YDiam, XSpc, YSpc, ftCNom, XQty, YQty) { }

        public override void DrawFromTop(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            var CV = ExData.coViews[ViewIx];
            float R0, Ri, x, y, xb, yb, dist, hF, xMax, yMax;
            int i;
            //top
            R0 = cxF / 2F;
            Ri = R0 - ftCNom;

            x = x0 + (cxF - (YQty - 1) * YSpc) / 2F;
            y = y0 + ftCNom;
            // Starts one spacing before the first bar's left edge, so the pre-increment in the
            // loop lands exactly on that edge.
            xb = x - (YDiam / 2F + YSpc);
            xMax = x0 + R0;
            dist = R0 - (x - x0);
            hF = 0F;
            for (i = 0; i < YQty; i++)
            {
                // cos(asin(v)) times Ri equals sqrt(Ri² - v²), which is the half chord at offset v
                // from the centre. With cxF 100, cover 5 and three bars 20 apart, dist starts at
                // 20, so hF is about 40.3, then 45, then 40.3. An offset beyond Ri makes hF NaN.
                hF = (float)Math.Cos(Math.Asin((dist + hF) / Ri)) * Ri;
                // The bar is centred vertically on the circle and runs from R0 - hF to R0 + hF
                // past y0.
                CV.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(xb += YSpc, y0 + (R0 - hF)), YDiam, hF * 2F, PenIx, fFill: true));
                hF = (dist -= YSpc) >= xMax ? YDiam : 0F;
            }

            y = y0 + (cyF - (XQty - 1) * XSpc) / 2F;
            yb = y - (XDiam / 2F + XSpc);
            yMax = y0 + R0;
            dist = R0 - (y - y0);
            hF = 0F;
            for (i = 0; i < XQty; i++)
            {
                // The same chord rule is applied to the X layer, which is centred within cyF and
                // drawn as horizontal strips.
                hF = (float)Math.Sin(Math.Acos((dist + hF) / Ri)) * Ri;
                CV.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 + (R0 - hF), yb += XSpc), hF * 2F, XDiam, PenIx, fFill: true));
                hF = (dist -= XSpc) >= yMax ? XDiam : 0F;
            }
        }
        public override void DrawFromBottom(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF) { }
        public override void DrawFromLeft(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false) => DrawFromRight(ExData, ViewIx, x0, y0, cxF, cyF, fTop);
        public override void DrawFromRight(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false)
        {
            CExchangeData.CView CV = ExData.coViews[ViewIx];
            float R0, lxF, i, x, y;
            int j;

            lxF = cxF - ftCNom * 2F;
            x = x0 + ftCNom;
            // With fTop set, the strip starts one cover plus one X diameter in from the top,
            // leaving room for the X circles; otherwise it rests on the bottom cover.
            y = y0 + (fTop ? ftCNom + XDiam : cyF - (ftCNom + YDiam));
            CV.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x, y), lxF, YDiam, PenIx, fFill: true));
            R0 = XDiam / 2F;
            x = x0 + (cxF - (XQty - 1) * XSpc) / 2F;
            // Stepping back by the radius puts the circles against the strip's smaller-y edge.
            y -= R0;
            for (j = 0, i = 0; j < XQty; j++)
                CV.Add(new CExchangeData.CEllipse(new System.Drawing.PointF(x + i++ * XSpc, y), R0, R0, PenIx, IGL: true));
        }

        public override void DrawFromFront(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false) => DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF, fTop);

        public override void DrawFromBack(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false)
        {
            CExchangeData.CView CV = ExData.coViews[ViewIx];
            float R0, lxF, i, x, y;
            int j;

            R0 = YDiam / 2F;
            lxF = cxF - ftCNom * 2F;
            x = x0 + (cxF - (YQty - 1) * YSpc) / 2F;
            y = y0 + (fTop ? ftCNom + R0 + XDiam : cyF - (ftCNom + R0));
            for (j = 0, i = 0; j < YQty; j++)
                CV.Add(new CExchangeData.CEllipse(new System.Drawing.PointF(x + i++ * YSpc, y), R0, R0, PenIx, IGL: true));
            x = x0 + ftCNom;
            // The X strip ends where the circles begin, so its far edge lies one radius before
            // their centres.
            y -= XDiam + R0;
            CV.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x, y), lxF, XDiam, PenIx, fFill: true));
        }

        public override float GetXThickness() => XDiam;
        public override float GetYThickness() => YDiam;
    }
}
