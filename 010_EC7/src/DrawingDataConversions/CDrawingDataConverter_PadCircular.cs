/*
 * Builds drawing data for a pad foundation with a circular plan under a circular or rectangular
 * column. The constructors convert model values from metres to millimetres and build the bottom
 * mesh clipped to the circle plus the column reinforcement. Convert then places the foundation
 * outline, the column and both reinforcements into the plan, front and side views. Convert relies
 * on the constructor having set BottomReinforcement and Column1Reinforcement, and on ExData
 * holding at least three views. Both section views reuse DrawViewFromTheFront, the side view
 * passing the column's Y size and the negated ey offset.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Markup;
using BraveRex.TechnicalDrawing;
using EC7.Calculation;
using EC7.Models;

namespace EC7.DrawingDataConversions
{
    /// <summary>
    /// Pad foundation with circular cross-section.
    /// </summary>
	public class CDrawingDataConverter_PadCircular : CDrawingDataConverter
	{
        #region CONSTRUCTORS

        /// <summary>
        /// A circular pad under a circular column with DowelsQty dowels on a ring (lengths in mm).
        /// </summary>
        public CDrawingDataConverter_PadCircular(string sPaperFormat, bool fLandscape, string sProjectName, float ftMainViewportScale, float ftAuxViewportScale,
                                                 float ftDowelDiam, int DowelsQty,
                                                 EC7.ViewModels.KindOfStirrups eStirrupsT, int StirrupsQty, float ftStirrupsDiam,
                                                 float ftDistanceFromTop, float ftDistanceFromBottom,
                                                 EC7.ViewModels.KindOfAnchorage eAnchorageT, float ftAnchorageLengthInColumn, float ftAnchorageLengthInFoundation)
            : base(sPaperFormat, fLandscape, sProjectName, ftMainViewportScale, ftAuxViewportScale, GetColumnHeight(ftAnchorageLengthInColumn, ftDowelDiam))
        {
            // Foundation depth in mm, passed to the stirrup and anchorage builders so both fit
            // inside the pad.
            float ftH = (float)Foundation.h * c_ftMilimetersInMeter;
            // The mesh must be built first because its cover, already in mm, is reused for
            // stirrups, anchorage and the dowel ring.
            float ftCNom = SetCircularMesh();
            // Stirrups are requested in circular form here, matching the round column.
            CStirrup stirrup = GetStirrupDefinition(ftH, ftStirrupsDiam, ftCNom, ModelThinPenIx, eStirrupsT, CStirrup.ET.ET_Circular,
                                                    StirrupsQty, ftDistanceFromTop, ftDistanceFromBottom);
            // The bottom bar diameters are passed so the anchorage can account for the mesh the
            // dowels reach down to.
            CAnchorage anchorage = GetAnchorageDefinition(ftH, ftCNom, (float)Bars.BotXDiam * c_ftMilimetersInMeter, (float)Bars.BotYDiam * c_ftMilimetersInMeter,
                                                          ftDowelDiam, ftAnchorageLengthInColumn, ftAnchorageLengthInFoundation, eAnchorageT, DowelsQty);
            // DowelsQty is the number of dowels spaced on one ring inside the cover.
            Column1Reinforcement = new CColumnReinforcement_Circular(ModelThinPenIx, ftCNom, ftDowelDiam, stirrup, anchorage, DowelsQty);
        }

        /// <summary>
        /// A circular pad under a rectangular column with dowel counts along X and Y.
        /// </summary>
        public CDrawingDataConverter_PadCircular(string sPaperFormat, bool fLandscape, string sProjectName, float ftMainViewportScale, float ftAuxViewportScale,
                                                 float ftDowelDiam, int XDowelsQty, int YDowelsQty,
                                                 EC7.ViewModels.KindOfStirrups eStirrupsT, int StirrupsQty, float ftStirrupsDiam,
                                                 float ftDistanceFromTop, float ftDistanceFromBottom,
                                                 EC7.ViewModels.KindOfAnchorage eAnchorageT, float ftAnchorageLengthInColumn, float ftAnchorageLengthInFoundation)
            : base(sPaperFormat, fLandscape, sProjectName, ftMainViewportScale, ftAuxViewportScale, GetColumnHeight(ftAnchorageLengthInColumn, ftDowelDiam))
        {
            // The returned cover is not needed here, because GetRectangularColumn receives no
            // cover value; the call only sets BottomReinforcement.
            SetCircularMesh();
            Column1Reinforcement = GetRectangularColumn(ftDowelDiam, XDowelsQty, YDowelsQty, eStirrupsT, StirrupsQty, ftStirrupsDiam,
                                                        ftDistanceFromTop, ftDistanceFromBottom, eAnchorageT, ftAnchorageLengthInColumn, ftAnchorageLengthInFoundation);
        }

        /// <summary>
        /// The bottom mesh clipped to the circle, bars counted over the diameter; returns the cover
        /// in mm.
        /// </summary>
        private float SetCircularMesh()
        {
            DesignReinforcementParameters p = Bars;
            // The diameter stays in metres because GetBarsQty is fed the unconverted Cnom and
            // spacings. Only the drawing values below are scaled to mm.
            double dftDiameter = 2.0 * Foundation.R;
            float ftCNom = (float)p.Cnom * c_ftMilimetersInMeter;

            // Each bar count is taken over the full diameter with that direction's spacing, so X
            // and Y can differ when their spacings differ.
            BottomReinforcement = new CReinforcement_Circular(ModelThinPenIx,
                (float)p.BotXDiam * c_ftMilimetersInMeter, (float)p.BotYDiam * c_ftMilimetersInMeter,
                (float)p.BotXSpacing * c_ftMilimetersInMeter, (float)p.BotYSpacing * c_ftMilimetersInMeter, ftCNom,
                Calc.CalcReinforcementModel.GetBarsQty(dftDiameter, p.Cnom, p.BotXSpacing), Calc.CalcReinforcementModel.GetBarsQty(dftDiameter, p.Cnom, p.BotYSpacing));
            return ftCNom;
        }

        #endregion

        #region INHERITED INTERFACE

        /// <summary>
        /// Converts element model to exchange data for Drawing Module.
        /// </summary>
        public override BraveRex.TechnicalDrawing.CExchangeData Convert()
        {

			//Get element from data set
			EC7.Models.GeometryModel Geometry = App.mainProject.Data.Element.ElementModel.FoundationModel;

			float ftR, ftA, ftEy, ftCNom, ftL1, ftB1, ftR1, ftColumnHeight;
            float ftX0, ftY0;
			CExchangeData.CView ViewFromPlan;
            float ftColumnx, ftColumny;

            // Convert returns null until the bottom, front and right views all exist, since each
            // is indexed below.
            if (ExData.coViews.Count < 3)
            {
                return null;
            }

			ftR = (float)Geometry.R * c_ftMilimetersInMeter;

			//Foundation height
			ftCNom = (float)Geometry.h * c_ftMilimetersInMeter;

			// Column sizes in mm; for a rectangular column these are the full side lengths.
			ftL1 = (float)Geometry.l1 * c_ftMilimetersInMeter;
			ftB1 = (float)Geometry.b1 * c_ftMilimetersInMeter;
			ftR1 = (float)Geometry.r1 * c_ftMilimetersInMeter;

			if (Geometry.isCircCol == true)
			{
				//it is a circular column
				ftL1 = ftR1;
				// A circular column keeps its radius in both values, so later code treats
				// ftL1/ftB1 as radii when isCircCol is true and as widths otherwise.
				ftB1 = ftR1;
			}

			// A fixed drawn column stub height is used rather than the height passed to the base
			// constructor.
			ftColumnHeight = c_ftColumnHeight;

			// Column eccentricities from the pad centre: ex1 shifts along X, and ey is subtracted
			// on the drawing's Y axis.
			ftA = (float)Geometry.ex1 * c_ftMilimetersInMeter;
			ftEy = (float)Geometry.ey * c_ftMilimetersInMeter;

            //Bottom
            ViewFromPlan = ExData.coViews[ToBottomViewIx];

			// GetX0/GetY0 position a 2R by 2R box in the view; adding R turns its corner into the
			// circle centre.
			ftX0 = GetX0(ViewFromPlan.cx, ViewFromPlan.ftScale, 2f * ftR, 2f * ftR) + ftR;
			ftY0 = GetY0(ViewFromPlan.cy, ViewFromPlan.ftScale, 2f * ftR, 2f * ftR) + ftR;
			DrawViewFromTheTop(ref ExData, ToBottomViewIx, ftX0, ftY0, ftR, ftL1, ftB1, ftA, ftEy, Geometry.isCircCol);

			// A circular column is placed by its centre, a rectangle by its corner. With R=1000,
			// ex1=100 and L1=400, the corner lands at X0-100.
			ftColumnx = ftX0 + ftA - (Geometry.isCircCol == true ? 0 : ftL1 / 2f);
			ftColumny = ftY0 - ftEy - (Geometry.isCircCol == true ? 0 : ftB1 / 2f);

			// The mesh is drawn into the bounding square of the circle, so its corner is the
			// centre minus R.
			BottomReinforcement.DrawFromTop(ExData, ToBottomViewIx, ftX0 - ftR, ftY0 - ftR, 2f * ftR, 2f * ftR);
			Column1Reinforcement.DrawFromTop(ExData, ToBottomViewIx, ftColumnx, ftColumny, ftL1, ftB1);
			float ftBotThickness = BottomReinforcement.GetXThickness();
			float ftBotYThickness = BottomReinforcement.GetYThickness();

            //Front
			ViewFromPlan = ExData.coViews[ToFrontViewIx];

			// The front section is fitted as 2R wide and as tall as the foundation depth (ftCNom
			// here) plus the column stub.
			ftX0 = GetX0(ViewFromPlan.cx, ViewFromPlan.ftScale, 2f * ftR, ftCNom + ftColumnHeight);
			ftY0 = GetY0(ViewFromPlan.cy, ViewFromPlan.ftScale, 2f * ftR, ftCNom + ftColumnHeight);
			DrawViewFromTheFront(ref ExData, ToFrontViewIx, ftX0, ftY0, ftR, ftCNom, ftL1, ftColumnHeight, ftA, Geometry.isCircCol);

			// Left edge of the column in the section. With R=1000, ex1=100 and L1=400 it is
			// X0+1000+(100-200)=X0+900, matching DrawViewFromTheFront.
			ftColumnx = ftX0 + ftR + (ftA - (Geometry.isCircCol == true ? ftR1 : ftL1 / 2f));
            BottomReinforcement.DrawFromBack(ExData, ToFrontViewIx, ftX0, ftY0, 2f * ftR, ftCNom + ftColumnHeight, false);
			Column1Reinforcement.DrawFromBack(ExData, ToFrontViewIx, ftColumnx, ftY0, (Geometry.isCircCol == true ? ftR1 * 2f : ftL1), ftCNom + ftColumnHeight);

            //Side
			ViewFromPlan = ExData.coViews[ToRightViewIx];
			ftX0 = GetX0(ViewFromPlan.cx, ViewFromPlan.ftScale, ftR * 2f, ftCNom + ftColumnHeight);
			ftY0 = GetY0(ViewFromPlan.cy, ViewFromPlan.ftScale, ftR * 2f, ftCNom + ftColumnHeight);
            // The side view shows the Y direction, so the B1 width and the negated ey offset take
            // the place of L1 and ex1.
            DrawViewFromTheFront(ref ExData, ToRightViewIx, ftX0, ftY0, ftR, ftCNom, ftB1, ftColumnHeight, -ftEy, Geometry.isCircCol);

			// Same as the front left edge with -ey as the offset: X0+R-ey minus the half width.
			ftColumnx = ftX0 + ftR - (ftEy + (Geometry.isCircCol == true ? ftR1 : ftB1 / 2f));
            BottomReinforcement.DrawFromLeft(ExData, ToRightViewIx, ftX0, ftY0, 2f * ftR, ftCNom + ftColumnHeight, false);
            Column1Reinforcement.DrawFromLeft(ExData, ToRightViewIx, ftColumnx, ftY0, (Geometry.isCircCol == true ? ftR1 * 2f : ftB1), ftCNom + ftColumnHeight);

			return ExData;
		}

        #endregion

        #region AUXILIARY METHODS

        /// <summary>
        /// Draws the pad circle centred at (ftXC, ftYC) and the column outline in plan; always
        /// returns true.
        /// </summary>
        private bool DrawViewFromTheTop(ref CExchangeData ExData, int TopViewIx, float ftXC, float ftYC, float ftR, float ftL, float ftB, float ftA, float ftEy, bool IsColumnCircular)
        {
			CExchangeData.CView ViewFromTop;
			float ftColumnX, ftColumnY;

			//Get view from top
			ViewFromTop = ExData.coViews[TopViewIx];

            // Same placement rule as in Convert, kept in step so the outline and the column
            // reinforcement coincide.
            ftColumnX = ftXC + ftA - (IsColumnCircular == true ? 0 : ftL / 2f);
            ftColumnY = ftYC - ftEy - (IsColumnCircular == true ? 0 : ftB / 2f);

            //foundation (outer circle)
            ViewFromTop.Add(new CExchangeData.CEllipse(new PointF(ftXC, ftYC), ftR, ftR, CutoutPenIx, false));

            //column
            if (IsColumnCircular == true)
            {
                // For a circular column ftL and ftB both hold the radius, so the ellipse is a
                // circle of radius r1.
                ViewFromTop.Add(new CExchangeData.CEllipse(new PointF(ftColumnX, ftColumnY), ftL, ftB, BackPenIx, false));
            }
            else
            {
                // A rectangle is anchored at its corner with full side lengths.
                ViewFromTop.Add(new CExchangeData.CRectangle(new PointF(ftColumnX, ftColumnY), ftL, ftB, BackPenIx, false));
            }

			return true;
		}
        
        /// <summary>
        /// Draws a section as one closed outline of column stub plus pad, then a line along the
        /// column base. Y grows from the column's free end at ftYF0 towards the pad bottom.
        /// </summary>
        private bool DrawViewFromTheFront(ref CExchangeData ExData, int FrontViewIx, float ftXF0, float ftYF0, float ftR, float ftCNom, float ftL, float ftColumnHeight, float ftA, bool IsColumnCircular)
		{
			CExchangeData.CView ViewFromFront;
            CExchangeData.CPolyline foundationArc;
			float ftFoundationTopY, ftColumnX0, ftColumnBottomY;
            int ID;

            //Get view from front
            ViewFromFront = ExData.coViews[FrontViewIx];

            // The pad top lies one column stub height below the stub's free end.
            ftFoundationTopY = ftYF0 + ftColumnHeight;

            //circular column is given by its radius
            if (IsColumnCircular == true)
            {
                // A circular column arrives as its radius, so it is doubled to the diameter shown
                // in section.
                ftL *= 2f;
            }

            // Column left edge: pad left edge plus R to the centre, plus the offset, minus half
            // the width.
            ftColumnX0 = ftXF0 + ftA + ftR - ftL / 2f;
            ftColumnBottomY = ftYF0;

            //foundation with column (cutout)
            foundationArc = new CExchangeData.CPolyline(new PointF(ftXF0, ftFoundationTopY), CutoutPenIx, false);
            // The outline runs along the pad top to the column, up around the stub, on to the
            // pad's right edge, then down and back along the bottom.
            foundationArc.Add(ftColumnX0, ftFoundationTopY);
            // Add's return value identifies the column's free-end corner, used below to place the
            // break mark.
            ID = foundationArc.Add(ftColumnX0, ftColumnBottomY);
            foundationArc.Add(ftColumnX0 + ftL, ftColumnBottomY);
            foundationArc.Add(ftColumnX0 + ftL, ftFoundationTopY);
            foundationArc.Add(ftXF0 + 2 * ftR, ftFoundationTopY);
            foundationArc.Add(ftXF0 + 2 * ftR, ftFoundationTopY + ftCNom);
            foundationArc.Add(ftXF0, ftFoundationTopY + ftCNom);
            // Closing joins the last bottom-left point back to the start at the pad's top-left
            // corner.
            foundationArc.fClosed = true;
            // The break mark is tied to the free-end edge so the stub reads as a cut column, not
            // its full height.
            foundationArc.coBreakingParts.Add(new CBreakingPart_OnEdge(ID));

            ViewFromFront.Add(foundationArc);

            //line between column and foundation
            ViewFromFront.Add(new CExchangeData.CLine(new PointF(ftColumnX0, ftFoundationTopY), new PointF(ftColumnX0 + ftL, ftFoundationTopY), BackPenIx));

            // Always true; callers do not use the result.
            return true;
		}

        #endregion
	}
}
