using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using BraveRex.TechnicalDrawing.Tools;
using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Math;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing
{
	public class CProject
	{
		/// <summary>
		/// Default fonts and brushes live for the whole process and are shared by every view that
		/// is created.
		/// </summary>
		static CProject() // Initializing default static objects
		{
			_s_DefPage = null;

			_s_DefPaperOrientation = CPaper.EOrientation.EO_Portrait;

			_s_DefFont_forViewNames = new CFont(new Font("Tahoma", 14, FontStyle.Underline));
			_s_DefFont_forViewScales = new CFont(new Font("Arial", 9));
			_s_DefBrush_forViewNames = new CBrush(new SolidBrush(Color.Black));
			_s_DefBrush_forViewScales = new CBrush(new SolidBrush(Color.Black));
			_s_DefPen_forSectionSymbolShapes = new CPen("Z-default", Color.Black, 1);
			_s_DefBrush_forSectionSymbolNames = new CBrush(new SolidBrush(Color.Black));
		}
		protected static CTool CreateTool(int Ix) // Tool creation
		{
			// Entries that break fall through to return null, so callers get no tool for those
			// kinds.
			switch ((ETool)Ix)
			{
				case ETool.ET_ElementSelection: return new CTool_ElementSelection();
				case ETool.ET_NodeSelection:	return new CTool_NodeSelection();

				case ETool.ET_DrawPoint:		return new CTool_DrawPoint(_s_DefPen_forPhObjects, _s_DefBrush_forPhObjects);
				case ETool.ET_DrawLine:			return new CTool_DrawLine(_s_DefPen_forPhObjects);
				case ETool.ET_DrawPolyline:		return new CTool_DrawPolyline(_s_DefPen_forPhObjects, _s_DefBrush_forPhObjects);
				case ETool.ET_DrawCircle:		break;
				case ETool.ET_DrawRectangle:	return new CTool_DrawRectangle(_s_DefPen_forPhObjects, _s_DefBrush_forPhObjects);
				case ETool.ET_DrawEllipse:		return new CTool_DrawEllipse(_s_DefPen_forPhObjects, _s_DefBrush_forPhObjects);
				case ETool.ET_DrawPolygon:		break;

				case ETool.ET_DimmensionLine:	break;
				case ETool.ET_AngleDimmension:	break;

				case ETool.ET_Text:				return new CTool_Text(_s_DefFont_forViewScales, _s_DefBrush_forViewNames);
				case ETool.ET_ShadedText:		break;

				case ETool.ET_Table:			break;

				case ETool.ET_DrawView:			return new CTool_DrawView(_s_DefPen_forViews);
			}
			return null;
		}

		#region ● DEFINITIONS

		public class CProperty
		{
			#region ───┬─S TART─────────────────────────────────────────────────────
			///	<summary>
			///	<para>The serializable constructor.</para>
			///	</summary>
			public CProperty()
			{
			}
			#endregion

			public string sName;
			public object oValue;

			public string PropertyForSerialization_sName
			{
				get				{					return sName;				}
				set				{					sName = value;				}
			}
			public object PropertyForSerialization_oValue
			{
				get				{					return oValue;				}
				set				{					oValue = value;				}
			}
		}

		public class CPage : IPhysicalScalable, ICoordsReferable
		// Advanced unit ( page, screen, view - not screen view and not library view)
		{
			/// <summary>
			/// The constant space between the borders of a page and the valid space for objects.
			/// </summary>
			public static float _s_ftOptMargin;

			/// <summary>
			/// The constant distance between the page edges and their shadow edges.
			/// </summary>
			public static float _s_ftShadeSize;

			#region ───┬─S TART─────────────────────────────────────────────────────
			///	<summary>
			///	<para>The serializable constructor.</para>
			///	</summary>
			public CPage()
			{
			}
			#endregion
			#region ───┬─S TART─────────────────────────────────────────────────────
			///	<summary>
			///	<para>The static constructor.</para>
			///	</summary>
			static CPage()
			{
				_s_ftOptMargin = 20;
				_s_ftShadeSize = 10;
			}
			#endregion

			public CPage(CProject OwningProject, CPaper Paper, int cxClientArea, int cyClientArea, CPaper.EOrientation eO)
			{
				this.eO = eO;
				PhysicalPaper = Paper;
				ftScale = 1;
				cxUsedCA = cxClientArea;
				cyUsedCA = cyClientArea;
				this.OwningProject = OwningProject;
				SetPageSize();
			}

			[XmlIgnore]
			public CPaper PhysicalPaper;
			[XmlIgnore]
			public CPaper.EOrientation eO;

			[XmlIgnore]
			public float cxUsedCA; // Used client area size in initial screen coordinates
			[XmlIgnore]
			public float cyUsedCA; // Used client area size in initial screen coordinates
			[XmlIgnore]
			public float ftScale;

			[XmlIgnore]
			public float cxLogOpt; // Optimal logical width of the page in scaled logical coordinates
			[XmlIgnore]
			public float cyLogOpt; // Optimal logical height of the page in scaled logical coordinates
			[XmlIgnore]
			public float xLogRef;
			[XmlIgnore]
			public float yLogRef;

			[XmlIgnore]
			public CProject OwningProject; // Required for complete reference chain construction

			#region ────── S ERIALIZATION ──────────────────────────────────────────

			[Browsable(false), XmlElement("PhysicalPaper")]
			public CPaper PropertyForSerialization_PhysicalPaper
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return PhysicalPaper;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					PhysicalPaper = value;				}
			}
			[Browsable(false), XmlElement("PaperOrientation")]
			public CPaper.EOrientation PropertyForSerialization_PaperOrientation
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return eO;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					eO = value;				}
			}
			[Browsable(false), XmlElement("cxUsedCA")]
			public float PropertyForSerialization_cxUsedCA
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return cxUsedCA;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					cxUsedCA = value;				}
			}
			[Browsable(false), XmlElement("cyUesdCA")]
			public float PropertyForSerialization_cyUsedCA
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return cyUsedCA;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					cyUsedCA = value;				}
			}
			[Browsable(false), XmlElement("ftScale")]
			public float PropertyForSerialization_ftScale
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return ftScale;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					ftScale = value;				}
			}
			[Browsable(false), XmlElement("cxLogOpt")]
			public float PropertyForSerialization_cxLogOpt
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return cxLogOpt;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					cxLogOpt = value;				}
			}
			[Browsable(false), XmlElement("cyLogOpt")]
			public float PropertyForSerialization_cyLogOpt
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return cyLogOpt;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					cyLogOpt = value;				}
			}
			[Browsable(false), XmlElement("xLogRef")]
			public float PropertyForSerialization_xLogRef
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return xLogRef;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					xLogRef = value;				}
			}
			[Browsable(false), XmlElement("yLogRf")]
			public float PropertyForSerialization_yLogRf
			{
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				get				{					return yLogRef;				}
				[global::System.Diagnostics.DebuggerNonUserCode()]
				[global::System.Runtime.CompilerServices.CompilerGenerated()]
				set				{					yLogRef = value;				}
			}
			#endregion

			///	<summary>
			///			Returns the normalized ratio of the current print scale: 'Printed size' / 'Original size'.
			/// </summary>
			public float GetPrintScale()
			{
				// The result is in screen units per paper unit. Because the landscape case divides
				// by cx and the other case by cy, the answer depends on which paper side is stored
				// in cx.
				return cxLogOpt / (eO == CPaper.EOrientation.EO_Landscape ? PhysicalPaper.cx : PhysicalPaper.cy);
			}

			/// <summary>
			///		Determines whether the page is portrait or not.
			/// </summary>
			public bool IsPortrait()
			{
				// A square page counts as both portrait and landscape.
				return cxLogOpt <= cyLogOpt;
			}
			/// <summary>
			///		Determines whether the page is landscape or not.
			/// </summary>
			public bool IsLandscape()
			{
				return cxLogOpt >= cyLogOpt;
			}

			/// <summary>
			///		Does the high-level drawing of the page and its shadows.
			/// </summary>
			/// <param name="g">The Graphics instance for current client area.</param>
			#region ── MODEL FUNCTIONS (System.Drawing.Graphics) ───────────────────────────
			public void Draw(Graphics g)
			{
				// The reference point is stored unscaled and multiplied by ftScale on every draw.
				// ModifyZoom relies on this when it divides by the new scale.
				float xLog = xLogRef * ftScale; // Scaled page reference coordinates
				float yLog = yLogRef * ftScale; // Scaled page reference coordinates

				float cxLog = cxLogOpt * ftScale; // Scaled page sizes according to the reference point
				float cyLog = cyLogOpt * ftScale; // Scaled page sizes according to the reference point

				float ftShadeSize = _s_ftShadeSize * ftScale; // Scaled shade size

				#region ──── V ISUALIZATION ─────────────────────────────────────────────────
				{
					Brush b = new SolidBrush(Color.White);
					g.FillRectangle(b, xLog, yLog, cxLog, cyLog);
				}
				{
					Pen p = new Pen(Color.Black, 1);
					g.DrawRectangle(p, xLog, yLog, cxLog, cyLog);
				}
				#endregion

				Brush bs = new SolidBrush(Color.Black);
				// The right shadow is offset down by the shade size and runs past the bottom edge
				// by the same amount, which gives the drop-shadow look.
				g.FillRectangle(bs, xLog + cxLog, yLog + ftShadeSize, ftShadeSize, cyLog);
				// The bottom shadow starts one shade size in from the left edge. Its width is cut
				// by that amount so that it meets the right shadow and does not overlap it.
				g.FillRectangle(bs, xLog + ftShadeSize, yLog + cyLog, cxLog - ftShadeSize, ftShadeSize);
			}
			#endregion

			public PointF GetTopLeftCorner(CMath.EUnit_Length eUL) // Returns the actual board paper coordinates ( not considering view offsets )
			{
				return new PointF(xLogRef * ftScale, yLogRef * ftScale);
			}
			public PointF GetBottomRightCorner(CMath.EUnit_Length eUL) // Returns the actual board paper coordinates ( not considering view offsets )
			{
				return new PointF((xLogRef + cxLogOpt) * ftScale, (yLogRef + cyLogOpt) * ftScale);
			}

			public void SetPaper(CPaper Paper)
			{
				PhysicalPaper = Paper;
				// SetPageSize gives unscaled sizes, which Draw multiplies by ftScale.
				SetPageSize();
			}
			public void SetPageOrientation(CPaper.EOrientation eO) // Drawing surface orientation
			{
				this.eO = eO;
				SetPageSize(); // Recalculates the logical-world optimal dimmension of the client area
			}
			protected void SetPageSize()
			{
				float cxSheet, cySheet; // Oriented sizes of the dedicated sheet

				if (eO == CPaper.EOrientation.EO_Landscape) // If sheet is landscape..
				{
					// The larger paper side always becomes the width here, whatever order CPaper
					// stores its sides in.
					cxSheet = PhysicalPaper.cx >= PhysicalPaper.cy ? PhysicalPaper.cx : PhysicalPaper.cy;
					cySheet = PhysicalPaper.cx <= PhysicalPaper.cy ? PhysicalPaper.cx : PhysicalPaper.cy;
				}
				else
				{
					cxSheet = PhysicalPaper.cx <= PhysicalPaper.cy ? PhysicalPaper.cx : PhysicalPaper.cy;
					cySheet = PhysicalPaper.cx >= PhysicalPaper.cy ? PhysicalPaper.cx : PhysicalPaper.cy;
				}
				// A zero or negative value from either client-area size makes the page sizes below
				// zero, negative or not finite.
				float ftSheetRatio = cxSheet / cySheet;

				// Compares aspect ratios. A client area of 800x600 (1.333) against a portrait
				// sheet of 210x297 (0.707) is not narrower, so the height is the limit.
				if (cxUsedCA / cyUsedCA < ftSheetRatio) // The client area is narrower than the sheet - the width limits the page
				{
					xLogRef = _s_ftOptMargin;
					// Width left after two margins and one shadow strip. With 800 and margins of
					// 20 and a shade of 10, this gives 800 - 50 = 750.
					cxLogOpt = cxUsedCA - (_s_ftOptMargin * 2 + _s_ftShadeSize);
					cyLogOpt = cxLogOpt / ftSheetRatio;
					// Centers the page vertically in the leftover space. Adding the shade size
					// makes room for the shadow strip below the page.
					yLogRef = (cyUsedCA - cyLogOpt + _s_ftShadeSize) / 2;
				}
				else // The height limits the page
				{
					yLogRef = _s_ftOptMargin;
					// Height left after two margins and one shadow strip. With 600 it gives 550.
					// The width then follows from the sheet ratio: 550 * 0.707 ≈ 389.
					cyLogOpt = cyUsedCA - (_s_ftOptMargin * 2 + _s_ftShadeSize);
					cxLogOpt = cyLogOpt * ftSheetRatio;
					// Centers the page horizontally. With 800 and 389 this gives (800 - 389 + 10)
					// / 2 ≈ 210.5.
					xLogRef = (cxUsedCA - cxLogOpt + _s_ftShadeSize) / 2;
				}
			}

			#region ── PURE COORDINATE CONVERSION FUNCTIONS ────────────────────────────────
			public PointF ConvertScreenToRelative(float x, float y)
			{
				return new PointF(x - xLogRef, y - yLogRef);
			}
			#endregion
			#region ── PROPERTY ACCESSOR FUNCTIONS ─────────────────────────────────────────
			public PointF GetAbsolutePhysicalCoordinates() // The absolute model-space coodinates of itself in original coordinates
			{
				return new PointF(0, 0);
			}
			public PointF GetAbsoluteScreenCoordinates() // The absolute model-space coodinates of itself in original coordinates
			{
				return new PointF(xLogRef * ftScale, yLogRef * ftScale); // Relative offset (custom) from the topleft client area corner in view space
			}

			public float GetActualScreenScale() // Returns the scale in screen-draw time
			{
				return ftScale; // Only view space-specific scalig factor
			}
			public float GetActualPhysicalScale() // Returns the scale in phyical objects mapping time
			{
				return 1; // The page starts the hierarchy
			}
			public float GetRealConversionFactor() // Returns the overall 1/1 factor - total rendered size by phisical size
			{
				// Same value as GetPrintScale. Views multiply their paper coordinates by this
				// factor, times the page screen scale, to reach screen pixels.
				return cxLogOpt / (eO == CPaper.EOrientation.EO_Landscape ? PhysicalPaper.cx : PhysicalPaper.cy);
			}
			public RectangleF GetTotalBoundingBox()
			{
				// The total box uses the oriented paper sizes, with the origin at zero.
				bool fVerticalPaper = PhysicalPaper.cx < PhysicalPaper.cy;
				return eO == CPaper.EOrientation.EO_Landscape ?
					new RectangleF(0, 0, fVerticalPaper ? PhysicalPaper.cy : PhysicalPaper.cx, fVerticalPaper ? PhysicalPaper.cx : PhysicalPaper.cy) :
					new RectangleF(0, 0, !fVerticalPaper ? PhysicalPaper.cy : PhysicalPaper.cx, !fVerticalPaper ? PhysicalPaper.cx : PhysicalPaper.cy);
			}
			public RectangleF GetUsableBoundingBox()
			{
				bool fVerticalPaper = PhysicalPaper.cx < PhysicalPaper.cy;
				return eO == CPaper.EOrientation.EO_Landscape ?
					new RectangleF(PhysicalPaper.ftMargin_Left, PhysicalPaper.ftMargin_Top, (fVerticalPaper ? PhysicalPaper.cy : PhysicalPaper.cx) - (PhysicalPaper.ftMargin_Left + PhysicalPaper.ftMargin_Right), (fVerticalPaper ? PhysicalPaper.cx : PhysicalPaper.cy) - (PhysicalPaper.ftMargin_Top + PhysicalPaper.ftMargin_Bottom)) :
					new RectangleF(PhysicalPaper.ftMargin_Top, PhysicalPaper.ftMargin_Right, (!fVerticalPaper ? PhysicalPaper.cy : PhysicalPaper.cx) - (PhysicalPaper.ftMargin_Top + PhysicalPaper.ftMargin_Bottom), (!fVerticalPaper ? PhysicalPaper.cx : PhysicalPaper.cy) - (PhysicalPaper.ftMargin_Left + PhysicalPaper.ftMargin_Right));
			}

			public RectangleF GetUsedBoundingBox(EObjectT eOT, EObjectsRangeT eORT)
			{
				// No views gives an empty rectangle. Otherwise the result is the union of the view
				// frames in paper coordinates.
				if (OwningProject.coViews.Count == 0) return new RectangleF();
				if (OwningProject.coViews.Count == 1) return OwningProject.coViews[0].GetUsedBoundingBox(EObjectT.EOT_View, EObjectsRangeT.EORT_Unknown);
				RectangleF r = OwningProject.coViews[0].GetUsedBoundingBox(EObjectT.EOT_View, EObjectsRangeT.EORT_Unknown);
				float xLeft = r.Left;
				float yTop = r.Top;
				float xRight = r.Right;
				float yBottom = r.Bottom;
				for (int Ix = 1; Ix < OwningProject.coViews.Count; Ix++)
				{
					r = OwningProject.coViews[Ix].GetUsedBoundingBox(EObjectT.EOT_View, EObjectsRangeT.EORT_Unknown);
					if (r.Left < xLeft) xLeft = r.Left;
					if (r.Top < yTop) yTop = r.Top;
					if (r.Right > xRight) xRight = r.Right;
					if (r.Bottom > yBottom) yBottom = r.Bottom;
				}
				return new RectangleF(xLeft, yTop, xRight - xLeft, yBottom - yTop);
			}
			#endregion
		}

		public class CView : IPhysicalScalable, ICoordsReferable
		// Advanced unit
		{
			/// <summary>
			///		<para>A value that is being drawn, in case of Print().</para>
			/// </summary>
			public static bool _s_fPrint;

			public CElement_Text ElName;
			public CElement_Text ElScale;
			[XmlIgnore]
			public CToolableSelection SelectedPart;
			[XmlIgnore]
			public List<CElement> coElements;
			public float ftScale;
			[XmlIgnore]
			public List<int> coSelectedElementIxs;
			[XmlIgnore]
			public CElement t_Element;
			public bool fDuringEdit;
			[XmlIgnore]
			public ICoordsReferable oPnt;
			public float x0;
			public float y0;
			public float cx;
			public float cy;
			public CPen p;

			public CElement_Text PropertyForSerialization_ElName
			{
				get				{					return ElName;				}
				set				{					ElName = value;				}
			}
			public CElement_Text PropertyForSerialization_ElScale
			{
				get				{					return ElScale;				}
				set				{					ElScale = value;				}
			}
			public List<CElement> PropertyForSerialization_coElements
			{
				get				{					return coElements;				}
				set				{					coElements = value;				}
			}
			public float PropertyForSerialization_ftScale
			{
				get				{					return ftScale;				}
				set				{					ftScale = value;				}
			}
			public float PropertyForSerialization_x0
			{
				get				{					return x0;				}
				set				{					x0 = value;				}
			}
			public float PropertyForSerialization_y0
			{
				get				{					return y0;				}
				set				{					y0 = value;				}
			}
			public float PropertyForSerialization_cx
			{
				get				{					return cx;				}
				set				{					cx = value;				}
			}
			public float PropertyForSerialization_cy
			{
				get				{					return cy;				}
				set				{					cy = value;				}
			}
			public CPen PropertyForSerialization_p
			{
				get				{					return p;				}
				set				{					p = value;				}
			}

			#region ───┬─S TART─────────────────────────────────────────────────────
			///	<summary>
			///	<para>The static constructor.</para>
			///	</summary>
			static CView()
			{
				_s_fPrint = true;
			}
			#endregion
			#region ───┬─S TART─────────────────────────────────────────────────────
			///	<summary>
			///	<para>The serializable constructor.</para>
			///	</summary>
			public CView()
			{
				coElements = new List<CElement>();
				coSelectedElementIxs = new List<int>();
			}
			#endregion

			/// <summary>
			///		<para>Standard model constructor: the associated property reference and offset coordinates is given, top-left corner only.</para>
			/// </summary>
			#region ── MODEL FUNCTIONS (System.?) ───────────────────────────
			public CView(ICoordsReferable oPnt, float x0, float y0, float cx, float cy, string sName, CPen p)
			{
				this.oPnt = oPnt;
				this.x0 = x0;
				this.y0 = y0;
				this.cx = cx;
				this.cy = cy;
				this.p = p;

				coElements = new List<CElement>();
				coSelectedElementIxs = new List<int>();

				ElName = new CElement_Text(null, this, sName, new PointF(cx / 2f, 3), CProject._s_DefFont_forViewNames, CProject._s_DefBrush_forViewNames);
				ElScale = new CElement_Text(null, this, "[1/1]", new PointF(cx / 2f, 10), CProject._s_DefFont_forViewScales, CProject._s_DefBrush_forViewScales);

				t_Element = null;
				ftScale = 1;
				fDuringEdit = false;
			}
			#endregion

			/// <summary>
			///		<para>Extended model constructor: view data is indirectly initialized through a drawn rectangle view box.</para>
			/// </summary>
			public CView(ICoordsReferable oPnt, CElement_View t_View, CPen p)
			{
				this.oPnt = oPnt;

				// The box is drawn in screen pixels and may have been dragged left or up; the view
				// keeps its top-left corner and sizes in page paper units.
				PointF o = oPnt.GetAbsoluteScreenCoordinates();
				float f = oPnt.GetRealConversionFactor() * oPnt.GetActualScreenScale();
				this.y0 = (System.Math.Min(t_View.coPts[0].Y, t_View.coPts[0].Y + t_View.cy) - o.Y) / f;
				this.x0 = (System.Math.Min(t_View.coPts[0].X, t_View.coPts[0].X + t_View.cx) - o.X) / f;
				this.cx = System.Math.Abs(t_View.cx) / f;
				this.cy = System.Math.Abs(t_View.cy) / f;
				this.p = p;

				coElements = new List<CElement>();
				coSelectedElementIxs = new List<int>();

				ElName = new CElement_Text(null, this, "", new PointF(cx / 2f, 3), CProject._s_DefFont_forViewNames, CProject._s_DefBrush_forViewNames);
				ElScale = new CElement_Text(null, this, "[1/1]", new PointF(cx / 2f, 10), CProject._s_DefFont_forViewScales, CProject._s_DefBrush_forViewScales);

				t_Element = null;
				ftScale = 1;
				fDuringEdit = false;
			}

			public void Draw(Graphics g)
			{
				float ftScreenScale = oPnt.GetActualScreenScale(), ftConversionFactor = oPnt.GetRealConversionFactor();
				PointF PhyRl = oPnt.GetAbsoluteScreenCoordinates();
				// Paper-space offsets within the page are turned into screen pixels by the page
				// screen scale and the conversion factor. The view's own ftScale is not applied to
				// its frame.
				float xAp = PhyRl.X + x0 * ftScreenScale * ftConversionFactor; // Absolute physical coordinates (view space resolutions accounted)
				float yAp = PhyRl.Y + y0 * ftScreenScale * ftConversionFactor; // Absolute physical coordinates (view space resolutions accounted)
				float cxAp = cx * ftScreenScale * ftConversionFactor; // Absolute physical sizes (view space resolutions accounted)
				float cyAp = cy * ftScreenScale * ftConversionFactor; // Absolute physical sizes (view space resolutions accounted)

				g.DrawRectangle(p.Get(fDuringEdit ? CPen.EState.ES_Selected : 0, 0), xAp, yAp, cxAp, cyAp); // Boundary line

				#region ── SCALE TEXT Z-MANIPULATION ───────────────────────────
				// The ratio is turned into a fraction with 1 on one side. A view ftScale of 0.5
				// gives "[1:2" and one of 2 gives "[0.5:1". Only ftScale > 0 gives a usable label.
				float ft = 1 / ftScale;
				float ftLower = ft >= 1 ? 1 : ft;
				float ftUpper = ft >= 1 ? ft : 1;

				ElName.Draw(g, 1); // Always first
				// The label text is rebuilt on every draw, so any text set elsewhere on ElScale is
				// overwritten.
				ElScale.sValue = "[" + ftLower.ToString() + ":" + ftUpper.ToString();
				ElScale.Draw(g, 1); // Always second
				#endregion

				int p_Ix;
				// The element drawing loops increment the index inside the indexer, so the for
				// headers have no third clause.
				for (p_Ix = 0; p_Ix < coElements.Count;) coElements[p_Ix++].Draw(g, ftScale); // Inner view-based elements ('Universal Coordinate System - UCS-based')

				#region ── SECTION SYMBOLS COLLECTOR ───────────────────────────
				// The bounds of all element geometry in the view are computed once, after the
				// elements are drawn. Every section symbol is then framed against them.
				RectangleF rectBounds = GetUsedBoundingBox(EObjectT.EOT_Element, EObjectsRangeT.EORT_Geometry);
				for (p_Ix = 0; p_Ix < coElements.Count;)
				{
					List<CElement_SectionSymbol> coSS = coElements[p_Ix++].GetSectionElements();
					if (coSS != null)
						for (int q_Ix = 0; q_Ix < coSS.Count;)
						{
							CElement_SectionSymbol r = coSS[q_Ix++];
							r.SetNonEnterFrame(rectBounds); // Recalculation of section symbol metrics
							r.Draw(g, ftScale); // Draw symbols section-by-section
						}
				}
				#endregion

				// The element under construction is drawn last, on top of the finished ones.
				if (t_Element != null) t_Element.Draw(g, ftScale);
			}

			public void Print(Graphics g) // Total view space elements render to g
			{
				float ft = 1 / ftScale;
				float ftLower = ft >= 1 ? 1 : ft;
				float ftPrintScale = ft >= 1 ? ft : 1;

				ElName.Print(g, 1);
				ElScale.sValue = "[" + ftLower.ToString() + ":" + ftPrintScale.ToString(); // Visualize diference between printing and UI scales
				ElScale.Print(g, 1);

				int p_Ix;
				for (p_Ix = 0; p_Ix < coElements.Count;) coElements[p_Ix++].Print(g, ftScale);

				RectangleF r = GetUsedBoundingBox(EObjectT.EOT_Element, EObjectsRangeT.EORT_Geometry);
				for (p_Ix = 0; p_Ix < coElements.Count;)
				{
					List<CElement_SectionSymbol> coSS = coElements[p_Ix++].GetSectionElements();
					if (coSS != null)
						for (int q_Ix = 0; q_Ix < coSS.Count;)
						{
							CElement_SectionSymbol e = coSS[q_Ix++];
							e.SetNonEnterFrame(r);
							e.Print(g, ftScale);
						}
				}
			}

			public CElement FindElement(float x, float y, bool fDifferentUCS = false) // - This method doesn't look for section elements!
			{
				PointF CP = GetConvertedReferencePoint(x, y); // Relative element search tool position in absolute object space by drawing resolution metrics
				for (int p_Ix = 0; p_Ix != coElements.Count;)
				{
					// The first element in list order whose bounds are hit is returned. Later
					// elements that overlap it are never found this way.
					if (!(coElements[p_Ix].IsIntersectingBounds(CP.X, CP.Y, GetElementSelectionTolerance()))
						) p_Ix++;
					else return coElements[p_Ix]; // Stay at first coincidence
				} return null;
			}

			/// <summary>
			/// Converts the physical screen coordinates to the absolute view space ones, depending on the current visual scaling metrics.
			/// </summary>
			/// <param name="x">X position in absolute screen coordinate system.</param>
			/// <param name="y">Y position in absolute screen coordinate system"</param>
			/// <returns>PointF of correspondingly converted coordinates.</returns>
			public PointF GetConvertedReferencePoint(float x, float y) // Converted screen mouse coordinates to relative coordinates
			{
				x -= (GetAbsoluteScreenCoordinates().X);
				// Undoes the screen mapping: the view origin offset is removed, then the result is
				// divided by view scale × conversion factor × page screen scale. A zero in any of
				// these gives infinity or NaN.
				x /= ftScale * GetRealConversionFactor() * GetActualScreenScale();
				y -= (GetAbsoluteScreenCoordinates().Y);
				y /= ftScale * GetRealConversionFactor() * GetActualScreenScale();
				return new PointF(x, y);
			}

			/// <summary>
			/// Selects a graphical element and adds the element's index to the selected index collection.
			/// </summary>
			/// <param name="el">Element to be selected</param>
			[XmlInclude(typeof(CElement_Rectangle)), XmlInclude(typeof(CElement_Polyline))]
			public void SelectElement(CElement el)
			{
				for (int Ix = 0; Ix < coElements.Count; Ix++)
					if (coElements[Ix] == el) // Index of eligible element
					{
						// Selection stores list indexes, not references. Any insert or removal in
						// coElements before a stored index makes that entry point at another
						// element.
						for (int Iy = 0; Iy < coSelectedElementIxs.Count; Iy++)
							if (coSelectedElementIxs[Iy] == Ix) return; // The element is already selected - just keep the status and exit
						coSelectedElementIxs.Add(Ix);
						return;
					}
			}
			/// <summary>
			/// Deselect all elements, except the given element (which might be null to deselect all of them).
			/// </summary>
			/// <param name="ExceptElement">The view's sub-element that won't be deselected.</param>
			[XmlInclude(typeof(CElement_Rectangle)), XmlInclude(typeof(CElement_Polyline))]
			public void DeselectElements(CElement ExceptElement = null)
			{
				int Ix, Iy, ex = -1;
				if (ExceptElement != null)
					for (Ix = 0; Ix < coSelectedElementIxs.Count; Ix++)
					{
						// The excepted element keeps its flag and its index. It is added back
						// after the list is cleared.
						if (coElements[Iy = coSelectedElementIxs[Ix]] == ExceptElement) ex = Iy;
						else coElements[Iy].fSelected = false;
					} else for (Ix = 0; Ix < coSelectedElementIxs.Count; Ix++) coElements[coSelectedElementIxs[Ix]].fSelected = false;
				// fSelected is cleared only on elements found through stored indexes.
				// SelectElement adds an index without setting fSelected.
				coSelectedElementIxs.RemoveRange(0, coSelectedElementIxs.Count);
				if (ex >= 0) coSelectedElementIxs.Add(ex);
			}
			/// <summary>
			/// Adds a graphical element to the collection of view's elements.
			/// </summary>
			/// <param name="el">New element to be added to the collection.</param>
			[XmlInclude(typeof(CElement_Rectangle)), XmlInclude(typeof(CElement_Polyline))]
			public void AddElement(CElement el)
			{
				coElements.Add(el);
			}

			/// <summary>
			/// Determines the offset value to be used for element selection routine.
			/// </summary>
			/// <returns>The real offset value in metrical measurement (not per screen resolution).</returns>
			public float GetElementSelectionTolerance()
			{
				// The tolerance shrinks as the view scale grows, so hit testing stays a roughly
				// constant distance on screen.
				return CElement._s_iElementSearchTolerance / ftScale;
			}

			#region ── PROPERTY ACCESSOR FUNCTIONS ─────────────────────────────────────────
			public PointF GetAbsolutePhysicalCoordinates() // The absolute model-space coodinates of itself in original coordinates
			{
				return new PointF(x0, y0);
			}
			public PointF GetAbsoluteScreenCoordinates() // The absolute model-space coodinates of itself in original coordinates
			{
				PointF PhysicalCoords = oPnt.GetAbsoluteScreenCoordinates(); // Page information
				float ftPhysicalScale = oPnt.GetActualScreenScale();

				return new PointF(PhysicalCoords.X + x0 * oPnt.GetRealConversionFactor() * ftPhysicalScale, PhysicalCoords.Y + y0 * oPnt.GetRealConversionFactor() * ftPhysicalScale);
			}

			public float GetActualScreenScale() // Returns the scale in screen-draw time
			{
				return oPnt.GetActualScreenScale();
			}
			public float GetRealConversionFactor() // Returns the overall 1/1 factor - total rendered size by phisical size
			{
				return oPnt.GetRealConversionFactor();
			}
			public RectangleF GetTotalBoundingBox()
			{
				return new RectangleF(0, 0, cx, cy);
			}
			public RectangleF GetUsableBoundingBox()
			{
				return new RectangleF(0, 0, cx, cy);
			}
			public RectangleF GetUsedBoundingBox(EObjectT eOT, EObjectsRangeT eORT)
			{
				// Page-level requests are passed up to the parent. View-level requests return the
				// frame in paper coordinates. Element requests are answered only for geometry;
				// other ranges give an empty rectangle.
				if (eOT == EObjectT.EOT_Page) return oPnt.GetUsedBoundingBox(eOT, eORT);
				if (eOT == EObjectT.EOT_View) return new RectangleF(x0, y0, cx, cy);
				if (eORT != EObjectsRangeT.EORT_Geometry) return new RectangleF();
				if (coElements.Count == 0) return new RectangleF();
				// With a single element its box is returned as is. With more, the boxes are merged
				// into their union.
				if (coElements.Count == 1) return coElements[0].GetUsedBoundingBox(EObjectT.EOT_Element, EObjectsRangeT.EORT_Geometry);
				RectangleF r = coElements[0].GetUsedBoundingBox(EObjectT.EOT_Element, EObjectsRangeT.EORT_Geometry);
				float xLeft = r.Left;
				float yTop = r.Top;
				float xRight = r.Right;
				float yBottom = r.Bottom;
				for (int Ix = 1; Ix < coElements.Count; Ix++)
				{
					r = coElements[Ix].GetUsedBoundingBox(EObjectT.EOT_Element, EObjectsRangeT.EORT_Geometry);
					if (r.Left < xLeft) xLeft = r.Left;
					if (r.Top < yTop) yTop = r.Top;
					if (r.Right > xRight) xRight = r.Right;
					if (r.Bottom > yBottom) yBottom = r.Bottom;
				}
				return new RectangleF(xLeft, yTop, xRight - xLeft, yBottom - yTop);
			}

			public bool IsInsideBounds(float x, float y)
			{
				PointF PhysicalCoords = GetAbsoluteScreenCoordinates();
				float ftConversionFactor = oPnt.GetRealConversionFactor(), ftScreenScale = oPnt.GetActualScreenScale(); // Parent property information
				return CMath.IsInsideRectangle(PhysicalCoords.X, PhysicalCoords.Y, cx * ftConversionFactor * ftScreenScale, cy * ftConversionFactor * ftScreenScale, x, y);
			}
			public bool IsIntersectingBounds(float x, float y)
			{
				PointF PhysicalCoords = GetAbsoluteScreenCoordinates();
				float ftConversionFactor = oPnt.GetRealConversionFactor(), ftScreenScale = oPnt.GetActualScreenScale(); // Parent property information
				return CMath.IsIntersectingRectangleBounds(PhysicalCoords.X, PhysicalCoords.Y, cx * ftConversionFactor * ftScreenScale, cy * ftConversionFactor * ftScreenScale, x, y, CElement._s_iElementSearchTolerance);
			}

			public float GetActualPhysicalScale() // Returns the scale in phyical mapping time
			{
				return ftScale;
			}
			#endregion

			/// <summary>
			/// Moves all the view's elements by the given offset.
			/// </summary>
			public void MoveUCS(float dx, float dy)
			{
				for (int Ix = 0; Ix < coElements.Count;) coElements[Ix++].MoveBy(dx, dy);
			}

			public bool SelectAt(float x, float y, float ftSearchTolerance)
			{
				float xRight = x0 + cx;
				float yBottom = y0 + cy;

				// Each test covers a band of width 2 × tolerance around an edge line. Corners are
				// tested first, so a point near two edges counts as a corner.
				bool fAtLeft = x >= x0 - ftSearchTolerance && x <= x0 + ftSearchTolerance; // Vertical boundaries
				bool fAtRight = x >= xRight - ftSearchTolerance && x <= xRight + ftSearchTolerance;
				bool fAtTop = y >= y0 - ftSearchTolerance && y <= y0 + ftSearchTolerance; // Horizontal boundaries
				bool fAtBottom = y >= yBottom - ftSearchTolerance && y <= yBottom + ftSearchTolerance;
				// Strict inequalities keep edge hits out of the corner bands.
				bool fInsideX = x > x0 + ftSearchTolerance && x < xRight - ftSearchTolerance; // Between the corners
				bool fInsideY = y > y0 + ftSearchTolerance && y < yBottom - ftSearchTolerance;

				// Corners are numbered clockwise from top-left (0 to 3). Edges go top, right,
				// bottom, left (0 to 3).
				if (fAtLeft && fAtTop) // Corners
					SelectedPart = new CToolableSelection(CToolableSelection.ET.ET_Point, 0);
				else if (fAtRight && fAtTop)
					SelectedPart = new CToolableSelection(CToolableSelection.ET.ET_Point, 1);
				else if (fAtRight && fAtBottom)
					SelectedPart = new CToolableSelection(CToolableSelection.ET.ET_Point, 2);
				else if (fAtLeft && fAtBottom)
					SelectedPart = new CToolableSelection(CToolableSelection.ET.ET_Point, 3);
				else if (fInsideX && fAtTop) // Edges
					SelectedPart = new CToolableSelection(CToolableSelection.ET.ET_Edge, 0);
				else if (fAtRight && fInsideY)
					SelectedPart = new CToolableSelection(CToolableSelection.ET.ET_Edge, 1);
				else if (fInsideX && fAtBottom)
					SelectedPart = new CToolableSelection(CToolableSelection.ET.ET_Edge, 2);
				else if (fAtLeft && fInsideY)
					SelectedPart = new CToolableSelection(CToolableSelection.ET.ET_Edge, 3);
				else
				{
					SelectedPart = null;
					return false;
				}
				return true;
			}
			/// <summary>
			/// Rebuilds the links to parents after XML load, since oPnt is not serialized. oPnt
			/// must be set first, because the child calls reach back through this view.
			/// </summary>
			public void ActualizeSubReferences(ICoordsReferable oPnt)
			{
				this.oPnt = oPnt;
				ElScale.ActualizeSubReferences(this);
				int Ix;
				for (Ix = 0; Ix < coElements.Count;) coElements[Ix++].ActualizeSubReferences(this);
				ElName.ActualizeSubReferences(this);
			}
		}
		#endregion

		#region ● MEMBER VARIABLES

		#region ─── S ERIALIZABLES ───

		[XmlElement("Views")]
		public List<CView> PropertyForSerialization_coViews { get { return coViews; } set { coViews = value; } }
		[XmlElement("Page")]
		public CPage PropertyForSerialization_Page { get { return Page; } set { Page = value; } }
		[XmlElement("Name")]
		public string PropertyForSerialization_sName { get { return sName; } set { sName = value; } }

		// ---- Defaults ----
		[Browsable(false), XmlElement("Pens")]
		public List<CPen> PropertyForSerialization_coPens { get { return coPens; } set { coPens = value; } }
		[Browsable(false), XmlElement("Brushes")]
		public List<CBrush> PropertyForSerialization_coBrushes { get { return coBrushes; } set { coBrushes = value; } }

		[XmlElement("AllowElementManipulation")]
		public bool PropertyForSerialization_fAllowElementManipulation { get { return fAllowElementsManipulation; } set { fAllowElementsManipulation = value; } }
		#endregion

		[XmlIgnore]
		public int ActViewIx;
		[XmlIgnore]
		public CPage Page;
		[XmlIgnore]
		public int FullSizeViewIx;

		// Project serializable properties on top of adjacent object collections
		[XmlIgnore]
		public string sName;
		[XmlIgnore]
		public List<CView> coViews; // Your logical views on the project (function-specific way of element organization)

		[XmlIgnore]
		public List<CTool> coActTools; // Construction chain - the smallest item (when empty - use current tool)
		[XmlIgnore]
		public CElement_View t_View;
		[XmlIgnore]
		public List<CPen> coPens;
		[XmlIgnore]
		public List<CBrush> coBrushes;
		[XmlIgnore]
		public int ActPenIx;

		public static CPage _s_DefPage; // To load in future

		public static CPaper.EOrientation _s_DefPaperOrientation; // To load in future
		public bool fAllowElementsManipulation;

		public static ITracker _s_oTracker;

		public static CPen _s_DefPen_forViews;
		public static CPen _s_DefPen_forPhObjects;
		public static CPen _s_DefPen_forEdgedBreaks;
		public static CPen _s_DefPen_forIntBreaks;
		public static CPen _s_DefPen_forSectionSymbolShapes;

		public static CBrush _s_DefBrush_forPhObjects;

		public static CBrush _s_DefBrush_forViewNames;
		public static CBrush _s_DefBrush_forViewScales;
		public static CBrush _s_DefBrush_forSectionNames;
		public static CBrush _s_DefBrush_forSectionSymbolNames;

		public static CFont _s_DefFont_forViewNames;
		public static CFont _s_DefFont_forViewScales;

		#endregion

		#region ● MEMBER FUNCTIONS

		#region ───┬─S TART─────────────────────────────────────────────────────
		///	<summary>
		///	<para>The serializable constructor.</para>
		///	</summary>
		public CProject()
		{
			coActTools = new List<CTool>();
		}
		#endregion

		public CProject(string sName, int cxCtrl, int cyCtrl, CPaper Paper, bool fEmpty) // Empty constructor
			{
				if (true)
				{
					// This constructor clears the view pen, so the next default-project
					// constructor takes it from its own pen list.
					_s_DefPen_forViews = null;
				}
				coViews = new List<CView>(); coActTools = new List<CTool>();

				t_View = null;
				ActViewIx = 0;
				FullSizeViewIx = 0;
				this.sName = sName;
				Page = new CPage(this, Paper, cxCtrl, cyCtrl, _s_DefPaperOrientation);
				if (true)
				{
					fAllowElementsManipulation = false;
					coPens = new List<CPen>();
					coBrushes = new List<CBrush>();
				}
			}

		public CProject(string sName, int cxCtrl, int cyCtrl, CPaper Paper) // Default project constructor
		{
			const float ftThinLinesFactor = 0.1f;
			const float ftStrongLinesFactor = 0.2f;
			const float ftNormalLinesFactor = 0.25f;

			Page = new CPage(this, Paper, cxCtrl, cyCtrl, _s_DefPaperOrientation);
			coPens = new List<CPen>(); // Stored project-wide defaults
			coPens.Add(new CPen("Z-Def for загальні обʼєкти", Color.Black, ftNormalLinesFactor));
			coPens.Add(new CPen("Z-Def for кромкові переривання", Color.Black, 0.7f));
			coPens.Add(new CPen("Z-Def 2", Color.Black, ftThinLinesFactor));
			// Dash pattern lengths, relative to the pen width as System.Drawing applies them.
			float[] AutoshadeDash = new float[] { 4f, 1.8f, 0.4f, 1.8f };
			coPens.Add(new CPen("Z-Def 3", Color.Black, ftStrongLinesFactor, AutoshadeDash));
			AutoshadeDash = new float[] { 4f, 1f };
			coPens.Add(new CPen("Z-Def for внутрішні переривання", Color.Black, ftNormalLinesFactor, AutoshadeDash));
			coPens.Add(new CPen("Z-Def for лінії вьюточок", Color.RosyBrown, ftNormalLinesFactor));
			coBrushes = new List<CBrush>();

			// Default static pens are only filled when still null, so the first project built sets
			// them for every later one. Index 5 is the view pen, 0 the object pen, 1 the
			// edged-break pen and 4 the internal-break pen; the order of the Add calls above must
			// match these indexes.
			if (_s_DefPen_forViews == null) _s_DefPen_forViews = coPens[5];
			if (_s_DefPen_forPhObjects == null) _s_DefPen_forPhObjects = coPens[0];
			if (_s_DefPen_forEdgedBreaks == null) _s_DefPen_forEdgedBreaks = coPens[1];
			if (_s_DefPen_forIntBreaks == null) _s_DefPen_forIntBreaks = coPens[4];

			// Every default project starts with one view. GetActView indexes coViews directly,
			// using ActViewIx = 0.
			coViews = new List<CView>(); coViews.Add(new CView(Page, 30, 30, 150, 150,
				"Main view", _s_DefPen_forViews)); // Default empty view for manipulations

			coActTools = new List<CTool>();

			ActViewIx = 0;
			FullSizeViewIx = 0;
			this.sName = sName;
			t_View = null;
			fAllowElementsManipulation = false;
		}
		#endregion

		// ---- Utility ----
		public void Draw(Graphics g)
		{
			int Ix;
			g.Clear(Color.White);
			Page.Draw(g);
			for (Ix = 0; Ix < coViews.Count;)
				coViews[Ix++].Draw(g);
			if (t_View != null)
				t_View.Draw(g, 1);
		}
		public void Print(Graphics g)
		{
			for (int Ix = 0; Ix < coViews.Count;)
				coViews[Ix++].Print(g);
		}
		#region ------ OBJECT AND COLLECTION MANIPULATION ------

		/// <summary>
		///		The end - of - drawing reconstruction: a drawn view box becomes a new view, otherwise the temporary element joins the active view.
		/// </summary>
		public void AcceptTemporary()
		{
			// A finished view box takes priority. The active view's temporary element is only
			// accepted when no view box is pending.
			if (t_View != null)
			{
				coViews.Add(new CView(Page, t_View, _s_DefPen_forViews));
				t_View = null;
			}
			else
			{
				// A null t_Element here would be added to the view as a null entry. Draw later
				// calls methods on every entry.
				coViews[ActViewIx].coElements.Add(coViews[ActViewIx].t_Element);
				coViews[ActViewIx].t_Element = null;
			}
		}

		/// <summary>
		///		Onset reconstruction of the rectangular drawing grip - ommit drawing on e.g left up.
		/// </summary>
		public void AbandonTemporary()
		{
			coViews[ActViewIx].t_Element = null;
			t_View = null;
		}

		public void UpdateObjectNodes(TreeNodeCollection co) // Monolithic node generation from global project data
		{
			// The default child nodes are added only to an empty collection. Code below reads
			// index 2, the views node, which this block always creates.
			if (co.Count == 0)
			{
				co.Add(Resources.Fonts);
				co.Add(Resources.Lines);
				co.Add(Resources.Views);
				co[2].Nodes.Add(Resources.Geometries);
				co[2].Nodes.Add(Resources.DimmLines);
				co[2].Nodes.Add(Resources.Texts);
				co.Add(Resources.Tables);
				co.Add("Pens");
			}
			int z = co[2].Nodes.Count;
		}
		#endregion

		// ---- Collection access ----
		/// <summary>
		/// Returns the used paper size currently assigned to this project.
		/// </summary>
		/// <returns>CPaper of a value referenced by standard conversion table or user-typed one.</returns>
		#region ── PROPERTY ACCESSOR FUNCTIONS ─────────────────────────────────────────
		public CPaper GetUsedPaper()
		{
			return this.Page.PhysicalPaper;
		}
		/// <summary>
		/// ActViewIx must stay within coViews; nothing here checks the range.
		/// </summary>
		public CView GetActView() // Guranteed instance, since Add(), Create() and serialization
		{
			return coViews[ActViewIx];
		}
		public CView FindView(float x, float y)
		{
			CView v;
			for (int Ix = 0; Ix < coViews.Count; Ix++)
			{
				v = coViews[Ix];
				if (v.IsInsideBounds(x, y)) return v;
			}
			return null;
		}
		#endregion

		public CTool GetActTool() // Guranteed instance, since construction and limits
		{
			// The tool stack is never empty when read. The bottom tool defaults to tool 0, which
			// is the element selection tool.
			if (coActTools.Count == 0) coActTools.Add(CreateTool(0));
			return coActTools[coActTools.Count - 1];
		}
		public void SetActTool(int Ix)
		{
			// The top of the stack is replaced, not pushed. CreateTool returns null for tools that
			// are not built, and a null can end up on the stack.
			if (coActTools.Count == 0) coActTools.Add(CreateTool(Ix));
			else coActTools[coActTools.Count - 1] = CreateTool(Ix);
		}
		public void AddActTool(int Ix)
		{
			coActTools.Add(CreateTool(Ix));
		}
		/// <summary>
		/// Readies a project for showing: links rebuilt after loading, the default tool active.
		/// </summary>
		public void Initialize()
		{
			ActualizeSubReferences();
			coActTools.Clear();
		}

		/// <summary>
		/// Prints what is finished: drawings in progress and selection colours are dropped first.
		/// </summary>
		public void PreparePrinting()
		{
			t_View = null;
			for (int Ix = 0; Ix < coViews.Count; Ix++)
			{
				coViews[Ix].t_Element = null;
				coViews[Ix].DeselectElements();
				coViews[Ix].fDuringEdit = false;
			}
		}

		/// <summary>
		/// The drawing scale of the active view.
		/// </summary>
		[XmlIgnore]
		public float Graph_Scale { get { return GetActView().ftScale; } set { GetActView().ftScale = value; } }

		public void CloseTopActTool() // Deletes a tool from a stack
		{
			if (coActTools.Count > 0) coActTools.RemoveAt(coActTools.Count - 1);
		}

		public void SetPaper(CPaper Paper) // User changes the paper format via GUI interface - recalculations are made
		{
			this.Page.SetPaper(Paper);
		}
		public void SetPaperOrientation(CPaper.EOrientation eO)
		{
			this.Page.SetPageOrientation(eO);
		}

		#region ────── VIEW SPACE CONVERSION FUNCTIONS ──────────────────────────
		public void ModifyZoom(MouseEventArgs e) // Metrical transformation convention: before zooming, offsets must be recalculated
		{
			CView v = null;
			for (int Ix = 0; Ix < coViews.Count; Ix++)
				if (coViews[Ix].fDuringEdit) v = coViews[Ix];
			// 0.9433963 is 1 / 1.06, so one step in and one step out cancel, up to float rounding.
			float ftFactor = e.Delta > 0 ? 1.06f : 0.9433963f;
			if (v != null)
			{
				v.ftScale *= ftFactor;
			}
			else
			{
				// The page keeps the point under the cursor fixed. The screen distance from the
				// page origin to the cursor is scaled by the factor, and the origin is solved
				// again so that the cursor maps to the same page point.
				float xLog = Page.xLogRef * Page.ftScale;
				float yLog = Page.yLogRef * Page.ftScale;
				float dxLog = (e.X - xLog) * ftFactor;
				float dyLog = (e.Y - yLog) * ftFactor;
				Page.ftScale *= ftFactor;
				// The stored origin is kept unscaled, so the absolute position is divided by the
				// new ftScale.
				Page.xLogRef = (e.X - dxLog) / Page.ftScale;
				Page.yLogRef = (e.Y - dyLog) / Page.ftScale;
			}
		}
		public PointF ConvertScreenToRelative(float x, float y)
		{
			// The result is relative to the active view's screen origin and is not divided by any
			// scale.
			PointF oPnt = GetActView().GetAbsoluteScreenCoordinates();
			return new PointF(x - oPnt.X, y - oPnt.Y);
		}
		public PointF ConvertLogicalToPhysical(float x, float y) // Scalable unit (logical view space) to non-scalable unit (physical paper space)
		{
			// Screen units are turned back into paper units with both page factors. The factors
			// must not be zero.
			float ftScale = Page.GetActualScreenScale() * Page.GetRealConversionFactor();
			return new PointF(x / (ftScale), y / (ftScale));
		}
		#endregion #!O: PUBLIC_CODE


		#region ------ Client operations ------
		public CView AddView(CView v)
		{
			coViews.Add(v); return v;
		}
		public CPen AddPen(CPen p)
		{
			coPens.Add(p); return p;
		}

		#region #?O: DIRECT_REFERENCE_CONSTRUCTION (SERIALIZATION)
		/// <summary>
		/// Assigns same instance references to owning objects and used callback pseudo-properties to their subobjects (views and elements), after deserialization architecure is finished.
		/// </summary>
		public void ActualizeSubReferences()
		{
			// Every view gets the page as its parent again. OwningProject is set back on the page,
			// because it is XmlIgnore and is null after load.
			for (int Ix = 0; Ix < coViews.Count;)
				coViews[Ix++].ActualizeSubReferences(Page); // Correction of direct references
			Page.OwningProject = this;
		}
		#endregion

		#endregion
	}
}
