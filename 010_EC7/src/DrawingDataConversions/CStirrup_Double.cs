/*
 * Draws a double stirrup in plan as two overlapping rod outlines with hooks, adding polylines to
 * one view of the exchange data. DrawFromBottom hands off to DrawFromTop, which draws only for the
 * standard type: linear and circular return with nothing drawn, and any other type throws. The
 * rectangular path shrinks the section by the cover, sizes each stirrup to two-thirds of the
 * remaining width and draws a second copy shifted right. DrawPart builds one filled band with
 * rounded corners and then two hook polylines at its upper-left corner.
 */
using System;

#region CStirrup_Double
namespace EC7.DrawingDataConversions
{
	public class CStirrup_Double : CStirrup
	{
		#region Constructors
		public CStirrup_Double(float ftStirrupRodsDiameter, float ftCNom, int PenIx, CStirrup.ET eT,
			int Qty, float ftDistanceFromTop, float ftDistanceFromBottom, float ftDistanceBetweenEachOther)
			: base(ftStirrupRodsDiameter, ftCNom, PenIx, eT, Qty, ftDistanceFromTop, ftDistanceFromBottom, ftDistanceBetweenEachOther)
		{
		}
		#endregion // Constructors

		#region ApplicativeMethods
		// virtual members
		#region CStirrup implementation
		#region DrawFromTop
		public override void DrawFromTop(BraveRex.TechnicalDrawing.CExchangeData ExData,
			int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			// The stirrup type comes from the base class, so the constructor argument decides
			// whether anything is drawn here.
			switch (eT)
			{
				case CStirrup.ET.ET_Linear:
					return;

				case CStirrup.ET.ET_Standard:
					{
						DrawFromTop_Rectangular(ExData, ViewIx, x0, y0, cxF, cyF);
						return;
					}

				case CStirrup.ET.ET_Circular:
					{
						return;
					}

				default:
					{
						throw new NotSupportedException();
					}
			}
		}
		#endregion // DrawFromTop

		#region DrawFromBottom
		public override void DrawFromBottom(BraveRex.TechnicalDrawing.CExchangeData ExData,
			int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			// Top and bottom views give the same picture, so both go through the same switch.
			DrawFromTop(ExData, ViewIx, x0, y0, cxF, cyF);
		}
		#endregion // DrawFromBottom
		#endregion // CStirrup implementation

