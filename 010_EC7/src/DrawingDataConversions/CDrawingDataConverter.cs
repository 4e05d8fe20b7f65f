/*
 * Builds a CExchangeData package that describes a foundation drawing: paper, a grid of views, a
 * layout table and line pens. The constructor creates ExData, stores the scales and the column
 * height, and marks every view and pen index as -1. It then calls SetLineStyles, SetViews and
 * SetMainTable in that order, and copies the resulting pen indices into ExData. Derived converters
 * implement Convert and use the protected helpers along the way. The helpers turn foundation
 * geometry into anchorage and stirrup definitions, and compute offsets that place an element
 * inside a view.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using EC7.Common;
using EC7.Data;
using EC7.Models;
using EC7.ViewModels;

using BraveRex.TechnicalDrawing;
using BraveRex.Common;

namespace EC7.DrawingDataConversions
{
    public abstract partial class CDrawingDataConverter
    {
        /// <summary>
        /// Upper limit on either element dimension in GetX0/GetY0; above it the element is no
        /// longer centred but starts a third of the way into the view.
        /// </summary>
        protected const float c_ftMaxFoundationSize = 5000.0f;
        protected const float c_ftMilimetersInMeter = 1000.0f;     // mm/m
        protected const float c_ftLengthOfStrip = 1000.0f;

        public static readonly float _sc_ftDefColumnHeight = 500.0f;
        /// <summary>
        /// Set once in the constructor; GetStirrupDefinition adds it to the foundation height to
        /// get the full height the stirrups span.
        /// </summary>
        public readonly float c_ftColumnHeight;

        /// <summary>
        /// Views are added to ExData in the order SetViews uses, so a view's position in ExData is
        /// the value stored in the matching To...ViewIx field; the table follows them.
        /// </summary>
        protected CExchangeData ExData;

        /// <summary>
        /// Each CView receives the reciprocal of these values, so a scale of 20 is stored as 0.05.
        /// </summary>
        protected float ftMainViewportScale;                   // scale for main view
        protected float ftAuxViewportScale;                    // scale for auxiliary views

        /// <summary>
        /// Positions of the views inside ExData; -1 means the current layout has no such view, e.g.
        /// a strip foundation gets no top, left or front view.
        /// </summary>
        protected int ToTopViewIx;
        protected int ToBottomViewIx;
        protected int ToLeftViewIx;
        protected int ToRightViewIx;
        protected int ToFrontViewIx;

        /// <summary>
        /// Pen indices start as -1 in the constructor and are expected to be assigned by
        /// SetLineStyles; ModelThinPenIx is later handed to every anchorage and stirrup object.
        /// </summary>
        protected int ProfilePenIx;
        protected int CutoutPenIx;
        protected int ModelThinPenIx;
        protected int AxisPenIx;
        protected int BackPenIx;
        protected int ViewPenIx;
        protected int OnEdgeBreakingLinesPenIx;
        protected int InternalBreakingLinesPenIx;
        protected int SectionSymbolsPenIx;

        /// <summary>
        /// Null after construction; GetBottomLevelForAnchors reads BottomReinforcement, so a
        /// derived converter must assign it before calling that method.
        /// </summary>
        protected CReinforcement BottomReinforcement;
        protected CReinforcement TopReinforcement;
        protected CColumnReinforcement Column1Reinforcement;
        protected CColumnReinforcement Column2Reinforcement;


        /// <summary>
        /// Virtual calls here run before any derived constructor body, so overrides of
        /// SetLineStyles, SetViews or SetMainTable can only rely on state set in this constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CDrawingDataConverter(string sPaperFormat, Boolean fLandscape, string sProjectName, float ftMainViewportScale, float ftAuxViewportScale, float ftColumnHeight)
        {
            // Created first because SetViews and SetMainTable add their views and table to it.
            ExData = new CExchangeData(new CExchangeData.CPaper(sPaperFormat, fLandscape), sProjectName);

            this.ftMainViewportScale = ftMainViewportScale;
            this.ftAuxViewportScale = ftAuxViewportScale;
            c_ftColumnHeight = ftColumnHeight;

            ExData.ftBreakingLinesExtensionLength = 5.0f;
            // -1 marks a view as absent until SetViews assigns its position.
            ToTopViewIx = ToBottomViewIx = ToLeftViewIx = ToRightViewIx = ToFrontViewIx = -1;

            ProfilePenIx = -1;

            CutoutPenIx = -1;

            ModelThinPenIx = AxisPenIx = BackPenIx = -1;

            ViewPenIx = -1;

            OnEdgeBreakingLinesPenIx = -1;
            InternalBreakingLinesPenIx = 1;

            SectionSymbolsPenIx = -1;

            // Runs before SetViews and SetMainTable so the pen indices exist before any view or
            // table is built.
            SetLineStyles();

            SetViews();

            SetMainTable();

            // Copied only after all setup steps so ExData receives the final indices, not the -1
            // defaults.
            ExData.ViewsDrawingPenIx = ViewPenIx;
            ExData.OnEdgeBreakingLinesPenIx = OnEdgeBreakingLinesPenIx;
            ExData.InternalBreakingLinesPenIx = InternalBreakingLinesPenIx;
            ExData.SectionSymbolsPenIx = SectionSymbolsPenIx;

            // Reinforcement objects are left for derived converters to create.
            BottomReinforcement = TopReinforcement = null;
            Column1Reinforcement = Column2Reinforcement = null;
        }


        /// <summary>
        /// MAIN ENTRY !
        /// </summary>
        public abstract CExchangeData Convert();


        /// <summary>
        /// Column height is the vertical bar length minus a fixed multiple of the bar diameter;
        /// with a factor k, a 1200 bar of diameter 16 gives 1200 − 16k.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float GetRequiredColumnHeight(float ftVBarLength, float ftBarDiameter)
        {
            return ftVBarLength - CAnchorage._sc_ftExternalVBarLengthFactor * ftBarDiameter;
        }


        /// <summary>
        /// Splits the page above the title block into a grid of equal cells, three columns wide
        /// when there are two columns and two wide otherwise, always two rows high. With two
        /// columns, cxCol = (297 − 12) / 3 = 95 and cyCol = (210 − 46) / 2 = 82, which gives x2 =
        /// 101, x3 = 197 and y2 = 88. With one column, cxCol = (297 − 11) / 2 = 143.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetViews()
        {
            // Layout choice comes from the global project's foundation model, not from the
            // constructor arguments.
            GeometryModel el = App.mainProject.Data.Element.ElementModel.FoundationModel;
            Boolean fIsStrip = el.eConnectionType == EConnectionType.Strip;
            Boolean fTwoColumns = el.eColumnType == EColumnType.Two;

            float xMargin = 5.0f;
            float cspaceH = 1.0f;
            float yMargin = 5.0f;
            float cspaceV = 1.0f;

            // page size (297 x 210) mm, bottom part reserved for the title block
            float cxPage = 297.0f;
            float cyPage = 210.0f;
            float cyTitleBlock = 35.0f;

            // x3 is only used by the two-column layout.
            int DrawingColumnXViewsQty = fTwoColumns ? 3 : 2;
            int DrawingColumnYViewsQty = 2;

            float cxCol = (cxPage - (xMargin * 2.0f + cspaceH * (DrawingColumnXViewsQty - 1))) / DrawingColumnXViewsQty;
            float cyCol = (cyPage - (yMargin * 2.0f + cspaceV * (DrawingColumnYViewsQty - 1) + cyTitleBlock)) / DrawingColumnYViewsQty;

            float x1 = xMargin;
            float x2 = x1 + cspaceH + cxCol;
            float x3 = x2 + cspaceH + cxCol;
            float y1 = yMargin;
            float y2 = y1 + cspaceV + cyCol;

            //============================================================
            // BOTTOM VIEW
            //============================================================
            ToBottomViewIx = 0;
            // Bottom view always exists, sits at index 0 in the top-left cell, and is the only
            // first-row view that uses the main scale apart from the top view.
            ExData.Add(new CExchangeData.CView(x1, y1, cxCol, cyCol, "[View from bottom]", 1.0f / this.ftMainViewportScale));

            // The two-column check comes first, so a two-column foundation gets this five-view
            // layout even when its connection type is Strip.
            if (fTwoColumns)
            {
                ExData.Add(new CExchangeData.CView(x2, y1, cxCol, cyCol, "[View from top]", 1.0f / this.ftMainViewportScale));
                ExData.Add(new CExchangeData.CView(x3, y1, cxCol, cyCol, "[View from front]", 1.0f / this.ftAuxViewportScale));
                ExData.Add(new CExchangeData.CView(x1, y2, cxCol, cyCol, "[View from left]", 1.0f / this.ftAuxViewportScale));
                ExData.Add(new CExchangeData.CView(x2, y2, cxCol, cyCol, "[View from right]", 1.0f / this.ftAuxViewportScale));

                ToTopViewIx = 1;
                ToFrontViewIx = 2;
                ToLeftViewIx = 3;
                ToRightViewIx = 4;
            }
            else if (fIsStrip)
            {
                // A strip foundation gets only a side view, placed under the bottom view.
                ExData.Add(new CExchangeData.CView(x1, y2, cxCol, cyCol, "[View from right]", 1.0f / this.ftAuxViewportScale));

                ToRightViewIx = 1;
            }
            else
            {
                // Single-column, non-strip case: front view beside the bottom view, right view
                // under it.
                ExData.Add(new CExchangeData.CView(x2, y1, cxCol, cyCol, "[View from front]", 1.0f / this.ftAuxViewportScale));
                ExData.Add(new CExchangeData.CView(x1, y2, cxCol, cyCol, "[View from right]", 1.0f / this.ftAuxViewportScale));

                ToFrontViewIx = 1;
                ToRightViewIx = 2;
            }
        }


        /// <summary>
        /// Reads the default drawing layout text from the per-user local application data folder
        /// and adds it to ExData as the drawing's table. Any exception while opening or reading the
        /// file replaces the text with a message, so a table is added in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetMainTable()
        {
            string sCompanySubfolder = BraveRex.Workspace.CompanySubfolder;
            string sApplicationSubfolder = BraveRex.Workspace.GetApplicationSubfolder();
            string data = null;

            // Path segments are joined with backslashes, giving
            // LocalApplicationData\<company>\<application>\ExternalsDrawingLayouts\Default.txt.
            string sFilespec_Activity = string.Concat(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                                     "\\", sCompanySubfolder,
                                                                     "\\", sApplicationSubfolder,
                                                                     "\\ExternalsDrawingLayouts\\Default.txt" });

            // load 'Drawing Layouts\Default' drawing layout
            try
            {
                System.IO.StreamReader srText = System.IO.File.OpenText(sFilespec_Activity);
                data = srText.ReadToEnd();
                srText.Close();
            }
            catch (System.Exception)
            {
                // Fallback text becomes the table content, so a missing layout shows up on the
                // drawing instead of stopping the conversion.
                data = "'Drawing Layouts\\Default' has not been found";
            }

            ExData.Add(new CExchangeData.CTable(data));
        }


        /// <summary>
        /// Works out dowel geometry from the foundation section. Cover with rods is cNom plus the
        /// two mesh bar diameters; the vertical run is the height left after that cover and the
        /// corner radius. For example, height 600, cNom 50 and diameters 16 and 16 give a cover of
        /// 82 and 518 left, minus the corner radius. WithPlate gets no horizontal leg; other kinds
        /// get the quarter-bend and leg computed below; any other kind throws
        /// NotImplementedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual CAnchorage GetAnchorageDefinition(float ftFoundationHeight,
                                                            float ftCNom,
                                                            float XDiam,
                                                            float YDiam,
                                                            float ftDowelDiam,
                                                            float ftAnchorageLengthInColumn,
                                                            float ftAnchorageLengthInFoundation,
                                                            EC7.ViewModels.KindOfAnchorage eAnchorageT,
                                                            int  RodsXQty,
                                                            int  RodsYQty)
        {
            float ftCoverWithRods;
            float ftCornerRadius;
            float ftHeightWithoutCover;
            float ftConcreteXStressTransmissionLength;
            float ftBendLength;
            float ftHooklessStraightLegLength;
            float ftMinHBarLength;
            float ftHBarLength;
            CAnchorage anchorage;

            ftCoverWithRods = ftCNom + XDiam + YDiam;
            // Corner radius factor is taken from CAnchorage_Outward for every anchorage kind.
            ftCornerRadius = ftDowelDiam * CAnchorage_Outward._sc_ftCornerRadiusFactor;
            ftHeightWithoutCover = ftFoundationHeight - ftCoverWithRods;
            ftConcreteXStressTransmissionLength = ftHeightWithoutCover - ftCornerRadius;

            if (eAnchorageT == EC7.ViewModels.KindOfAnchorage.WithPlate)
            {
                anchorage = new CAnchorage_WithPlate(this.ModelThinPenIx, 0f, ftAnchorageLengthInColumn,
                                                        ftConcreteXStressTransmissionLength, ftCornerRadius,
                                                            ftDowelDiam, ftCNom, ftCoverWithRods, RodsXQty, RodsYQty);
            }
            else
            {
                // Quarter-circle arc at the bar centreline radius (r − d/2) × π/2; with a radius
                // of 80 and a dowel of 20 that is 70 × π/2 ≈ 109.96.
                ftBendLength = (float)((ftCornerRadius - ftDowelDiam / 2.0f) * Math.PI * 0.5);
                // Horizontal leg is whatever anchorage length remains after the vertical run and
                // the bend; it can come out negative when the vertical run alone is long enough.
                ftHooklessStraightLegLength = ftAnchorageLengthInFoundation - (ftConcreteXStressTransmissionLength + ftBendLength);
                ftMinHBarLength = ftDowelDiam * CAnchorage_Outward._sc_ftMinHBarLengthFactor;
                // Takes the larger of the computed leg and the minimum length, so the leg is never
                // shorter than the minimum-length factor times the dowel diameter.
                ftHBarLength = (ftMinHBarLength > ftHooklessStraightLegLength) ? ftMinHBarLength : ftHooklessStraightLegLength;

                if (eAnchorageT == EC7.ViewModels.KindOfAnchorage.InWards)
                    anchorage = new CAnchorage_Inward(ModelThinPenIx, ftHBarLength, ftAnchorageLengthInColumn,
                                                        ftConcreteXStressTransmissionLength, ftCornerRadius,
                                                            ftDowelDiam, ftCNom, ftCoverWithRods, RodsXQty, RodsYQty);
                else if (eAnchorageT == EC7.ViewModels.KindOfAnchorage.Outside)
                    anchorage = new CAnchorage_Outward(ModelThinPenIx, ftHBarLength, ftAnchorageLengthInColumn,
                                                        ftConcreteXStressTransmissionLength, ftCornerRadius,
                                                            ftDowelDiam, ftCNom, ftCoverWithRods, RodsXQty, RodsYQty);
                else
                    throw new NotImplementedException();
            }

            return anchorage;
        }

        /// <summary>
        /// Same computation as the overload above, but passes one rod count instead of separate X
        /// and Y counts to the anchorage constructors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual CAnchorage GetAnchorageDefinition(float ftFoundationHeight,
                                                            float ftCNom,
                                                            float XDiam,
                                                            float YDiam,
                                                            float ftDowelDiam,
                                                            float ftAnchorageLengthInColumn,
                                                            float ftAnchorageLengthInFoundation,
                                                            EC7.ViewModels.KindOfAnchorage eAnchorageT,
                                                            int RodsQty)
        {
            float ftCoverWithRods;
            float ftCornerRadius;
            float ftHeightWithoutCover;
            float ftConcreteXStressTransmissionLength;
            float ftBendLength;
            float ftHooklessStraightLegLength;
            float ftMinHBarLength;
            float ftHBarLength;
            CAnchorage anchorage;

            ftCoverWithRods = ftCNom + XDiam + YDiam;
            ftCornerRadius = ftDowelDiam * CAnchorage_Outward._sc_ftCornerRadiusFactor;
            ftHeightWithoutCover = ftFoundationHeight - ftCoverWithRods;
            ftConcreteXStressTransmissionLength = ftHeightWithoutCover - ftCornerRadius;

            if (eAnchorageT == EC7.ViewModels.KindOfAnchorage.WithPlate)
            {
                anchorage = new CAnchorage_WithPlate(this.ModelThinPenIx, 0f, ftAnchorageLengthInColumn,
                                                        ftConcreteXStressTransmissionLength, ftCornerRadius,
                                                            ftDowelDiam, ftCNom, ftCoverWithRods, RodsQty);
            }
            else
            {
                ftBendLength = (float)((ftCornerRadius - ftDowelDiam / 2.0f) * Math.PI * 0.5);
                ftHooklessStraightLegLength = ftAnchorageLengthInFoundation - (ftConcreteXStressTransmissionLength + ftBendLength);
                ftMinHBarLength = ftDowelDiam * CAnchorage_Outward._sc_ftMinHBarLengthFactor;
                ftHBarLength = (ftMinHBarLength > ftHooklessStraightLegLength) ? ftMinHBarLength : ftHooklessStraightLegLength;

                if (eAnchorageT == EC7.ViewModels.KindOfAnchorage.InWards)
                    anchorage = new CAnchorage_Inward(this.ModelThinPenIx, ftHBarLength, ftAnchorageLengthInColumn,
                                                        ftConcreteXStressTransmissionLength, ftCornerRadius,
                                                            ftDowelDiam, ftCNom, ftCoverWithRods, RodsQty);
                else if (eAnchorageT == EC7.ViewModels.KindOfAnchorage.Outside)
                    anchorage = new CAnchorage_Outward(this.ModelThinPenIx, ftHBarLength, ftAnchorageLengthInColumn,
                                                       ftConcreteXStressTransmissionLength, ftCornerRadius,
                                                            ftDowelDiam, ftCNom, ftCoverWithRods, RodsQty);
                else
                    throw new NotImplementedException();
            }

            return anchorage;
        }


        /// <summary>
        /// Spreads Qty stirrups evenly over the foundation-plus-column height, leaving the given
        /// distances free at the top and bottom. The chosen kind selects the stirrup class, and an
        /// unknown kind throws NotImplementedException. For example, 600 + 500 = 1100 total, less
        /// 50 at each end, gives a 1000 zone; with Qty 5 the spacing is 1000 / 4 = 250.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual CStirrup GetStirrupDefinition(float ftFoundationHeight,
                                                        float ftStirrupRodsDiameter,
                                                        float ftCNom,
                                                        int PenIx,
                                                        EC7.ViewModels.KindOfStirrups eT,
                                                        CStirrup.ET eColumnT,
                                                        int Qty,
                                                        float ftDistanceFromTop,
                                                        float ftDistanceFromBottom)
        {
            float ftTotalHeight;
            float ftStirrupsZoneLength;
            float ftStirrupsSpacing;
            CStirrup stirrups;

            ftTotalHeight = (float)ftFoundationHeight + c_ftColumnHeight;
            ftStirrupsZoneLength = ftTotalHeight - (ftDistanceFromTop + ftDistanceFromBottom);

            // A single stirrup has no spacing; this also avoids dividing by zero when Qty is 1.
            ftStirrupsSpacing = (Qty == 1) ? 0.0f : ftStirrupsZoneLength / (Qty - 1);
            if (eT == EC7.ViewModels.KindOfStirrups.Classic)
                stirrups = new CStirrup_Classic(ftStirrupRodsDiameter, ftCNom,
                                                this.ModelThinPenIx, eColumnT,
                                                Qty, ftDistanceFromTop, ftDistanceFromBottom, ftStirrupsSpacing);
            else if (eT == EC7.ViewModels.KindOfStirrups.Double)
                stirrups = new CStirrup_Double(ftStirrupRodsDiameter, ftCNom,
                                                this.ModelThinPenIx, eColumnT,
                                                Qty, ftDistanceFromTop, ftDistanceFromBottom, ftStirrupsSpacing);
            else if (eT == EC7.ViewModels.KindOfStirrups.WithLongAnchorage)
                stirrups = new CStirrup_LongAnchor(ftStirrupRodsDiameter, ftCNom,
                                                    this.ModelThinPenIx, eColumnT,
                                                    Qty, ftDistanceFromTop, ftDistanceFromBottom, ftStirrupsSpacing);
            else
                throw new NotImplementedException();

            return stirrups;
        }


        /// <summary>
        /// Empty virtual body, so a converter that does not override it adds nothing for the first
        /// column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetColumn1()
        {
        }
        /// <summary>
        /// Empty virtual body, as for SetColumn1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetColumn2()
        {
        }


        /// <summary>
        /// Converts the view width into model units (cxView / ftScale) and returns the left offset
        /// that centres an element of width cxEls. For example, cxView 143 with ftScale 0.05 gives
        /// 2860, and an element 1200 wide starts at (2860 − 1200) / 2 = 830. If either element
        /// dimension exceeds c_ftMaxFoundationSize, the offset is a third of the converted width
        /// instead (2860 / 3 ≈ 953.3).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected float GetX0(float cxView, float ftScale, float cxEls, float cyEls)
        {
            if (cxEls > c_ftMaxFoundationSize || cyEls > c_ftMaxFoundationSize)
            {
                return cxView / 3.0f * (1.0f / ftScale);
            }

            return (cxView * (1.0f / ftScale) - cxEls) / 2.0f;
        }
        /// <summary>
        /// Vertical counterpart of GetX0: centres an element of height cyEls in the converted view
        /// height, or uses a third of it when either dimension is over the limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected float GetY0(float cyView, float ftScale, float cxEls, float cyEls)
        {
            if (cxEls > c_ftMaxFoundationSize || cyEls > c_ftMaxFoundationSize)
            {
                return cyView / 3.0f * (1.0f / ftScale);
            }

            return (cyView * (1.0f / ftScale) - cyEls) / 2.0f;
        }


        /// <summary>
        /// Level obtained by moving back from y0 + cyF by the combined X and Y layer thickness of
        /// the bottom reinforcement; y0 100, cyF 600 and thicknesses 16 and 16 give 668. Needs
        /// BottomReinforcement to be set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual float GetBottomLevelForAnchors(float y0, float cyF)
        {
            return y0 + cyF - (BottomReinforcement.GetXThickness() + BottomReinforcement.GetYThickness());
        }
    }
}
