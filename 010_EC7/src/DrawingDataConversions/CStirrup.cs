/*
 * Base for stirrups: subclasses draw the plan views, while this class draws every side view the
 * same way. In those views it draws a stack of Qty stirrups down the section, each inset by the
 * cover ftCNom. From the side a stirrup is two rod-end circles, joined by a rod strip unless the
 * type is ET_Linear.
 */
using BraveRex.TechnicalDrawing;

using System;

namespace EC7.DrawingDataConversions
{
    public abstract class CStirrup
    {
        /// <summary>
        /// Set once in the static constructor, to 3 and 2.
        /// </summary>
        protected static readonly Single _sc_ftStirrupCornerFactor;
        protected static readonly Single _sc_ftStirrupEndingFactor;

        public enum ET
        {
            ET_Standard,
            ET_Circular,
            ET_Linear
        }

        protected Single ftStirrupRodsDiameter;
        protected Single ftCNom;
        protected Int32 PenIx;
        protected ET eT;
        protected Int32 Qty;
        protected Single ftDistanceFromTop, ftDistanceFromBottom, ftDistanceBetweenEachOther;

        static CStirrup()
        {
            _sc_ftStirrupEndingFactor = 2f;
            _sc_ftStirrupCornerFactor = 3f;
        }

        protected CStirrup(Single ftStirrupRodsDiameter, Single ftCNom, Int32 PenIx, CStirrup.ET eT, Int32 Qty, Single ftDistanceFromTop, Single ftDistanceFromBottom, Single ftDistanceBetweenEachOther)
        {

            this.ftStirrupRodsDiameter = ftStirrupRodsDiameter;
            this.ftCNom = ftCNom;

            this.PenIx = PenIx;

            this.eT = eT;
            this.Qty = Qty;

            this.ftDistanceFromTop = ftDistanceFromTop;
            this.ftDistanceFromBottom = ftDistanceFromBottom;
            this.ftDistanceBetweenEachOther = ftDistanceBetweenEachOther;
        }

        public abstract void DrawFromTop(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF);
        public abstract void DrawFromBottom(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF);

        public virtual Single GetRodsDiameter()
        {
            return this.ftStirrupRodsDiameter;
        }

        public void DrawFromFront(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF)
        {
            this.DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF);
        }

        /// <summary>
        /// Front, left and right views all route here, so they draw identically.
        /// </summary>
        public void DrawFromBack(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF)
        {
            var V = ExData.coViews[ViewIx];

            // Starts one spacing early because the loop adds the spacing before each draw; e.g.
            // top 5, spacing 20, Qty 3 gives stirrups at y0+5, y0+25 and y0+45, and a Qty of zero
            // or less draws none.
            var y = y0 + this.ftDistanceFromTop - this.ftDistanceBetweenEachOther;

            for (var i = Int32.Parse("0"); i++ < this.Qty; ) this.DrawOneFromSide(ExData, ViewIx, x0 + this.ftCNom, y += this.ftDistanceBetweenEachOther, cxF - Int32.Parse("2") * this.ftCNom);
        }

        public void DrawFromLeft(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF)
        {
            this.DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF);
        }

        public void DrawFromRight(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF)
        {
            this.DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF);
        }

        protected void DrawOneFromSide(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF)
        {
            var V = ExData.coViews[ViewIx];
            Single Sr;

            // Sr is the rod radius.
            Sr = this.ftStirrupRodsDiameter / Int32.Parse("2");

            // The left end circle sits Sr right of x0 and Sr past y0, so it fits the rod's square.
            V.Add(new CExchangeData.CEllipse(new System.Drawing.PointF(x0 + Sr, y0 + Sr), Sr, Sr, this.PenIx, true));

            if (this.eT != CStirrup.ET.ET_Linear)
            {
                // The strip runs from the left circle's centre to the right one's; e.g. cxF 100
                // and diameter 10 give x0+5 to x0+95.
                V.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 + Sr, y0), cxF - this.ftStirrupRodsDiameter, this.ftStirrupRodsDiameter, this.PenIx, true));
            }

            V.Add(new CExchangeData.CEllipse(new System.Drawing.PointF(x0 + cxF - Sr, y0 + Sr), Sr, Sr, this.PenIx, true));
        }
    }
}
