/*
 * Converts a strip foundation under a wall into drawing exchange data. It has two views: a top
 * view and a side cross-section. The constructor converts the project's design values from metres
 * to millimetres and builds the bottom bar set and the dowel set. Dowels carry stirrups and
 * anchorage. Convert then reads the current geometry model and places each view. It draws the
 * concrete outlines first and then asks both reinforcement objects to draw themselves at matching
 * origins. In the top view, the strip is drawn _sc_ftLengthMultiplier times longer than it is
 * wide.
 */
using System;
using System.Linq;
using EC7.Data;
using BraveRex.TechnicalDrawing;
using EC7;
using EC7.Models;
using System.Drawing;

namespace EC7.DrawingDataConversions
{
  public class CDrawingDataConverter_Stripe : CDrawingDataConverter
  {
    /// <summary>
    /// The top view is drawn this many times longer than the strip width. For example, a 1000 mm
    /// wide strip is drawn 2000 mm long. The same factor sets how many bottom bars are counted
    /// along that length.
    /// </summary>
    public static readonly float _sc_ftLengthMultiplier = 2f; //To make the drawings more clear.

    /// <summary>
    /// A strip under a wall: two rows of dowels at ftDowelsSpacing, transverse bottom bars along
    /// the drawn length (lengths in mm).
    /// </summary>
    public CDrawingDataConverter_Stripe(string sPaperFormat, bool fLandscape, string sProjectName, float ftMainViewportScale, float ftAuxViewportScale,
                                        float ftDowelDiam, float ftDowelsSpacing,
                                        EC7.ViewModels.KindOfStirrups eStirrupsT, int StirrupsQty, float ftStirrupsDiam,
                                        float ftDistanceFromTop, float ftDistanceFromBottom,
                                        EC7.ViewModels.KindOfAnchorage eAnchorageT, float ftAnchorageLengthInColumn, float ftAnchorageLengthInFoundation)
      : base(sPaperFormat, fLandscape, sProjectName, ftMainViewportScale, ftAuxViewportScale, GetColumnHeight(ftAnchorageLengthInColumn, ftDowelDiam))
    {
      DesignReinforcementParameters p = Bars;
      // Geometry and cover come in metres, so each value is scaled to millimetres to match the
      // drawing units.
      float ftH = (float)Foundation.h * c_ftMilimetersInMeter;
      float ftCNom = (float)p.Cnom * c_ftMilimetersInMeter;

      // As in the calculation, a strip's main (X) bars are spread at the Y spacing.
      BottomReinforcement = new CFoundationReinforcement_Stripe(ModelThinPenIx, (float)p.BotXDiam * c_ftMilimetersInMeter,
        (float)p.BotYSpacing * c_ftMilimetersInMeter, ftCNom,
        EC7.Calculation.Calc.CalcReinforcementModel.GetBarsQty(_sc_ftLengthMultiplier * Foundation.B, p.Cnom, p.BotYSpacing));
      // Stirrups use the full foundation height and the same cover as the bottom bars. They are
      // requested with a linear ending.
      CStirrup stirrup = GetStirrupDefinition(ftH, ftStirrupsDiam, ftCNom, ModelThinPenIx, eStirrupsT, CStirrup.ET.ET_Linear,
                                              StirrupsQty, ftDistanceFromTop, ftDistanceFromBottom);
      CAnchorage anchorage = GetAnchorageDefinition(ftH, ftCNom, (float)p.BotXDiam * c_ftMilimetersInMeter, 0f,
                                                    ftDowelDiam, ftAnchorageLengthInColumn, ftAnchorageLengthInFoundation, eAnchorageT, 2, 0);
      // Dowels are laid out at ftDowelsSpacing along the strip and carry the stirrup and anchorage
      // built above.
      Column1Reinforcement = new CColumnReinforcement_Stripe(ModelThinPenIx, ftCNom, ftDowelDiam, stirrup, anchorage, ftDowelsSpacing);
    }

