/*
 * Builds the side-view drawing of an anchorage whose two vertical bars end on a horizontal plate,
 * with a weld mark at the outer foot of each bar. The four side overrides pass their frame to
 * DrawFromSide, which chooses the circular or rectangular routine from the inherited fRadial flag.
 * Both routines shift the frame to bar centre lines and lengthen it upward by the inherited
 * external-bar factor. They then add the bars, the plate and the welds to the chosen view in that
 * order.
 */
using System.Drawing;

using BraveRex.TechnicalDrawing;
using EC7;

namespace EC7.DrawingDataConversions
{
    public class CAnchorage_WithPlate : CAnchorage
    {
        #region Constructors
        
        public CAnchorage_WithPlate(int PenIx, float ftHBarLength, float ftColumnVBarLength, float ftFoundationVBarLength, float ftCornerRadius, float ftBarDiameter, float ftCNom, float ftBottomMargin, int RodsXQty, int RodsYQty)
            : base(PenIx, ftHBarLength, ftColumnVBarLength, ftFoundationVBarLength, ftCornerRadius, ftBarDiameter, ftCNom, ftBottomMargin, RodsXQty, RodsYQty)
        {
        }

        public CAnchorage_WithPlate(int PenIx, float ftHBarLength, float ftColumnVBarLength, float ftFoundationVBarLength, float ftCornerRadius, float ftBarDiameter, float ftCNom, float ftBottomMargin, int RodsQty)
            : base(PenIx, ftHBarLength, ftColumnVBarLength, ftFoundationVBarLength, ftCornerRadius, ftBarDiameter, ftCNom, ftBottomMargin, RodsQty)
        {
        }

        #endregion

        /// <summary>
        /// Weld leg length in bar diameters; with a 2 mm bar each weld leg is 4 mm.
        /// </summary>
        public static readonly float _sc_ftWeldingSideRadiusFactor = 2F;
        /// <summary>
        /// Plate overhang past each bar centre line, in bar diameters; a 2 mm bar gives 10 mm on
        /// each side.
        /// </summary>
        public static readonly float _sc_ftPlateExtensionFactor = 5F;

        #region Draw
        
        /// <summary>
        /// Adds nothing to the view, so the plan views show no anchorage.
        /// </summary>
        public override void  DrawFromTop(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
        }

        public override void  DrawFromBottom(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
        }

        /// <summary>
        /// Front and back views pass true as the last argument, while left and right pass false.
        /// </summary>
        public override void  DrawFromFront(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF, true);
        }

