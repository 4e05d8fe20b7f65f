/*
 * Holds the bar data shared by the reinforcement shapes: one pen index and the nominal cover, plus
 * a diameter, spacing and count for each of two bar directions. Subclasses add their shapes for
 * six view directions to ExData.coViews[ViewIx] and report each layer's depth through
 * GetXThickness and GetYThickness.
 */
using BraveRex.TechnicalDrawing;

namespace EC7.DrawingDataConversions
{
    public abstract class CReinforcement
    {
        protected int PenIx;
        protected float XDiam;
        protected float YDiam;
        protected float XSpc;
        protected float YSpc;
        /// <summary>
        /// This is the nominal cover, the inset from the outline that the subclasses apply before
        /// placing bars.
        /// </summary>
        protected float ftCNom;

        protected int XQty;
        protected int YQty;

        /// <summary>
        /// In the subclasses, x0 and y0 give the outline's origin, and cxF and cyF give its width
        /// and height within the view.
        /// </summary>
        public abstract void DrawFromTop(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
        public abstract void DrawFromBottom(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
        public abstract void DrawFromLeft(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false);
        public abstract void DrawFromRight(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false);
        public abstract void DrawFromFront(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false);
        public abstract void DrawFromBack(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fTop = false);

        public abstract float GetXThickness();
        public abstract float GetYThickness();

        protected CReinforcement(int PenIx, float XDiam, float YDiam, float XSpc, float YSpc, float ftCNom, int XQty, int YQty)
        {
            this.PenIx = PenIx;
            this.XDiam = XDiam;
            this.YDiam = YDiam;
            this.ftCNom = ftCNom;
            this.XQty = XQty;
            this.YQty = YQty;
            this.XSpc = XSpc;
            this.YSpc = YSpc;
        }
    }
}