    public override CExchangeData Convert()
    {
      // Dimensions here come from the global project's foundation model, not from the Foundation
      // used in the constructor.
      GeometryModel clGeometryModel = App.mainProject.Data.Element.ElementModel.FoundationModel;

      // Both views must already exist. With fewer than two views, nothing is drawn and null is
      // returned.
      if (ExData.coViews.Count >= 2)
      {
        float ftElementWidth = (float)clGeometryModel.B * c_ftMilimetersInMeter;
        float ftFoundationHeight = (float)clGeometryModel.h * c_ftMilimetersInMeter;
        float ftColumnWidth = (float)clGeometryModel.b1 * c_ftMilimetersInMeter;
        float ftColumnHeight = c_ftColumnHeight;
        float ftColumnOffset = (float)clGeometryModel.ey * c_ftMilimetersInMeter;
        float ftBeamWidth = 0;
        float ftBeamHeight = 0;
        bool bIsTrapezoidal = clGeometryModel.eFoundationType == EFoundationType.Trapezoidal;
        // For every type except Pad, the footing is split in two. The base is h1 deep, with a beam
        // B1 wide and h - h1 high above it. For a Pad, beam width and height stay 0, which later
        // turns off the beam lines.
        if (clGeometryModel.eFoundationType != EFoundationType.Pad)
        {
          ftFoundationHeight = (float)clGeometryModel.h1 * c_ftMilimetersInMeter;
          ftBeamWidth = (float)clGeometryModel.B1 * c_ftMilimetersInMeter;
          ftBeamHeight = (float)(clGeometryModel.h - clGeometryModel.h1) * c_ftMilimetersInMeter;
        }

        //-----> View from top.
        CExchangeData.CView clView = ExData.coViews[ToBottomViewIx];
        // GetX0 and GetY0 receive the drawn extents, length × width, and return the origin used to
        // place that rectangle in the view.
        float x0 = GetX0(clView.cx, clView.ftScale, ftElementWidth * _sc_ftLengthMultiplier, ftElementWidth);
        float y0 = GetY0(clView.cy, clView.ftScale, ftElementWidth * _sc_ftLengthMultiplier, ftElementWidth);
        // The beam and column bands are centred on the strip and shifted by -ey. For example, with
        // B 1000, b1 300 and ey 50, the column band spans y0+300 to y0+600.
        DrawCutoutsFromTop(ExData, ToBottomViewIx, x0, y0, ftElementWidth, ftColumnWidth, ftColumnOffset,
                           y0 - ftColumnOffset + (ftElementWidth - ftBeamWidth) / 2, ftBeamWidth);
        BottomReinforcement.DrawFromTop(ExData, ToBottomViewIx, x0, y0, ftElementWidth * _sc_ftLengthMultiplier, ftElementWidth);
        Column1Reinforcement.DrawFromTop(ExData, ToBottomViewIx, x0,
                                         y0 - ftColumnOffset + (ftElementWidth - ftColumnWidth) / 2,
                                         ftElementWidth * _sc_ftLengthMultiplier, ftColumnWidth);
        //-----<

        //-----> View from left.
        clView = ExData.coViews[ToRightViewIx];
        // The section stacks three parts from top to bottom: column stub (c_ftColumnHeight), beam,
        // then footing. y0 is the top of the column.
        float ftTotalHeight = ftFoundationHeight + ftBeamHeight + ftColumnHeight;
        x0 = GetX0(clView.cx, clView.ftScale, ftElementWidth, ftTotalHeight);
        y0 = GetY0(clView.cy, clView.ftScale, ftElementWidth, ftTotalHeight);
        DrawCutoutsFromLeft(ExData, ToRightViewIx, x0, y0, ftElementWidth, ftFoundationHeight, ftColumnWidth, ftColumnHeight,
                            ftColumnOffset, x0 - ftColumnOffset + (ftElementWidth - ftBeamWidth) / 2, ftBeamWidth, ftBeamHeight,
                            bIsTrapezoidal);
        // Bottom bars get the whole section box. The false flag is passed through unchanged.
        BottomReinforcement.DrawFromLeft(ExData, ToRightViewIx, x0, y0, ftElementWidth, ftTotalHeight, false);
        Column1Reinforcement.DrawFromLeft(ExData, ToRightViewIx,
                                          x0 - ftColumnOffset + (ftElementWidth - ftColumnWidth) / 2,
                                          y0, ftColumnWidth, ftTotalHeight);
        //-----<

        return ExData;
      }
      else
        return null;
    }

