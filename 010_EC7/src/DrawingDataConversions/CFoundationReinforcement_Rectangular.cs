/*
 * Adds a rectangular foundation's two bar layers to one view of the exchange data as filled
 * rectangles and ellipses, all drawn with pen PenIx. The X bars (XQty of them, diameter XDiam,
 * pitch XSpc) and the Y bars (YQty, YDiam, YSpc) are centred as a group across a footing of size
 * cxF by cyF placed at (x0, y0). Each bar is cut back by the cover ftCNom at both ends. Plan views
 * draw every bar lengthwise; side views draw one layer as a strip and the other as round
 * cross-sections, and fTop picks the top or bottom cover.
 */
using BraveRex.TechnicalDrawing;

using System;

namespace EC7.DrawingDataConversions
{
    public class CFoundationReinforcement_Rectangular : CReinforcement
    {
        public CFoundationReinforcement_Rectangular(Int32 PenIx, Single XDiam, Single YDiam, Single XSpc, Single YSpc, Single ftCNom, Int32 XQty, Int32 YQty) : base(PenIx, XDiam, YDiam, XSpc, YSpc, ftCNom, XQty, YQty) { }

        /// <summary>
        /// Plan view: YQty strips YDiam wide span the footing's y extent, then XQty strips XDiam
        /// high span its x extent, each shortened by the cover at both ends.
        /// </summary>
        public override void DrawFromTop(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF)
        {
            var V = ExData.coViews[ViewIx];

            var Sd = Single.Parse("0");
            var Scy = Single.Parse("0");
            Single Scx;
            var x = Single.Parse("0");
            var y = Single.Parse("0");
            Int32 i;

            Scy = cyF - ftCNom * Int32.Parse("2");
            Scx = cxF - ftCNom * Int32.Parse("2");

            // Vertical edges
            Sd = YDiam / Int32.Parse("2");
            // Centres the bar group: the first bar centre sits (cxF minus the total pitch span)/2
            // in; e.g. cxF=100, YQty=3, YSpc=20 gives centres at 30, 50 and 70, and subtracting Sd
            // in the loop turns each centre into the strip's left edge.
            x = x0 + (cxF - ((YQty - Int32.Parse("1")) * YSpc)) / Int32.Parse("2");
            y = y0 + ftCNom;
            for (i = Int32.Parse("0"); i < YQty; ++i) V.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x + (i) * YSpc - Sd, y), YDiam, Scy, PenIx, true));

            // Horizontal edges
            Sd = XDiam / Int32.Parse("2");
            x = x0 + ftCNom;
            y = y0 + (cyF - ((XQty - Int32.Parse("1")) * XSpc)) / Int32.Parse("2");
            for (i = Int32.Parse("0"); i < XQty; ++i) V.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x, y + (i) * XSpc - Sd), Scx, XDiam, PenIx, true));
        }

        public override void DrawFromBottom(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF)
        {
            var V = ExData.coViews[ViewIx];

            var Sd = Single.Parse("0");
            var Scy = Single.Parse("0");
            Single Scx, cxBars, cyBars;
            var x = Single.Parse("0");
            var y = Single.Parse("0");
            Int32 i;

            // Outer-face to outer-face width of the bar group; adding Sd back below gives the same
            // first-bar centre as DrawFromTop, so both plan views place the bars alike.
            cxBars = YSpc * (YQty - Int32.Parse("1")) + YDiam;
            cyBars = XSpc * (XQty - Int32.Parse("1")) + XDiam;

            Sd = YDiam / Int32.Parse("2");
            Scy = cyF - ftCNom * Int32.Parse("2");
            Scx = cxF - ftCNom * Int32.Parse("2");

            // Vertical edges
            x = x0 + Sd + (cxF - cxBars) / Int32.Parse("2");
            y = y0 + ftCNom;
            for (i = Int32.Parse("0"); i < YQty; ++i) V.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x + (i) * YSpc - Sd, y), YDiam, Scy, PenIx, true));

            // Horizontal edges
            Sd = XDiam / Int32.Parse("2");
            x = x0 + ftCNom;
            y = y0 + Sd + (cyF - cyBars) / Int32.Parse("2");
            for (i = Int32.Parse("0"); i < XQty; ++i) V.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x, y + (i) * XSpc - Sd), Scx, XDiam, PenIx, true));
        }

        /// <summary>
        /// The left view is drawn exactly as the right one.
        /// </summary>
        public override void DrawFromLeft(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF, Boolean fTop = false)
        {
            this.DrawFromRight(ExData, ViewIx, x0, y0, cxF, cyF, fTop);
        }

        public override void DrawFromRight(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF, Boolean fTop = false)
        {
            var V = ExData.coViews[ViewIx];

            var Sd = Single.Parse("0");
            Single Scx;
            var x = Single.Parse("0");
            var y = Single.Parse("0");
            Int32 i;

            Scx = cxF - ftCNom * Int32.Parse("2");

            // Rectangle
            x = x0 + ftCNom;
            // With fTop the Y strip lies XDiam past the top cover, leaving room for the X bars;
            // otherwise it lies against the bottom cover.
            y = y0 + (fTop ? ftCNom + XDiam : cyF - (ftCNom + YDiam));
            V.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x, y), Scx, YDiam, PenIx, true));

            // Ellipses
            Sd = XDiam / Int32.Parse("2");
            x = x0 + (cxF - ((XQty - Int32.Parse("1")) * XSpc)) / Int32.Parse("2");
            // Offsets the circle points by half an XDiam from the strip's y, so the X bar sections
            // lie beside the strip on its smaller-y side.
            y -= Sd;
            for (i = Int32.Parse("0"); i < XQty; ++i) V.Add(new CExchangeData.CEllipse(new System.Drawing.PointF(x + (i) * XSpc, y), Sd, Sd, PenIx, true));
        }

        public override void DrawFromFront(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF, Boolean fTop = false)
        {
            this.DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF, fTop);
        }

        public override void DrawFromBack(CExchangeData ExData, Int32 ViewIx, Single x0, Single y0, Single cxF, Single cyF, Boolean fTop = false)
        {
            var V = ExData.coViews[ViewIx];

            var Sd = Single.Parse("0");
            var Scx = Single.Parse("0");
            var x = Single.Parse("0");
            var y = Single.Parse("0");
            Int32 i;

            Sd = YDiam / Int32.Parse("2");
            Scx = cxF - ftCNom * Int32.Parse("2");

            // Ellipses
            x = x0 + (cxF - ((YQty - Int32.Parse("1")) * YSpc)) / Int32.Parse("2");
            // Circle height: with fTop, past the top cover plus one X layer; otherwise half a
            // YDiam inside the bottom cover.
            y = y0 + (fTop ? ftCNom + Sd + XDiam : cyF - (ftCNom + Sd));
            for (i = Int32.Parse("0"); i < YQty; ++i) V.Add(new CExchangeData.CEllipse(new System.Drawing.PointF(x + (i) * YSpc, y), Sd, Sd, PenIx, true));

            // Rectangle
            x = x0 + ftCNom;
            // Trace without fTop: the circle y is cyF - ftCNom - Sd, so the strip starts at cyF -
            // ftCNom - YDiam - XDiam, next to the Y circles; with fTop it starts exactly at
            // ftCNom.
            y -= XDiam + YDiam / Int32.Parse("2");
            V.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x, y), Scx, XDiam, PenIx, true));
        }

        /// <summary>
        /// Each direction's layer thickness is just its bar diameter.
        /// </summary>
        public override Single GetXThickness()
        {
            return XDiam;
        }

        public override Single GetYThickness()
        {
            return YDiam;
        }
    }
}
