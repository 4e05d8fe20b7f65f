/*
 * Draws a circular column's reinforcement: a ring of dowel circles in plan, plus the stirrup and
 * optional anchorage in side views. Each view draws its own bars and then hands the same frame to
 * the stirrup. Side views shrink the frame by cover and stirrup rod size before passing it to the
 * anchorage.
 */
using System;
using System.Drawing;

using BraveRex.TechnicalDrawing;
using EC7;

namespace EC7.DrawingDataConversions
{
    public class CColumnReinforcement_Circular : CColumnReinforcement
    {
        /// <summary>
        /// Stored as a float, so 360 / DowelsRadialQty is a float division.
        /// </summary>
        protected float DowelsRadialQty = 0;

        public CColumnReinforcement_Circular(int PenIx, float ftCNom, float ftDowelDiam, CStirrup Stirrup, CAnchorage Anchorage, int DowelsRadialQty)
            : base(PenIx, ftCNom, ftDowelDiam, Stirrup, Anchorage, true)
        {
            this.DowelsRadialQty = DowelsRadialQty;
        }
        
        #region Draw

        public override void DrawFromTop(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            float ftAngle;
            float ftBarRadius;
            float ftBarDist;
            float ftRodsDist;
            float ftCenterX;
            float ftCenterY;
            float ftDegToRad;
            float ftBarX;
            float ftBarY;
            int iBar;

            CExchangeData.CView View = ExData.coViews[ViewIx];

            // Angular step between dowels; 8 dowels give 45°.
            ftAngle = 360F / DowelsRadialQty;
            ftBarRadius = ftDowelDiam / 2F;
            ftBarDist = GetDistanceToRods();
            // π/180, to convert degrees to radians for Math.Cos/Sin.
            ftDegToRad = 0.017453292F;

            // Here cxF acts as the outer radius around centre (x0, y0). With cxF = 30, a rod
            // distance of 5 and a bar radius of 1, the dowels lie on a circle of radius 24. Bar 0
            // then sits at (x0 + 24, y0) and, for 4 dowels, bar 1 at (x0, y0 + 24).
            ftRodsDist = cxF - (ftBarDist + ftBarRadius);
            ftCenterX = x0;
            ftCenterY = y0;

            // With a zero count the loop never runs and no dowels are drawn.
            for (iBar = 0; iBar < DowelsRadialQty; iBar++)
            {
                ftBarX = ftCenterX + ftRodsDist * (float)System.Math.Cos((double)(ftAngle * iBar * ftDegToRad));
                ftBarY = ftCenterY + ftRodsDist * (float)System.Math.Sin((double)(ftAngle * iBar * ftDegToRad));
                View.Add(new CExchangeData.CEllipse(new PointF(ftBarX, ftBarY), ftBarRadius, ftBarRadius, PenIx, true));
            }

            Stirrup.DrawFromTop(ExData, ViewIx, x0, y0, cxF, cyF);
        }
        
        public override void DrawFromBack(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            Stirrup.DrawFromBack(ExData, ViewIx, x0, y0, cxF, cyF);
            if (Anchorage != null)
            {
                // Inset the anchorage by cover plus stirrup rod diameter on each side. With x0 =
                // 0, cxF = 40, ftCNom = 3 and rods of 1, it gets x0 = 4 and a width of 32.
                Anchorage.DrawFromBack(ExData, ViewIx, x0 + ftCNom + Stirrup.GetRodsDiameter(), y0, cxF - (ftCNom + Stirrup.GetRodsDiameter()) * 2F, cyF);
            }
        }

        public override void DrawFromLeft(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            // The section is symmetric, so the left view reuses the right-view drawing unchanged.
            DrawFromRight(ExData, ViewIx, x0, y0, cxF, cyF);
        }

        public override void DrawFromRight(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            Stirrup.DrawFromRight(ExData, ViewIx, x0, y0, cxF, cyF);
            if (Anchorage != null)
            {
                Anchorage.DrawFromRight(ExData, ViewIx, x0 + ftCNom + Stirrup.GetRodsDiameter(), y0, cxF - (ftCNom + Stirrup.GetRodsDiameter()) * 2F, cyF);
            }
        }
        
        /// <summary>
        /// Leaves pl unchanged and adds no arc points.
        /// </summary>
        public override void DrawArc(ref CExchangeData.CPolyline pl, float xStart, float yStart, float ftArcStart, float ftArcEnd, float ftRadius, int iArcSegments)
        {
        }
        #endregion
    }
}
