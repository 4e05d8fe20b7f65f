using BraveRex.TechnicalDrawing;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows;

namespace EC7.DrawingDataConversions
{
    /// <summary>
    /// Definieer eigenschappen van opstanden met rechthoorkige doorsnede
    /// </summary>
    public class CColumnReinforcement_Rectangular : CColumnReinforcement
    {
        #region member fields
        protected int XDowelsQty;
        protected int YDowelsQty;

        public CColumnReinforcement_Rectangular(int PenIx, float ftCNom, float ftDowelDiam, CStirrup Stirrup, CAnchorage Anchorage, int XDowelsQty, int YDowelsQty)
            : base(PenIx, ftCNom, ftDowelDiam, Stirrup, Anchorage)
        {
            this.XDowelsQty = XDowelsQty;
            this.YDowelsQty = YDowelsQty;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Voer de vereiste transformatie uit om een opwaarts uitsteek-gedeelte vanaf de bovenkant te kunnen tekenen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawFromTop(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {

            // Dowel centres sit at the rod distance plus half a dowel diameter in from each face,
            // so the dowels touch the inside of that band.
            CExchangeData.CView View = ExData.coViews[ViewIx];

            // cx2 and cy2 are the centre-to-centre lengths of the outer dowel rows. For example,
            // cxF 0.5, rod distance 0.05 and dowel diameter 0.02 give 0.5 - (0.10 + 0.02) = 0.38.
            float cx2 = cxF - ((GetDistanceToRods()) * 2 + ftDowelDiam);
            float cy2 = cyF - ((GetDistanceToRods()) * 2 + ftDowelDiam);
            // spacing between reinforcement in X-direction
            float XSpacing = cx2 / (XDowelsQty - 1);

            // spacing between reinforcement in Y-direction
            float YSpacing = cy2 / (YDowelsQty - 1);

            float xPDowel = x0 + GetDistanceToRods() + ftDowelDiam / 2;
            float yPDowel = y0 + GetDistanceToRods() + ftDowelDiam / 2;

            // These are the far row and far column, offset by the full centre-to-centre span from
            // the near ones.
            float yPdowel1 = yPDowel + cy2;
            float xPdowel1 = xPDowel + cx2;
            // The bottom and top rows take every X dowel, including the four corners.
            for (int i = 0; i < XDowelsQty; i++)
            {
                View.Add(new CExchangeData.CEllipse(new PointF(xPDowel + i * XSpacing, yPDowel), ftDowelDiam / 2, ftDowelDiam / 2, PenIx, true));
                View.Add(new CExchangeData.CEllipse(new PointF(xPDowel + i * XSpacing, yPdowel1), ftDowelDiam / 2, ftDowelDiam / 2, PenIx, true));
            }

            // The side columns skip the first and last index because those corner dowels were
            // already drawn by the row loop.
            for (int i = 1; i < YDowelsQty - 1; i++)
            {
                View.Add(new CExchangeData.CEllipse(new PointF(xPDowel, yPDowel + i * YSpacing), ftDowelDiam / 2, ftDowelDiam / 2, PenIx, true));
                View.Add(new CExchangeData.CEllipse(new PointF(xPdowel1, yPDowel + i * YSpacing), ftDowelDiam / 2, ftDowelDiam / 2, PenIx, true));
            }
            // The stirrup outline is drawn after the dowels, into the same view and the same outer
            // box.
            Stirrup.DrawFromTop(ExData, ViewIx, x0, y0, cxF, cyF);
        }



        /// <summary>
        /// Voer de vereiste transformatie uit om een opwaarts uitsteek-gedeelte vanaf de achterkant te kunnen tekenen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawFromBack(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            Stirrup.DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF);
            // Anchorage is optional. When present, it is drawn inside the cover and stirrup rod on
            // both sides, so its width shrinks by twice that amount.
            if (Anchorage != null)
                Anchorage.DrawFromBack(ExData, ViewIx, x0 + ftCNom + Stirrup.GetRodsDiameter(), y0, cxF - (ftCNom + Stirrup.GetRodsDiameter()) * 2, cyF);
        }
        /// <summary>
        /// Voer de vereiste transformatie uit om een opwaarts uitsteek-gedeelte vanaf de linkerkant te kunnen tekenen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawFromLeft(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            Stirrup.DrawFromLeft(ExData, ViewIx, x0, y0, cxF, cyF);
            if (Anchorage != null)
                Anchorage.DrawFromLeft(ExData, ViewIx, x0 + ftCNom + Stirrup.GetRodsDiameter(), y0, cxF - (ftCNom + Stirrup.GetRodsDiameter()) * 2, cyF);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawFromRight(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            Stirrup.DrawFromRight(ExData, ViewIx, x0, y0, cxF, cyF);
            if (Anchorage != null)
                Anchorage.DrawFromRight(ExData, ViewIx, x0 + ftCNom + Stirrup.GetRodsDiameter(), y0, cxF - (ftCNom + Stirrup.GetRodsDiameter()) * 2, cyF);
        }

        /// <summary>
        /// Maak een boogvormige buig aan in de polylijn 
        /// </summary>
        /// <param name="pl"></param>
        /// <param name="xStart"></param>
        /// <param name="yStart"></param>
        /// <param name="ftArcStart"></param>
        /// <param name="ftArcEnd"></param>
        /// <param name="ftRadius"></param>
        /// <param name="iArcSegments"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawArc(ref CExchangeData.CPolyline pl, float xStart, float yStart, float ftArcStart, float ftArcEnd, float ftRadius, int iArcSegments)
        {
        }
        #endregion
    }
}
