/*
 * Builds the drawing exchange data for a rectangular spread-footing pad that carries one or two
 * columns. The constructors set up the meshes and the column reinforcement objects. Convert then
 * reads the foundation model held by the application, scales its metre dimensions by
 * c_ftMilimetersInMeter and fills the views of ExData. For each view it derives an origin with
 * GetX0/GetY0 from the view's centre, its scale and the extent shown in it. It then draws the
 * concrete outline through one of the private Draw methods and has the reinforcement objects draw
 * at matching coordinates. Convert needs at least three views, and the top view and second side
 * view are drawn only when their indexes are non-negative.
 */
using System;       
using System.Linq;

using System.Drawing;          //var La clase PointF i KnownColor

using BraveRex.TechnicalDrawing;    //var CExchangeData
using EC7.Models;              //var GeometryModel

                                                 
namespace EC7.DrawingDataConversions
{
    /// <summary>
    /// Provides the methods to converter elements data of one kind to CExchangeData class objects for the geometry that
    /// represents that element. This class converts the footing pad of a spread footing
    /// </summary>
    public class CDrawingDataConverter_PadRectangular : CDrawingDataConverter
    {
        /// <summary>
        /// Dowel counts of the right-hand column; they stay 0 unless the two-column constructor
        /// sets them.
        /// </summary>
        public int XRightDowelsQty = 0;
        public int YRightDowelsQty = 0;

        /// <summary>
        /// A pad under one column: dowel counts along X and Y, stirrups and anchorage in mm.
        /// </summary>
        public CDrawingDataConverter_PadRectangular(string sPaperFormat, bool fLandscape, string sProjectName, float ftMainViewportScale, float ftAuxViewportScale,
                                                    float ftDowelDiam, int XDowelsQty, int YDowelsQty,
                                                    EC7.ViewModels.KindOfStirrups eStirrupsT, int StirrupsQty, float ftStirrupsDiam,
                                                    float ftDistanceFromTop, float ftDistanceFromBottom,
                                                    EC7.ViewModels.KindOfAnchorage eAnchorageT, float ftAnchorageLengthInColumn, float ftAnchorageLengthInFoundation)
            : base(sPaperFormat, fLandscape, sProjectName, ftMainViewportScale, ftAuxViewportScale, GetColumnHeight(ftAnchorageLengthInColumn, ftDowelDiam))
        {
            // The meshes are set up before Convert runs. The base constructor has already received
            // the column height from GetColumnHeight, computed from the column anchorage length
            // and the dowel diameter.
            SetRectangularMeshes();
            Column1Reinforcement = GetRectangularColumn(ftDowelDiam, XDowelsQty, YDowelsQty, eStirrupsT, StirrupsQty, ftStirrupsDiam,
                                                        ftDistanceFromTop, ftDistanceFromBottom, eAnchorageT, ftAnchorageLengthInColumn, ftAnchorageLengthInFoundation);
        }

        /// <summary>
        /// A pad under two columns, each with its own dowel counts.
        /// </summary>
        public CDrawingDataConverter_PadRectangular(string sPaperFormat, bool fLandscape, string sProjectName, float ftMainViewportScale, float ftAuxViewportScale,
                                                    float ftDowelDiam, int XLeftDowelsQty, int YLeftDowelsQty, int XRightDowelsQty, int YRightDowelsQty,
                                                    EC7.ViewModels.KindOfStirrups eStirrupsT, int StirrupsQty, float ftStirrupsDiam,
                                                    float ftDistanceFromTop, float ftDistanceFromBottom,
                                                    EC7.ViewModels.KindOfAnchorage eAnchorageT, float ftAnchorageLengthInColumn, float ftAnchorageLengthInFoundation)
            : this(sPaperFormat, fLandscape, sProjectName, ftMainViewportScale, ftAuxViewportScale, ftDowelDiam, XLeftDowelsQty, YLeftDowelsQty,
                   eStirrupsT, StirrupsQty, ftStirrupsDiam, ftDistanceFromTop, ftDistanceFromBottom, eAnchorageT, ftAnchorageLengthInColumn, ftAnchorageLengthInFoundation)
        {
            // The chained constructor has already built the meshes and the left column, so this
            // one only adds the right column, with the same bar diameter, stirrups and anchorage
            // as the left one.
            this.XRightDowelsQty = XRightDowelsQty;
            this.YRightDowelsQty = YRightDowelsQty;
            Column2Reinforcement = GetRectangularColumn(ftDowelDiam, XRightDowelsQty, YRightDowelsQty, eStirrupsT, StirrupsQty, ftStirrupsDiam,
                                                        ftDistanceFromTop, ftDistanceFromBottom, eAnchorageT, ftAnchorageLengthInColumn, ftAnchorageLengthInFoundation);
        }

