using BraveRex.TechnicalDrawing;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;

namespace EC7.DrawingDataConversions
{
    /// <summary>
    /// Definieer eigenschappen van opstanden met slanke doorsnede
    /// </summary>
    public class CColumnReinforcement_Stripe : CColumnReinforcement
    {
        #region member fields
        protected float ftDowelsSpacing;       

        public CColumnReinforcement_Stripe(int PenIx, float ftCNom, float ftDowelDiam, CStirrup Stirrup, CAnchorage Anchorage, float ftDowelsSpacing)
            : base(PenIx, ftCNom, ftDowelDiam, Stirrup, Anchorage)
        {
            this.ftDowelsSpacing = ftDowelsSpacing;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Voer de vereiste transformatie uit om een opwaarts uitsteek-gedeelte vanaf de bovenkant te kunnen tekenen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawFromTop(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            CExchangeData.CView View = ExData.coViews[ViewIx];

            int iDowelsQty;

            float cx2;

            float xPDowel;
            float yPDowel, yPDowel1;

            yPDowel = y0 + GetDistanceToRods() + ftDowelDiam / 2;
            // The far row sits the same inset from the opposite face as the near row does from y0.
            yPDowel1 = yPDowel + cyF - (GetDistanceToRods() * 2 + ftDowelDiam);

            // ftDowelsSpacing must be greater than zero. The count is how many whole spacings fit
            // in the width, plus one, truncated toward zero. For example, cxF 1.0 and spacing 0.3
            // give (int)4.33 = 4.
            iDowelsQty = (int)(cxF / ftDowelsSpacing + 1);

            // The used span is always at most cxF. The leftover width is split equally on both
            // ends so the dowel row is centred: span 0.9, leaving 0.05 at each end.
            cx2 = (iDowelsQty - 1) * ftDowelsSpacing;
            xPDowel = x0 + (cxF - cx2) / 2;
            // Each column index places one dowel in the near row and one in the far row.
            for (int i = 0; i < iDowelsQty; i++, xPDowel += ftDowelsSpacing)
            {
                View.Add(new CExchangeData.CEllipse(new PointF(xPDowel, yPDowel), ftDowelDiam / 2, ftDowelDiam / 2, PenIx, true));
                View.Add(new CExchangeData.CEllipse(new PointF(xPDowel, yPDowel1), ftDowelDiam / 2, ftDowelDiam / 2, PenIx, true));
            }
        }
        /// <summary>
        /// Vind het aantal staven dat nodig is voor een gegeven afstand tussen twee buslijnen en de totale lengte van de breedte van de opstand.
        /// </summary>
        /// <param name="ftDowelsSpacing">Afstand tussen twee buslijnen [m]</param>
        /// <param name="cxF">De totale lengte van de breedte van de opstand [m]</param>
        /// <returns>Het aantal staven</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetDowelsQty(float ftDowelsSpacing, float cxF)
        {
            // This uses the same count rule as DrawFromTop, so the counts match for the same
            // inputs.
            return (int)(cxF / ftDowelsSpacing + 1);
        }
        /// <summary>
        /// Voer de vereiste transformatie uit om een opwaarts uitsteek-gedeelte vanaf de achterkant te kunnen tekenen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawFromBack(BraveRex.TechnicalDrawing.CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            Stirrup.DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF);
            // The anchorage box is inset on both sides by the cover plus the stirrup rod diameter.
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
