/*
 * Draws one layer of parallel foundation bars into a single view, as filled rectangles where the
 * bars lie lengthwise and as circles where they are seen end on. Only the Y-direction values are
 * set, because the X diameter, spacing and count passed to the base are zero.
 */
using BraveRex.TechnicalDrawing;

namespace EC7.DrawingDataConversions
{
    public class CFoundationReinforcement_Stripe : CReinforcement
    {
        /// <summary>
        /// With the default Qty of 0, the loops in the top and back views add no shapes.
        /// </summary>
        public CFoundationReinforcement_Stripe(int PenIx, float ftDiam, float ftSpc, float ftCNom, int Qty = 0)
            : base(PenIx, 0f, ftDiam, 0f, ftSpc, ftCNom, 0, Qty) { }
        public override void DrawFromTop(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            CExchangeData.CView CV = ExData.coViews[ViewIx];
            float Rr, y, yi, x;
            Rr = YDiam / 2F;
            // Centres the group across the width: with cxF 100, YQty 3 and YSpc 20, the bar
            // centres fall at 30, 50 and 70 from x0.
            x = x0 + (cxF - (YQty - 1) * YSpc) / 2F;
            y = y0 + ftCNom;
            yi = y0 + cyF;

            for (int i = 0; i < YQty; i++)
            {
                // Each bar spans from the top cover to the bottom cover, a height of cyF minus
                // twice ftCNom, and its left edge is shifted back by the radius so that x marks
                // its centre.
                CV.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x + i * YSpc - Rr, y), YDiam, yi - ftCNom - y, PenIx, fFill: true));
            }
        }
        public override void DrawFromBottom(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF) => DrawFromTop(ExData, ViewIx, x0, y0, cxF, cyF);
        public override void DrawFromLeft(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false) => DrawFromRight(ExData, ViewIx, x0, y0, cxF, cyF, fTop);
        public override void DrawFromRight(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false)
        {
            CExchangeData.CView CV = ExData.coViews[ViewIx];
            // The bars are drawn here as one strip, inset by the cover at both ends and resting on
            // the bottom cover.
            CV.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 + ftCNom, y0 + cyF - (ftCNom + YDiam)), cxF - ftCNom * 2, YDiam, PenIx, fFill: true));
        }
        public override void DrawFromFront(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false) => DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF, fTop);
        public override void DrawFromBack(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false)
        {
            CExchangeData.CView CV = ExData.coViews[ViewIx];
            float Rr, y, x;
            x = x0 + (cxF - (YQty - 1) * YSpc) / 2F;
            Rr = YDiam / 2F;
            // The circle centres sit one radius inside the bottom cover.
            y = y0 + cyF - (ftCNom + Rr);
            for (int i = 0; i < YQty; )
            {
                CV.Add(new CExchangeData.CEllipse(new System.Drawing.PointF(x + i++ * YSpc, y), Rr, Rr, PenIx, IGL: true));
            }
        }
        public override float GetXThickness() => 0;
        public override float GetYThickness() => YDiam;
    }
}