        /// <summary>
        /// Creates and configures a CExchangeData class object with all the information to extract a drawing that 
        /// represents common types of rectangular pads of spread footings.
        /// </summary>
        /// <returns>A CExchangeData class object that contains the information to build a drawing of a pad with its reinforcement (length measurements in mm), or null when there are less than three views</returns>
        public override CExchangeData Convert()
        {
            //1. General variables
            GeometryModel gmFT;
            float cxF, cyF, cPadH, cTotalH, x0, y0;
            float l1, l2, b1, b2, cColH, ex1, ex2, ey;
            float cxT, cyT, cTrapH, xTOffset;
            float xCol1, yCol1, xCol2, yCol2;
            bool bTrapeze;
            int LeftViewIx, RightViewIx;
            CExchangeData.CView v;

            // Geometry is read from the project when Convert runs, not when the converter is
            // built, so the drawing follows the model's state at call time.
            gmFT = App.mainProject.Data.Element.ElementModel.FoundationModel;

            // The bottom view, the front view and one side view are indexed below without checks,
            // so fewer than three views ends the conversion with null.
            if (ExData.coViews.Count < 3)
            {
                return null;
            }

            //2. Pad
            cxF = ((float)gmFT.L) * c_ftMilimetersInMeter;
            cyF = ((float)gmFT.B) * c_ftMilimetersInMeter;
            cPadH = (float)gmFT.h * c_ftMilimetersInMeter;

            //3. Columns
            l1 = (float)gmFT.l1 * c_ftMilimetersInMeter;
            // With one column, the second column's width, depth and eccentricity are forced to 0.
            // The Draw methods test this through cXCol2 > 0f and cxCol2 > 0f to decide whether a
            // second column exists.
            l2 = (gmFT.eColumnType == EColumnType.One) ? 0f : (float)gmFT.l2 * c_ftMilimetersInMeter;
            b1 = (float)gmFT.b1 * c_ftMilimetersInMeter;
            b2 = (gmFT.eColumnType == EColumnType.One) ? 0f : (float)gmFT.b2 * c_ftMilimetersInMeter;
            cColH = c_ftColumnHeight;
            ex1 = (float)gmFT.ex1 * c_ftMilimetersInMeter;
            ex2 = (gmFT.eColumnType == EColumnType.One) ? 0f : (float)gmFT.ex2 * c_ftMilimetersInMeter;
            ey = (float)gmFT.ey * c_ftMilimetersInMeter;

            //4. Upper part of the pad (stepped or trapezoidal)
            cxT = 0f;
            cyT = 0f;
            cTrapH = 0f;
            bTrapeze = gmFT.eFoundationType == EFoundationType.Trapezoidal;
            xTOffset = 0f;
            // For any type other than Pad, the height h is split: h1 is the lower block and h - h1
            // is the upper part, whose plan is L1 by B1. Example: h = 0.8 and h1 = 0.5 give cPadH
            // = 0.5 and cTrapH = 0.3, each times c_ftMilimetersInMeter.
            if (gmFT.eFoundationType != EFoundationType.Pad)
            {
                cPadH = (float)gmFT.h1 * c_ftMilimetersInMeter;
                cxT = (float)gmFT.L1 * c_ftMilimetersInMeter;
                cyT = (float)gmFT.B1 * c_ftMilimetersInMeter;
                cTrapH = (float)(gmFT.h - gmFT.h1) * c_ftMilimetersInMeter;
                if (gmFT.eColumnType == EColumnType.One)
                {
                    // With a single column, the upper part is centred on that column, shifted by
                    // its eccentricity ex1.
                    xTOffset = ex1;
                }
                else
                {
                    // The formula below reduces to (xRightEdge - xLeftEdge) / 2.
                    float xLeftEdge = -ex1 + l1 / 2f;
                    float xRightEdge = ex2 + l2 / 2f;
                    // The upper part is centred between the outer edges of the two columns.
                    // Example: ex1 = -600, l1 = 400, ex2 = 600, l2 = 400 gives edges 800 and
                    // 800, so xTOffset = -800 + 800 = 0.
                    xTOffset = -xLeftEdge + (xLeftEdge + xRightEdge) / 2f;
                }
            }

            // This is the total height shown in the elevations: lower block, upper part (0 for a
            // plain pad) and column stub.
            cTotalH = cPadH + cTrapH + cColH;

            //Bottom view
            v = ExData.coViews[ToBottomViewIx];
            // The bottom view shows the plan, so its origin comes from the cxF by cyF extent.
            x0 = GetX0(v.cx, v.ftScale, cxF, cyF);
            y0 = GetY0(v.cy, v.ftScale, cxF, cyF);
            // The upper-part corner passed here centres cxT by cyT inside the pad. It is shifted
            // by xTOffset in x and by -ey in y, the same sign the columns use.
            DrawFootingPad(ref ExData, ToBottomViewIx, x0, y0, cxF, cyF, l1, b1, l2, b2, ex1, ex2, ey,
                x0 + xTOffset + (cxF - cxT) / 2f, y0 - ey + (cyF - cyT) / 2f, cxT, cyT, bTrapeze);

            // These are the lower-left plan corners of the columns: pad centre plus eccentricity
            // minus half the column size. Example: x0 = 0, cxF = 2000, ex1 = 200, l1 = 400 give
            // xCol1 = 1000 + 200 - 200 = 1000, the same corner DrawFootingPad computes.
            xCol1 = x0 + cxF / 2f + ex1 - l1 / 2f;
            yCol1 = y0 + cyF / 2f - ey - b1 / 2f;
            xCol2 = x0 + cxF / 2f + ex2 - l2 / 2f;
            yCol2 = y0 + cyF / 2f - ey - b2 / 2f;

            BottomReinforcement.DrawFromTop(ExData, ToBottomViewIx, x0, y0, cxF, cyF);
            Column1Reinforcement.DrawFromTop(ExData, ToBottomViewIx, xCol1, yCol1, l1, b1);

            //Top view
            if (ToTopViewIx >= 0)
            {
                // The top view is optional, and it gets its own origin.
                v = ExData.coViews[ToTopViewIx];
                x0 = GetX0(v.cx, v.ftScale, cxF, cyF);
                y0 = GetY0(v.cy, v.ftScale, cxF, cyF);
                DrawFootingPadTop(ref ExData, ToTopViewIx, x0, y0, cxF, cyF, l1, b1, l2, b2, ex1, ex2, ey,
                    x0 + xTOffset + (cxF - cxT) / 2f, y0 - ey + (cyF - cyT) / 2f, cxT, cyT, bTrapeze);

                TopReinforcement.DrawFromBottom(ExData, ToTopViewIx, x0, y0, cxF, cyF);
                // This call targets ToBottomViewIx and uses xCol2 and yCol2 computed from the
                // bottom view's origin. So column 2's plan reinforcement is placed in the bottom
                // view, beside column 1's.
                Column2Reinforcement.DrawFromTop(ExData, ToBottomViewIx, xCol2, yCol2, l2, b2);
            }

            //Front view
            v = ExData.coViews[ToFrontViewIx];
            // The elevation extent is pad length by total height, so the origin centres the whole
            // stack of pad, upper part and column.
            x0 = GetX0(v.cx, v.ftScale, cxF, cTotalH);
            y0 = GetY0(v.cy, v.ftScale, cxF, cTotalH);
            DrawPadAndColumnFront(ref ExData, ToFrontViewIx, x0, y0, cxF, cPadH, l1, l2, cColH, ex1, ex2,
                x0 + xTOffset + (cxF - cxT) / 2f, cxT, cTrapH, bTrapeze);

            BottomReinforcement.DrawFromBack(ExData, ToFrontViewIx, x0, y0, cxF, cTotalH, false);
            Column1Reinforcement.DrawFromBack(ExData, ToFrontViewIx, xCol1, y0, l1, cTotalH);
            // In the front view, the top mesh and the second column are drawn only when a left
            // view exists.
            if (ToLeftViewIx >= 0)
            {
                // The top mesh starts at y0 + cTrapH + cColH, below the column and the upper part,
                // which is the top of the lower block, and spans cPadH.
                TopReinforcement.DrawFromBack(ExData, ToFrontViewIx, x0, y0 + cTrapH + cColH, cxF, cPadH, true);
                Column2Reinforcement.DrawFromBack(ExData, ToFrontViewIx, xCol2, y0, l2, cTotalH);
            }

            //Side views: without a left view, the right view takes its place
            LeftViewIx = (ToLeftViewIx >= 0) ? ToLeftViewIx : ToRightViewIx;
            // Without a left view, RightViewIx is -1, so the right-view block is skipped and the
            // single side view shows column 1.
            RightViewIx = (ToLeftViewIx >= 0) ? ToRightViewIx : -1;

            //Left view
            v = ExData.coViews[LeftViewIx];
            // Side views span the pad width cyF by the total height.
            x0 = GetX0(v.cx, v.ftScale, cyF, cTotalH);
            y0 = GetY0(v.cy, v.ftScale, cyF, cTotalH);
            DrawPadAndColumnLeft(ref ExData, LeftViewIx, x0, y0, cyF, cPadH, b1, cColH, ey,
                x0 - ey + (cyF - cyT) / 2f, cyT, cTrapH, bTrapeze);

            // This is column 1's left edge in the side view: pad centre minus ey minus half the
            // depth b1. It matches xCol inside DrawPadAndColumnLeft.
            xCol1 = x0 + cyF / 2f - ey - b1 / 2f;
            BottomReinforcement.DrawFromLeft(ExData, LeftViewIx, x0, y0, cyF, cTotalH, false);
            Column1Reinforcement.DrawFromLeft(ExData, LeftViewIx, xCol1, y0, b1, cTotalH);

            if (RightViewIx >= 0)
            {
                // As in the front view, the left view shows the top mesh only when a right view
                // also exists.
                TopReinforcement.DrawFromLeft(ExData, LeftViewIx, x0, y0 + cTrapH + cColH, cyF, cPadH, true);

                //Right view
                v = ExData.coViews[RightViewIx];
                x0 = GetX0(v.cx, v.ftScale, cyF, cTotalH);
                y0 = GetY0(v.cy, v.ftScale, cyF, cTotalH);
                // The right view reuses the side-view outline routine with column 2's depth b2.
                // Both columns share ey, so the same position formula applies.
                DrawPadAndColumnLeft(ref ExData, RightViewIx, x0, y0, cyF, cPadH, b2, cColH, ey,
                    x0 - ey + (cyF - cyT) / 2f, cyT, cTrapH, bTrapeze);

                xCol2 = x0 + cyF / 2f - ey - b2 / 2f;
                BottomReinforcement.DrawFromRight(ExData, RightViewIx, x0, y0, cyF, cTotalH, false);
                TopReinforcement.DrawFromRight(ExData, RightViewIx, x0, y0 + cTrapH + cColH, cyF, cPadH, true);
                Column2Reinforcement.DrawFromRight(ExData, RightViewIx, xCol2, y0, b2, cTotalH);
            }

            // ExData was filled in place through its views, and that same object is returned.
            return ExData;
        }