    private void DrawCutoutsFromTop(CExchangeData exData, int iViewIx, float x0, float y0, float ftWidth, float ftColumnWidth,
                                    float ftColumnOffset, float ftBeamY, float ftBeamWidth)
    {
      CExchangeData.CView clView = exData.coViews[iViewIx];
      float ftLength = ftWidth * _sc_ftLengthMultiplier;
      // The column band is offset the same way Convert offsets the column reinforcement, so the
      // outline and the dowels line up.
      float ftColumnY = y0 - ftColumnOffset + (ftWidth - ftColumnWidth) / 2;

      //-----> Outline of the element.
      CExchangeData.CPolyline clPolyline = new CExchangeData.CPolyline(new PointF(x0, y0), CutoutPenIx, false);
      clPolyline.Add(x0 + ftLength, y0);
      clPolyline.Add(x0 + ftLength, y0 + ftWidth);
      clPolyline.Add(x0, y0 + ftWidth);
      clPolyline.fClosed = true;
      // Breaking marks are attached to edges 1 and 3 of the four-vertex outline by index. Edges 0
      // and 2 get none.
      clPolyline.coBreakingParts.Add(new CBreakingPart_OnEdge(1));
      clPolyline.coBreakingParts.Add(new CBreakingPart_OnEdge(3));
      clView.Add(clPolyline);
      //-----<

      //-----> Beam
      if (ftBeamWidth != 0)
      {
        // The beam's two long sides are drawn as back-pen lines across the full drawn length.
        clView.Add(new CExchangeData.CLine(new PointF(x0, ftBeamY), new PointF(x0 + ftLength, ftBeamY), BackPenIx));
        clView.Add(new CExchangeData.CLine(new PointF(x0, ftBeamY + ftBeamWidth), new PointF(x0 + ftLength, ftBeamY + ftBeamWidth), BackPenIx));
      }
      //-----<

      //-----> Column
      clPolyline = new CExchangeData.CPolyline(new PointF(x0, ftColumnY), BackPenIx, false);
      // The column is shown only by its two long sides, each an open single-segment polyline.
      clPolyline.Add(x0 + ftLength, ftColumnY);
      clView.Add(clPolyline);
      clPolyline = new CExchangeData.CPolyline(new PointF(x0, ftColumnY + ftColumnWidth), BackPenIx, false);
      clPolyline.Add(x0 + ftLength, ftColumnY + ftColumnWidth);
      clView.Add(clPolyline);
      //-----<
    }

    private void DrawCutoutsFromLeft(CExchangeData exData, int iViewIx, float x0, float y0, float ftWidth, float ftFoundationHeight,
                                     float ftColumnWidth, float ftColumnHeight, float ftColumnOffset, float ftBeamX, float ftBeamWidth,
                                     float ftBeamHeight, bool bIsTrapezoidal)
    {
      CExchangeData.CView clView = exData.coViews[iViewIx];
      // With no beam, the column sits directly on the footing. With a beam, the footing's top
      // moves down by the beam height.
      float ftColumnBottomY = y0 + ftColumnHeight;
      float ftFoundationTopY = y0 + ftColumnHeight;
      if (ftBeamHeight > 0)
        ftFoundationTopY += ftBeamHeight;
      float ftColumnX = x0 - ftColumnOffset + (ftWidth - ftColumnWidth) / 2;

      //-----> Outline of the element with column and beam.
      CExchangeData.CPolyline clPolyline = new CExchangeData.CPolyline(new PointF(x0, ftFoundationTopY), CutoutPenIx, false);
      if (ftBeamHeight > 0)
      {
        // A non-trapezoidal beam gets a vertical step at ftBeamX. A trapezoidal one skips that
        // point, so the outline slopes from the footing corner straight up to the beam top. For
        // example, with B 1000, B1 400 and ey 0, it slopes from x0 to x0+300.
        if (!bIsTrapezoidal)
          clPolyline.Add(ftBeamX, ftFoundationTopY);
        clPolyline.Add(ftBeamX, ftColumnBottomY);
      }
      clPolyline.Add(ftColumnX, ftColumnBottomY);
      // The index of the column's top-left vertex is kept so the breaking mark lands on the
      // column's top edge, which is cut off in the drawing.
      int iIxNext = clPolyline.Add(ftColumnX, y0);
      clPolyline.Add(ftColumnX + ftColumnWidth, y0);
      clPolyline.Add(ftColumnX + ftColumnWidth, ftColumnBottomY);
      if (ftBeamHeight > 0)
      {
        clPolyline.Add(ftBeamX + ftBeamWidth, ftColumnBottomY);
        if (!bIsTrapezoidal)
          clPolyline.Add(ftBeamX + ftBeamWidth, ftFoundationTopY);
      }
      clPolyline.Add(x0 + ftWidth, ftFoundationTopY);
      clPolyline.Add(x0 + ftWidth, ftFoundationTopY + ftFoundationHeight);
      clPolyline.Add(x0, ftFoundationTopY + ftFoundationHeight);
      clPolyline.fClosed = true;
      // Only the column-top edge gets a breaking mark in this section.
      clPolyline.coBreakingParts.Add(new CBreakingPart_OnEdge(iIxNext));
      clView.Add(clPolyline);
      //-----<

      //-----> Hidden edges
      if (ftBeamHeight > 0)
        clView.Add(new CExchangeData.CLine(new PointF(bIsTrapezoidal ? x0 : ftBeamX, ftFoundationTopY),
                                           new PointF(bIsTrapezoidal ? x0 + ftWidth : ftBeamX + ftBeamWidth, ftFoundationTopY), BackPenIx));
      // The column's bottom, where it meets the beam or footing, is drawn as a hidden back-pen
      // line.
      clView.Add(new CExchangeData.CLine(new PointF(ftColumnX, ftColumnBottomY), new PointF(ftColumnX + ftColumnWidth, ftColumnBottomY), BackPenIx));
      //-----<
    }
  }
}