        public override void  DrawFromBack(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF, true);
        }

        public override void  DrawFromLeft(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF, false);
        }

        public override void  DrawFromRight(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
        {
            DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF, false);
        }

        public void DrawFromSide(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fHorizontal)
        {
            // fRadial is inherited, so the base class settles which routine runs.
            if (fRadial)
                DrawFromSide_Circular(ExData, ViewIx, x0, y0, cxF, cyF, false);
            else
                DrawFromSide_Rectangular(ExData, ViewIx, x0, y0, cxF, cyF, false);
        }

        /// <summary>
        /// Worked example with a 2 mm bar, x0 = 0 and cxF = 20. The frame moves to bar centres x0 =
        /// 1 and cxF = 18, so the bars cover 0..2 and 18..20. The plate starts at 1 - 10 = -9 and
        /// is 38 wide, ending at 29.
        /// </summary>
        public void DrawFromSide_Rectangular(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fHorizontal)
        {
            CExchangeData.CView View = ExData.coViews[ViewIx];
            float ftPlateExtension = 0F;
            CExchangeData.CPolyline pl;
            // Shift by half a bar so x0 and x0 + cxF are the centre lines of the left and right
            // bars.
            x0 += ftBarDiameter / 2F;
            cxF -= ftBarDiameter;
            // Raise the top by the external-bar allowance and grow the height by the same amount
            // minus the bottom margin, so the bottom edge rises by ftBottomMargin.
            y0 -= _sc_ftExternalVBarLengthFactor * ftBarDiameter;
            cyF += _sc_ftExternalVBarLengthFactor * ftBarDiameter - ftBottomMargin;
            ftPlateExtension = ftBarDiameter * _sc_ftPlateExtensionFactor;
            // Both bars stop one diameter short of the frame bottom, which leaves room for the
            // plate.
            View.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 - ftBarDiameter / 2F, y0), ftBarDiameter, cyF - ftBarDiameter, PenIx, true));
            View.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 + cxF - ftBarDiameter / 2F, y0), ftBarDiameter, cyF - ftBarDiameter, PenIx, true));
            ///-----  Anchorage plate
            View.Add(new CExchangeData.CRectangle(new PointF(x0 - ftPlateExtension, y0 += cyF - ftBarDiameter), cxF + ftPlateExtension * 2F, ftBarDiameter, PenIx, true));

            // Left weld: starts at the outer face of the left bar on the plate's top face, runs
            // outward one weld leg, then goes up the bar face by one leg.
            pl = new CExchangeData.CPolyline(new System.Drawing.PointF(x0 - ftBarDiameter / 2F, y0), PenIx, true);
            pl.Add(x0 - (ftBarDiameter / 2F + ftBarDiameter * _sc_ftWeldingSideRadiusFactor), y0);
            pl.Add(x0 - ftBarDiameter / 2F, y0 - ftBarDiameter * _sc_ftWeldingSideRadiusFactor);
            View.Add(pl);

            // Right weld mirrors the left one from the outer face of the right bar at x0 + cxF +
            // half a diameter.
            pl = new CExchangeData.CPolyline(new System.Drawing.PointF(x0 + cxF + ftBarDiameter / 2F, y0), PenIx, true);
            pl.Add(x0 + cxF + ftBarDiameter / 2F + ftBarDiameter * _sc_ftWeldingSideRadiusFactor, y0);
            pl.Add(x0 + cxF + ftBarDiameter / 2F, y0 - ftBarDiameter * _sc_ftWeldingSideRadiusFactor);
            View.Add(pl);
        }

        /// <summary>
        /// Uses the same frame adjustments and the same bar, plate and weld sequence as the
        /// rectangular routine.
        /// </summary>
        public void DrawFromSide_Circular(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF, bool fHorizontal)
        {
            CExchangeData.CView View = ExData.coViews[ViewIx];
            float ftPlateExtension = 0F;
            CExchangeData.CPolyline pl;
            x0 += ftBarDiameter / 2F;
            cxF -= ftBarDiameter;
            y0 -= _sc_ftExternalVBarLengthFactor * ftBarDiameter;
            cyF += _sc_ftExternalVBarLengthFactor * ftBarDiameter - ftBottomMargin;
            ftPlateExtension = ftBarDiameter * _sc_ftPlateExtensionFactor;
            View.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 - ftBarDiameter / 2F, y0), ftBarDiameter, cyF - ftBarDiameter, PenIx, true));
            View.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 + cxF - ftBarDiameter / 2F, y0), ftBarDiameter, cyF - ftBarDiameter, PenIx, true));
            ///-----  Anchorage plate
            View.Add(new CExchangeData.CRectangle(new PointF(x0 - ftPlateExtension, y0 += cyF - ftBarDiameter), cxF + ftPlateExtension * 2F, ftBarDiameter, PenIx, true));

            pl = new CExchangeData.CPolyline(new System.Drawing.PointF(x0 - ftBarDiameter / 2F, y0), PenIx, true);
            pl.Add(x0 - (ftBarDiameter / 2F + ftBarDiameter * _sc_ftWeldingSideRadiusFactor), y0);
            pl.Add(x0 - ftBarDiameter / 2F, y0 - ftBarDiameter * _sc_ftWeldingSideRadiusFactor);
            View.Add(pl);

            pl = new CExchangeData.CPolyline(new System.Drawing.PointF(x0 + cxF + ftBarDiameter / 2F, y0), PenIx, true);
            pl.Add(x0 + cxF + ftBarDiameter / 2F + ftBarDiameter * _sc_ftWeldingSideRadiusFactor, y0);
            pl.Add(x0 + cxF + ftBarDiameter / 2F, y0 - ftBarDiameter * _sc_ftWeldingSideRadiusFactor);
            View.Add(pl);
        }



        #endregion

    }
}