        //3. Draw a rectangular footing pad (bottom view)
        private bool DrawFootingPad(ref CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF,
                                    float cXCol1, float cYCol1, float cXCol2, float cYCol2, float ex1, float ex2, float ey,
                                    float xT, float yT, float cxT, float cyT, bool bTrapeze)
        {
            // Draws the plan of the pad in the bottom view: the pad outline, the upper part when
            // present, and the column rectangles with CRelation_HalfwidthToEdge sections. The
            // upper part and the columns use BackPenIx here, while DrawFootingPadTop uses
            // ModelThinPenIx.
            CExchangeData.CView v;
            CExchangeData.CRectangle rCol;
            float xCol1, yCol1, xCol2, yCol2;

            v = ExData.coViews[ViewIx];

            // Column lower-left corners are the pad centre shifted by the eccentricity, minus half
            // the column size; y subtracts ey, as in Convert.
            xCol1 = x0 + ex1 + (cxF - cXCol1) / 2f;
            xCol2 = x0 + ex2 + (cxF - cXCol2) / 2f;
            yCol1 = y0 - ey + (cyF - cYCol1) / 2f;
            yCol2 = y0 - ey + (cyF - cYCol2) / 2f;

            v.Add(new CExchangeData.CRectangle(new PointF(x0, y0), cxF, cyF, CutoutPenIx, false));

            // cxT is 0 only for a plain pad, so this branch draws the upper block of stepped and
            // trapezoidal footings.
            if (cxT != 0f)
            {
                v.Add(new CExchangeData.CRectangle(new PointF(xT, yT), cxT, cyT, BackPenIx, false));
                // A trapeze is shown by joining each pad corner to the matching upper-block
                // corner. A stepped footing gets only the inner rectangle.
                if (bTrapeze)
                {
                    v.Add(new CExchangeData.CLine(new PointF(x0, y0), new PointF(xT, yT), BackPenIx));
                    v.Add(new CExchangeData.CLine(new PointF(x0 + cxF, y0), new PointF(xT + cxT, yT), BackPenIx));
                    v.Add(new CExchangeData.CLine(new PointF(x0 + cxF, y0 + cyF), new PointF(xT + cxT, yT + cyT), BackPenIx));
                    v.Add(new CExchangeData.CLine(new PointF(x0, y0 + cyF), new PointF(xT, yT + cyT), BackPenIx));
                }
            }

            rCol = new CExchangeData.CRectangle(new PointF(xCol1, yCol1), cXCol1, cYCol1, BackPenIx, false);
            v.Add(rCol);
            // Sections depend on the column count. With two columns, column 1 gets (false, 1) and
            // (true, 0), and column 2 gets (false, 0). With one column, column 1 gets (false, 1)
            // and (false, 0), since cXCol2 > 0f is false in that branch.
            if (cXCol2 > 0f)
            {
                rCol.coSections.Add(new CSection("", new CRelation_HalfwidthToEdge(false, 1)));
                rCol.coSections.Add(new CSection("", new CRelation_HalfwidthToEdge(true, 0)));

                rCol = new CExchangeData.CRectangle(new PointF(xCol2, yCol2), cXCol2, cYCol2, BackPenIx, false);
                v.Add(rCol);
                rCol.coSections.Add(new CSection("", new CRelation_HalfwidthToEdge(false, 0)));
            }
            else
            {
                rCol.coSections.Add(new CSection("", new CRelation_HalfwidthToEdge(false, 1)));
                rCol.coSections.Add(new CSection("", new CRelation_HalfwidthToEdge(cXCol2 > 0f, 0)));
            }

            // The result is always true, and Convert does not read it.
            return true;
        }


