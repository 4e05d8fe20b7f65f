/*
 * Draws an anchorage whose L-shaped bars bend toward each other, as filled shapes added to one
 * view of the exchange data. Top and bottom views draw nothing, and all four side views share
 * DrawFromSide. That method draws two vertical bars, then a closed outline for each bend made from
 * an outer and an inner arc, then two horizontal legs that start at the bend centres. Pen, bar
 * sizes and margins come through the base constructor.
 */
using System;
using BraveRex.TechnicalDrawing;

namespace EC7.DrawingDataConversions
{
	public class CAnchorage_Inward : CAnchorage
	{
		public static readonly float _sc_ftCornerRadiusFactor = 5;     // radios de curvatura de los 4 "anclajes" en L de los hierros, como multiplo de su dimetro
		public static readonly float _sc_ftMinHBarLengthFactor = 5;	   // longitud mnima de los "anclajes" en L de los hierros, como multiplo de su dimetro
		/// <summary>
		/// Both constructors only forward to the base; one takes separate rod counts per axis, the
		/// other a single count.
		/// </summary>
		public CAnchorage_Inward(int PenIx, float ftHBarLength, float ftColumnVBarLength, float ftFoundationVBarLength, float ftCornerRadius, float ftBarDiameter, float ftCNom, float ftBottomMargin, int RodsXQty, int RodsYQty) : base(PenIx, ftHBarLength, ftColumnVBarLength, ftFoundationVBarLength, ftCornerRadius, ftBarDiameter, ftCNom, ftBottomMargin, RodsXQty, RodsYQty)
		{
		}
		public CAnchorage_Inward(int PenIx, float ftHBarLength, float ftColumnVBarLength, float ftFoundationVBarLength, float ftCornerRadius, float ftBarDiameter, float ftCNom, float ftBottomMargin, int RodsQty) : base(PenIx, ftHBarLength, ftColumnVBarLength, ftFoundationVBarLength, ftCornerRadius, ftBarDiameter, ftCNom, ftBottomMargin, RodsQty)
		{
		}
		/// <summary>
		/// Plan views draw nothing for this anchorage.
		/// </summary>
		public override void DrawFromTop(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			return;
		}
		public override void DrawFromBottom(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			return;
		}
		public override void DrawFromFront(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF);
		}
		public override void DrawFromBack(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF);
		}
		public override void DrawFromLeft(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF);
		}
		public override void DrawFromRight(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			DrawFromSide(ExData, ViewIx, x0, y0, cxF, cyF);
		}
		public void DrawFromSide(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			CExchangeData.CView            View;
			float                          y, RadiusSub, xLeft, xRight;
			float                          d, Arc, ArcCos, ArcSin;
			CExchangeData.CPolyline        PolyArmRebar, PolyRebar;
			int                            ix;

			View = ExData.coViews[ViewIx];
			// Moves x0 to the centreline of the left bar and makes cxF the centre-to-centre span,
			// so each shape below is placed around these centrelines.
			x0  += ftBarDiameter / 2;
			cxF -= ftBarDiameter;
			// Raises the top of the vertical bars by the external length factor times the diameter
			// and lengthens them by the same amount. The bottom margin and the corner radius are
			// taken off so the bars stop exactly where the bend starts.
			y0  -= CAnchorage._sc_ftExternalVBarLengthFactor * ftBarDiameter;
			cyF += CAnchorage._sc_ftExternalVBarLengthFactor * ftBarDiameter - ftBottomMargin;
			cyF -= ftCornerRadius;

			// barras verticales
			View.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 - ftBarDiameter / 2, y0), ftBarDiameter, cyF, PenIx, fFill: true));
			View.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(x0 + cxF - ftBarDiameter / 2, y0), ftBarDiameter, cyF, PenIx, fFill: true));

			y         = y0 + cyF;
			// RadiusSub is the inner bend radius, and xLeft and xRight are the bend centres, one
			// outer radius in from each bar's outer edge. With diameter 20 and radius 100,
			// RadiusSub is 80 and xLeft is x0 + 90.
			RadiusSub = ftCornerRadius - ftBarDiameter;
			xLeft     = x0 + (RadiusSub + ftBarDiameter / 2);
			xRight    = x0 + cxF - (RadiusSub + ftBarDiameter / 2);

			// Each closed outline starts at its bar's outer edge at the top of the bend, which is
			// the 0° point of the outer arc.
			PolyRebar = new CExchangeData.CPolyline(new System.Drawing.PointF(x0 - ftBarDiameter / 2, y), PenIx, fClosed: true);
			PolyArmRebar = new CExchangeData.CPolyline(new System.Drawing.PointF(x0 + cxF + ftBarDiameter / 2, y), PenIx, fClosed: true);

			// Degrees-to-radians factor.
			d   = (float)(Math.PI / 180);
			Arc = 0;

			// curvatura exterior
			for (ix = 0; ix < 9; ix++)
			{
				// Nine steps take the angle from 10° to 90°. At 90° the left point is (xLeft, y +
				// ftCornerRadius), the bottom of the bend, and the right outline mirrors it about
				// xRight.
				Arc += 10;
				ArcCos = (float)Math.Cos(Arc * d);
				ArcSin = (float)Math.Sin(Arc * d);
				PolyRebar.Add(xLeft - ftCornerRadius * ArcCos, y + ftCornerRadius * ArcSin);
				PolyArmRebar.Add(xRight + ftCornerRadius * ArcCos, y + ftCornerRadius * ArcSin);
			}
			// Crosses the bar's thickness at 90° from the outer radius to the inner radius.
			PolyRebar.Add(xLeft, y + RadiusSub);
			PolyArmRebar.Add(xRight, y + RadiusSub);

			// curvatura interior
			for (ix = 0; ix < 9; ix++)
			{
				// Walks back from 80° to 0°. The outline ends at the bar's inner edge (x0 +
				// diameter/2 on the left), so it wraps the full bar thickness.
				Arc -= 10;
				ArcCos = (float)Math.Cos(Arc * d);
				ArcSin = (float)Math.Sin(Arc * d);
				PolyRebar.Add(xLeft - RadiusSub * ArcCos, y + RadiusSub * ArcSin);
				PolyArmRebar.Add(xRight + RadiusSub * ArcCos, y + RadiusSub * ArcSin);
			}
			View.Add(PolyRebar);
			View.Add(PolyArmRebar);

			// barras horizontales
			View.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(xLeft, y + ftCornerRadius - ftBarDiameter), ftHBarLength, ftBarDiameter, PenIx, fFill: true));
			View.Add(new CExchangeData.CRectangle(new System.Drawing.PointF(xRight - ftHBarLength, y + ftCornerRadius - ftBarDiameter), ftHBarLength, ftBarDiameter, PenIx, fFill: true));
		}
	}
}