		#region Overrides
		#region DrawFromTop_Rectangular
		protected void DrawFromTop_Rectangular(BraveRex.TechnicalDrawing.CExchangeData ExData,
			int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			// Move the origin inward by the nominal cover and remove the cover from both sides of
			// each dimension.
			x0 += ftCNom;
			y0 += ftCNom;

			cxF -= ftCNom * 2.0f;
			cyF -= ftCNom * 2.0f;

			// Example: width 300 and cover 25 leave 250, so each stirrup is 166.67 wide.
			cxF /= 3.0f;
			cxF *= 2.0f;

			DrawPart(ExData, ViewIx, x0, y0, cxF, cyF);

			// Shifting by half a stirrup width (83.33 in the example) puts the second stirrup's
			// right edge at 250. The two stirrups then overlap across the middle third.
			DrawPart(ExData, ViewIx, x0 + cxF / 2.0f, y0, cxF, cyF);

			return;
		}
		#endregion // DrawFromTop_Rectangular
		#endregion // Overrides
		/// <summary>
		/// Reads the view at ViewIx and the rod diameter and pen from the base object. The corner's
		/// outer radius is the corner factor times the diameter, and the inner radius is one
		/// diameter less.
		/// </summary>
		public void DrawPart(BraveRex.TechnicalDrawing.CExchangeData ExData,
			int ViewIx, float x0, float y0, float cxF, float cyF)
		{
			BraveRex.TechnicalDrawing.CExchangeData.CView eView
				= ExData.coViews[ViewIx];

			#region Draw polygon
			const float ftDegToRad = 0.017453292f;

			BraveRex.TechnicalDrawing.CExchangeData.CPolyline eGeometry;

			int i;

			float ftOuterRadius = CStirrup._sc_ftStirrupCornerFactor
				* this.ftStirrupRodsDiameter;

			float ftInnerRadius = ftOuterRadius - this.ftStirrupRodsDiameter;

			float ftRight = x0 + cxF;
			float ftBottom = y0 + cyF;

			float ftInnerLeft = x0 + this.ftStirrupRodsDiameter;
			float ftLeftCenter = x0 + ftOuterRadius;
			float ftRightCenter = ftRight - ftOuterRadius;
			float ftInnerRight = ftRight - this.ftStirrupRodsDiameter;

			float ftInnerTop = y0 + this.ftStirrupRodsDiameter;
			float ftTopCenter = y0 + ftOuterRadius;
			float ftBottomCenter = ftBottom - ftOuterRadius;
			float ftInnerBottom = ftBottom - this.ftStirrupRodsDiameter;

			// A single angle runs through all eight corner loops, so their order matters. Each
			// loop moves it by 3 × 30°, so it swings 90→0→90→0→90 on the outer contour and the
			// same again on the inner one. Reordering the loops would send the corner arcs the
			// wrong way.
			float ftAngle = 90;

			#region Draw stirrup rod
			eGeometry
				= new BraveRex.TechnicalDrawing.CExchangeData.CPolyline(
					new System.Drawing.PointF(ftLeftCenter, y0), PenIx, true);

			// outer contour
			eGeometry.Add(ftRightCenter, y0);

			// The test `i++ < 3` makes the loop run exactly three times. The first corner
			// therefore gets points at 60°, 30° and 0°, ending at (ftRight, ftTopCenter).
			for (i = 0; i++ < 3;)
			{
				ftAngle -= 30;
				eGeometry.Add(ftRightCenter + ftOuterRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftTopCenter - ftOuterRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eGeometry.Add(ftRight, ftBottomCenter);

			for (i = 0; i++ < 3;)
			{
				ftAngle += 30;
				eGeometry.Add(ftRightCenter + ftOuterRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftBottomCenter + ftOuterRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eGeometry.Add(ftLeftCenter, ftBottom);

			for (i = 0; i++ < 3;)
			{
				ftAngle -= 30;
				eGeometry.Add(ftLeftCenter - ftOuterRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftBottomCenter + ftOuterRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eGeometry.Add(x0, ftTopCenter);

			for (i = 0; i++ < 3;)
			{
				ftAngle += 30;
				eGeometry.Add(ftLeftCenter - ftOuterRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftTopCenter - ftOuterRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			// inner contour
			eGeometry.Add(ftLeftCenter, ftInnerTop);

			// The inner contour runs the opposite way round, from the top-left corner down the
			// left side. The filled shape is then the band between the two contours, a rod of one
			// diameter thickness.
			for (i = 0; i++ < 3;)
			{
				ftAngle -= 30;
				eGeometry.Add(ftLeftCenter - ftInnerRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftTopCenter - ftInnerRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eGeometry.Add(ftInnerLeft, ftBottomCenter);

			for (i = 0; i++ < 3;)
			{
				ftAngle += 30;
				eGeometry.Add(ftLeftCenter - ftInnerRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftBottomCenter + ftInnerRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eGeometry.Add(ftRightCenter, ftInnerBottom);

			for (i = 0; i++ < 3;)
			{
				ftAngle -= 30;
				eGeometry.Add(ftRightCenter + ftInnerRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftBottomCenter + ftInnerRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eGeometry.Add(ftInnerRight, ftTopCenter);

			for (i = 0; i++ < 3;)
			{
				ftAngle += 30;
				eGeometry.Add(ftRightCenter + ftInnerRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftTopCenter - ftInnerRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			// Returning to the first inner point closes the inner contour.
			eGeometry.Add(ftLeftCenter, ftInnerTop);

			// The band is drawn solid, while the hook polylines below are not marked as filled.
			eGeometry.fFilled = true;

			eView.Add(eGeometry);
			#endregion // Draw stirrup rod

			#region Draw hooks
			// The hooks start at the 45° points of the top-left corner arcs. Each hook runs
			// diagonally toward the inside of the stirrup, by the ending factor times the outer
			// radius, projected onto x and y with √2/2.
			float ftHalfSqrt2 = (float)Math.Sqrt(2d) / 2f;

			float ftHookLength = CStirrup._sc_ftStirrupEndingFactor * ftOuterRadius;

			float ftHookOffset = ftHookLength * ftHalfSqrt2;

			float ftOuterLeftX = ftLeftCenter - ftOuterRadius * ftHalfSqrt2;
			float ftInnerLeftX = ftLeftCenter - ftInnerRadius * ftHalfSqrt2;
			float ftInnerRightX = ftLeftCenter + ftInnerRadius * ftHalfSqrt2;
			float ftOuterRightX = ftLeftCenter + ftOuterRadius * ftHalfSqrt2;

			float ftOuterUpperY = ftTopCenter - ftOuterRadius * ftHalfSqrt2;
			float ftInnerUpperY = ftTopCenter - ftInnerRadius * ftHalfSqrt2;
			float ftInnerLowerY = ftTopCenter + ftInnerRadius * ftHalfSqrt2;
			float ftOuterLowerY = ftTopCenter + ftOuterRadius * ftHalfSqrt2;

			// hook along the left side
			eGeometry = new BraveRex.TechnicalDrawing.CExchangeData.CPolyline(
				new System.Drawing.PointF(ftInnerLeft, ftTopCenter),
				PenIx, true);

			eGeometry.Add(x0, ftTopCenter);

			// The left hook follows the outer arc at 15°, 30° and 45° below the corner centre. It
			// then goes out along the diagonal, back to the inner arc, and up through 30° and 15°.
			ftAngle = 0;

			for (i = 0; i++ < 3;)
			{
				ftAngle += 15;
				eGeometry.Add(ftLeftCenter - ftOuterRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftTopCenter + ftOuterRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eGeometry.Add(ftOuterLeftX + ftHookOffset, ftOuterLowerY + ftHookOffset);
			eGeometry.Add(ftInnerLeftX + ftHookOffset, ftInnerLowerY + ftHookOffset);
			eGeometry.Add(ftInnerLeftX, ftInnerLowerY);

			ftAngle = 45;

			for (i = 0; i++ < 2;)
			{
				ftAngle -= 15;
				eGeometry.Add(ftLeftCenter - ftInnerRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftTopCenter + ftInnerRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eView.Add(eGeometry);

			// hook along the top side
			eGeometry = new BraveRex.TechnicalDrawing.CExchangeData.CPolyline(
				new System.Drawing.PointF(ftLeftCenter, ftInnerTop),
				PenIx, true);

			eGeometry.Add(ftLeftCenter, y0);

			// The top hook mirrors the left one across the corner's diagonal, using outer-arc
			// angles 75°, 60° and 45° and inner-arc angles 60° and 75°.
			ftAngle = 90;

			for (i = 0; i++ < 3;)
			{
				ftAngle -= 15;
				eGeometry.Add(ftLeftCenter + ftOuterRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftTopCenter - ftOuterRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eGeometry.Add(ftOuterRightX + ftHookOffset, ftOuterUpperY + ftHookOffset);
			eGeometry.Add(ftInnerRightX + ftHookOffset, ftInnerUpperY + ftHookOffset);
			eGeometry.Add(ftInnerRightX, ftInnerUpperY);

			ftAngle = 45;

			for (i = 0; i++ < 2;)
			{
				ftAngle += 15;
				eGeometry.Add(ftLeftCenter + ftInnerRadius * (float)Math.Cos(ftAngle * ftDegToRad),
					ftTopCenter - ftInnerRadius * (float)Math.Sin(ftAngle * ftDegToRad));
			}

			eView.Add(eGeometry);
			#endregion // Draw hooks
			#endregion // Draw polygon
		}
		#endregion // ApplicativeMethods
	}
}
#endregion // CStirrup_Double