        //Top view of the rectangular footing pad
        private bool DrawFootingPadTop(ref CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF,
                                       float cXCol1, float cYCol1, float cXCol2, float cYCol2, float ex1, float ex2, float ey,
                                       float xT, float yT, float cxT, float cyT, bool bTrapeze)
        {
            // Uses the same geometry as DrawFootingPad for the top view, but with ModelThinPenIx
            // and no sections on the columns.
            CExchangeData.CView v;
            float xCol1, yCol1, xCol2, yCol2;

            v = ExData.coViews[ViewIx];

            xCol1 = x0 + ex1 + (cxF - cXCol1) / 2f;
            xCol2 = x0 + ex2 + (cxF - cXCol2) / 2f;
            yCol1 = y0 - ey + (cyF - cYCol1) / 2f;
            yCol2 = y0 - ey + (cyF - cYCol2) / 2f;

            v.Add(new CExchangeData.CRectangle(new PointF(x0, y0), cxF, cyF, CutoutPenIx, false));

            if (cxT != 0f)
            {
                v.Add(new CExchangeData.CRectangle(new PointF(xT, yT), cxT, cyT, ModelThinPenIx, false));
                if (bTrapeze)
                {
                    v.Add(new CExchangeData.CLine(new PointF(x0, y0), new PointF(xT, yT), ModelThinPenIx));
                    v.Add(new CExchangeData.CLine(new PointF(x0 + cxF, y0), new PointF(xT + cxT, yT), ModelThinPenIx));
                    v.Add(new CExchangeData.CLine(new PointF(x0 + cxF, y0 + cyF), new PointF(xT + cxT, yT + cyT), ModelThinPenIx));
                    v.Add(new CExchangeData.CLine(new PointF(x0, y0 + cyF), new PointF(xT, yT + cyT), ModelThinPenIx));
                }
            }

            v.Add(new CExchangeData.CRectangle(new PointF(xCol1, yCol1), cXCol1, cYCol1, ModelThinPenIx, false));
            // The second column is drawn only when its width is positive, which holds only for
            // two-column pads.
            if (cXCol2 > 0f)
            {
                v.Add(new CExchangeData.CRectangle(new PointF(xCol2, yCol2), cXCol2, cYCol2, ModelThinPenIx, false));
            }

            return true;
        }


