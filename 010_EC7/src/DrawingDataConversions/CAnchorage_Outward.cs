/*
 * Draws an outward-bent anchorage of two bars into a view's shape list: each vertical bar runs
 * down, bends through a quarter circle away from the other bar and carries on as a horizontal leg.
 * The constructors pass the sizes to the base class, then Calc enlarges the corner radius and leg
 * length, so every draw call sees the enlarged values. The front, back, left and right views draw
 * the same outline through DrawFromSide.
 */
using System;
using System.Drawing;

using BraveRex.TechnicalDrawing;

using CAv = BraveRex.TechnicalDrawing.CExchangeData.CConst.CView;

namespace EC7.DrawingDataConversions
{
    public class CAnchorage_Outward : CAnchorage
    {
        /// <summary>
        /// Least corner radius as a multiple of bar diameter; with a bar of 16 a given radius of 40
        /// becomes 80.
        /// </summary>
        public static readonly float _sc_ftCornerRadiusFactor = 5f;

        /// <summary>
        /// Least horizontal leg length as a multiple of bar diameter, applied the same way by Calc.
        /// </summary>
        public static readonly float _sc_ftMinHBarLengthFactor = 5f;

        #region Constructors.
        public CAnchorage_Outward(int PenIx, float ftHBarLength, float ftColumnVBarLength, float ftFoundationVBarLength, float ftCornerRadius, float ftBarDiameter, float ftCNom, float ftBottomMargin, int RodsXQty, int RodsYQty)
            : base(PenIx, ftHBarLength, ftColumnVBarLength, ftFoundationVBarLength, ftCornerRadius, ftBarDiameter, ftCNom, ftBottomMargin, RodsXQty, RodsYQty) { Calc(); }
        public CAnchorage_Outward(int PenIx, float ftHBarLength, float ftColumnVBarLength, float ftFoundationVBarLength, float ftCornerRadius, float ftBarDiameter, float ftCNom, float ftBottomMargin, int RodsQty)
            : base(PenIx, ftHBarLength, ftColumnVBarLength, ftFoundationVBarLength, ftCornerRadius, ftBarDiameter, ftCNom, ftBottomMargin, RodsQty) { Calc(); }
		
		#endregion

        /// <summary>
        /// Holds the bends and the horizontal legs to their least size: a corner radius and a leg
        /// length of at least their factor times the bar diameter.
        /// </summary>
        private void Calc()
        {
            ftCornerRadius = Math.Max(ftCornerRadius, _sc_ftCornerRadiusFactor * ftBarDiameter);
            ftHBarLength = Math.Max(ftHBarLength, _sc_ftMinHBarLengthFactor * ftBarDiameter);
        }

        #region Draw methods.
        public override void DrawFromTop(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
        }

        public override void DrawFromBottom(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        { 
        }

        /// <summary>
        /// All four side views share one outline, so front and back match left and right.
        /// </summary>
        public override void DrawFromFront(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF) { DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF); }
        public override void DrawFromBack(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF) { DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF); }
        public override void DrawFromLeft(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF) { DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF); }
        public override void DrawFromRight(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF) { DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF); }
        public void DrawFromSide(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            CExchangeData.CView ThisView = ExData.coViews[ViewIx];

            // Moves x0 to the left bar's centre line and shrinks cxF by one diameter, so x0 + cxF
            // is the right bar's centre line and both bars fit the given width.
            x0 += ftBarDiameter / 2f;
            cxF -= ftBarDiameter;
            // Extends the bars above y0 by the external length factor times diameter; cyF grows by
            // the same amount less the bottom margin.
            y0 -= CAnchorage._sc_ftExternalVBarLengthFactor * ftBarDiameter;
            cyF += CAnchorage._sc_ftExternalVBarLengthFactor * ftBarDiameter - ftBottomMargin;
            // Ends the straight part where the bend begins, so z0 below is each bend's start.
            cyF -= ftCornerRadius;

            ThisView.Add(new CExchangeData.CRectangle(new PointF(x0 - ftBarDiameter / 2f, y0), ftBarDiameter, cyF, PenIx, true));
            ThisView.Add(new CExchangeData.CRectangle(new PointF(x0 + cxF - ftBarDiameter / 2f, y0), ftBarDiameter, cyF, PenIx, true));

            float z0 = y0 + cyF;
            // Inner bend radius; the bend centre x lies z plus half a diameter left of the left
            // bar's centre line. With diameter 16 and radius 80, z is 64 and x is x0 - 72.
            float z = ftCornerRadius - ftBarDiameter;
            float zn = 0f;
            float x = x0 - (z + ftBarDiameter / 2f);
            float xr = x0 + cxF + (z + ftBarDiameter / 2f);
            float zh = z0 + ftCornerRadius;
            // Degrees-to-radians factor for the 10-degree steps below.
            float a = (float)(Math.PI / 180f);
            CExchangeData.CPolyline RBarTop, RBarArc;

            // Each polyline outlines one bend, starting at the bar face on the inner radius; the
            // right one mirrors the left about xr.
            RBarTop = new CExchangeData.CPolyline(new PointF(x0 - ftBarDiameter / 2f, z0), PenIx, true);
            RBarArc = new CExchangeData.CPolyline(new PointF(x0 + cxF + ftBarDiameter / 2f, z0), PenIx, true);

            // Walks the inner arc from 0 to -90 degrees; the sine is negative, so the points move
            // down to (x, z0 + z).
            for (int j = 0; j < 9; j++)
            {
                zn -= 10f;
                RBarTop.Add(x + z * (float)Math.Cos(zn * a), z0 - z * (float)Math.Sin(zn * a));
                RBarArc.Add(xr - z * (float)Math.Cos(zn * a), z0 - z * (float)Math.Sin(zn * a));
            }

            // Crosses the bar thickness at the lowest point to reach the outer radius.
            RBarTop.Add(x, z0 + ftCornerRadius);
            RBarArc.Add(xr, z0 + ftCornerRadius);

            // Walks the outer arc back up from -80 to 0 degrees, ending at the bar's other face at
            // z0.
            for (int k = 0; k < 9; k++)
            {
                zn += 10f;
                RBarTop.Add(x + ftCornerRadius * (float)Math.Cos(zn * a), z0 - ftCornerRadius * (float)Math.Sin(zn * a));
                RBarArc.Add(xr - ftCornerRadius * (float)Math.Cos(zn * a), z0 - ftCornerRadius * (float)Math.Sin(zn * a));
            }

            ThisView.Add(RBarTop);
            ThisView.Add(RBarArc);

            // The legs run outward from x and xr, the bends' lowest points, in the same band zh -
            // d to zh.
            ThisView.Add(new CExchangeData.CRectangle(new PointF(x - ftHBarLength, zh - ftBarDiameter), ftHBarLength, ftBarDiameter, PenIx, true));
            ThisView.Add(new CExchangeData.CRectangle(new PointF(xr, zh - ftBarDiameter), ftHBarLength, ftBarDiameter, PenIx, true));
        }
        #endregion
    }
}