        //4. Side view with a footing rectangular pad
        private bool DrawPadAndColumnLeft(ref CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cPadH, float cxCol, float cColH,
                                          float ey, float xT, float cxT, float cTrapH, bool bTrapeze)
        {
            // Draws a side elevation as one closed polyline around the pad, the upper part and one
            // column, plus the inner joint lines. Larger y is lower here. The column top is at y0,
            // its base at y0 + cColH, the pad top at yColBase + cTrapH and the pad bottom at yPad
            // + cPadH. Example: cColH 1000, cTrapH 300 and cPadH 500 give 1000, 1300 and 1800
            // below y0.
            CExchangeData.CView v;
            CExchangeData.CPolyline p;
            float yColBase, yPad, xCol, yTop;
            int iEdgeIx;

            v = ExData.coViews[ViewIx];

            yColBase = y0 + cColH;
            yPad = y0 + cColH;
            if (cTrapH > 0f)
            {
                yPad += cTrapH;
            }
            // This is the column's left edge in this view, centred in cxF and shifted by -ey.
            xCol = x0 - ey + (cxF - cxCol) / 2f;
            yTop = y0;

            // The outline runs from the pad's top-left corner over the upper part and the column
            // to the right side, down, and back along the pad bottom. fClosed joins the last point
            // to the first.
            p = new CExchangeData.CPolyline(new PointF(x0, yPad), CutoutPenIx, false);
            if (cTrapH > 0f)
            {
                // A stepped footing gets a horizontal step to xT and then a vertical rise. For a
                // trapeze that point is left out, so the segment from the pad corner to (xT,
                // yColBase) forms the sloped face.
                if (!bTrapeze)
                {
                    p.Add(xT, yPad);
                }
                p.Add(xT, yColBase);
            }
            p.Add(xCol, yColBase);
            // p.Add returns the index of the added point. The index of the column's top-left
            // corner is kept so it can be handed to CBreakingPart_OnEdge once the polyline is
            // complete.
            iEdgeIx = p.Add(xCol, yTop);
            p.Add(xCol + cxCol, yTop);
            p.Add(xCol + cxCol, yColBase);
            if (cTrapH > 0f)
            {
                p.Add(xT + cxT, yColBase);
                if (!bTrapeze)
                {
                    p.Add(xT + cxT, yPad);
                }
            }
            p.Add(x0 + cxF, yPad);
            p.Add(x0 + cxF, yPad + cPadH);
            p.Add(x0, yPad + cPadH);
            p.fClosed = true;
            p.coBreakingParts.Add(new CBreakingPart_OnEdge(iEdgeIx));
            v.Add(p);

            // These lines lie inside the outline. The first is the joint between the lower block
            // and the upper part, which is full pad width for a trapeze and upper-block width for
            // a step. The second is the column base.
            if (cTrapH > 0f)
            {
                v.Add(new CExchangeData.CLine(new PointF(bTrapeze ? x0 : xT, yPad), new PointF(bTrapeze ? x0 + cxF : xT + cxT, yPad), BackPenIx));
            }
            v.Add(new CExchangeData.CLine(new PointF(xCol, yColBase), new PointF(xCol + cxCol, yColBase), BackPenIx));

            return true;
        }


        //Back view
        private bool DrawPadAndColumnFront(ref CExchangeData ExData, int iViewIx, float x0, float y0, float cxF, float cPadH, float cxCol1, float cxCol2,
                                           float cColH, float ex1, float ex2, float xT, float cxT, float cTrapH, bool bTrapeze)
        {
            // Draws the front elevation with the same outline scheme as DrawPadAndColumnLeft. The
            // columns are placed along x with ex1 and ex2, and the second column is traced after
            // the first when cxCol2 > 0.
            CExchangeData.CView v;
            CExchangeData.CPolyline p;
            float yColBase, yPad, xCol1, xCol2, yTop;
            int iEdgeIx1, iEdgeIx2;

            v = ExData.coViews[iViewIx];

            yColBase = y0 + cColH;
            yPad = y0 + cColH;
            if (cTrapH > 0f)
            {
                yPad += cTrapH;
            }
            xCol1 = x0 + ex1 + (cxF - cxCol1) / 2f;
            xCol2 = x0 + ex2 + (cxF - cxCol2) / 2f;
            yTop = y0;
            // iEdgeIx2 is given a value here because it is assigned only inside a conditional
            // branch. C# definite-assignment rules do not link that branch to the later cxCol2 >
            // 0f test.
            iEdgeIx2 = 0;

            p = new CExchangeData.CPolyline(new PointF(x0, yPad), CutoutPenIx, false);
            if (cTrapH > 0f)
            {
                if (!bTrapeze)
                {
                    p.Add(xT, yPad);
                }
                p.Add(xT, yColBase);
            }
            p.Add(xCol1, yColBase);
            iEdgeIx1 = p.Add(xCol1, yTop);
            p.Add(xCol1 + cxCol1, yTop);
            p.Add(xCol1 + cxCol1, yColBase);
            if (cxCol2 > 0f)
            {
                p.Add(xCol2, yColBase);
                iEdgeIx2 = p.Add(xCol2, yTop);
                p.Add(xCol2 + cxCol2, yTop);
                p.Add(xCol2 + cxCol2, yColBase);
            }
            if (cTrapH > 0f)
            {
                p.Add(xT + cxT, yColBase);
                if (!bTrapeze)
                {
                    p.Add(xT + cxT, yPad);
                }
            }
            p.Add(x0 + cxF, yPad);
            p.Add(x0 + cxF, yPad + cPadH);
            p.Add(x0, yPad + cPadH);
            p.fClosed = true;
            p.coBreakingParts.Add(new CBreakingPart_OnEdge(iEdgeIx1));
            if (cxCol2 > 0f)
            {
                p.coBreakingParts.Add(new CBreakingPart_OnEdge(iEdgeIx2));
                // The sections use p.coPts.Count - 1, the index of the last point added. That
                // point is the pad's bottom-left corner (x0, yPad + cPadH).
                p.coSections.Add(new CSection("", new CRelation_HalfwidthToEdge(false, p.coPts.Count - 1)));
                p.coSections.Add(new CSection("", new CRelation_HalfwidthToEdge(true, p.coPts.Count - 1)));
            }
            v.Add(p);

            if (cTrapH > 0f)
            {
                // As in the side view, the joint line spans the whole pad for a trapeze and only
                // the upper block for a step.
                v.Add(new CExchangeData.CLine(new PointF(bTrapeze ? x0 : xT, yPad), new PointF(bTrapeze ? x0 + cxF : xT + cxT, yPad), BackPenIx));
            }
            v.Add(new CExchangeData.CLine(new PointF(xCol1, yColBase), new PointF(xCol1 + cxCol1, yColBase), BackPenIx));
            if (cxCol2 > 0f)
            {
                v.Add(new CExchangeData.CLine(new PointF(xCol2, yColBase), new PointF(xCol2 + cxCol2, yColBase), BackPenIx));
            }

            return true;
        }
    }
}
