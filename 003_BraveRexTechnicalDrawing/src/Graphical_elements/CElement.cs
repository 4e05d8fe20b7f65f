/*
 * Base type for the elements of a technical drawing. It holds the state every element shares:
 * name, pen, brush, selection and tracking flags, and viewport index. Its methods give default
 * behaviour for drawing, hit-testing, moving, resizing and property editing, which derived element
 * types override. Coordinate and scale queries are passed on to the parent object in oPnt. oPnt is
 * set by the full constructor or by ActualizeSubReferences and stays null after the parameterless
 * constructor until one of them supplies it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Tools;
using System.Xml.Serialization;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	/// <summary>
	/// These attributes let XmlSerializer write and read each listed derived type through a
	/// CElement reference.
	/// </summary>
	[XmlInclude(typeof(CElement_Polyline))]
	[XmlInclude(typeof(CElement_Triangle))]
	[XmlInclude(typeof(CElement_Rectangle))]
	[XmlInclude(typeof(CElement_Simple))]
	[XmlInclude(typeof(CElement_Complex))]
	[XmlInclude(typeof(CElement_Line))]
	[XmlInclude(typeof(CElement_Text))]
	[XmlInclude(typeof(CElement_Shape))]
	[XmlInclude(typeof(CElement_Ellipse))]
	[XmlInclude(typeof(CElement_Point))]
	public class CElement : IToolable, ITrackable, ICoordsReferable, IPhysicalScalable
	{
		/// <summary>
		/// Static colours and sizes are shared by every element, so changing one affects all
		/// elements at once.
		/// </summary>
		public static Color _s_cSelectedOutside = Color.FromArgb(255, 127, 127);
		public static Color _s_cSelectedNodeOutside = Color.FromArgb(200, 100, 100);
		public static Color _s_cNonSelectedOutside = Color.FromArgb(192, 192, 192);
		public static Color _s_cSelected = Color.Red;
		public static Color _s_cSelectedNode = Color.Chartreuse;
		public static Color _s_cEditingInternals = Color.Blue;
		/// <summary>
		/// Half-size of the square drawn around a node. With 3, DrawSelectedNode draws from x-3,
		/// y-3 with width and height 7.
		/// </summary>
		public static int _s_iNodeBoundarySize = 3;
		public static int _s_iElementSearchTolerance = 3;
		public static int _s_iSelectedPenSize = 1;

		/// <summary>
		/// Not serialized. Both constructors create this list, so it is never null after
		/// construction.
		/// </summary>
		[XmlIgnore]
		public List<CToolableSelection> coSelections;
        public bool fUseDefColor;
        public int ViewportIx;
        public bool fSelected;
        public bool fClosed;
        public bool fTracked;
		[XmlIgnore]
        protected ITracker oTracker;
        public string sName;
		[XmlIgnore]
        protected IPhysicalScalable oPnt;
        public CPen p;
		public CBrush b;
        public bool fPhysicalObject;
        /// <summary>
        /// These PropertyForSerialization_ properties only read and write the matching public
        /// field, with no checks.
        /// </summary>
        public bool PropertyForSerialization_fUseDefColor
        {
            get
            {
                return this.fUseDefColor;
            }
            set
            {
                this.fUseDefColor = value;
            }
        }
        public int PropertyForSerialization_ViewportIx
        {
            get
            {
                return this.ViewportIx;
            }
            set
            {
                this.ViewportIx = value;
            }
        }
        public bool PropertyForSerialization_fSelected
        {
            get
            {
                return this.fSelected;
            }
            set
            {
                this.fSelected = value;
            }
        }
        public bool PropertyForSerialization_fClosed
        {
            get
            {
                return this.fClosed;
            }
            set
            {
                this.fClosed = value;
            }
        }
        public bool PropertyForSerialization_fTracked
        {
            get
            {
                return this.fTracked;
            }
            set
            {
                this.fTracked = value;
            }
        }
        public string PropertyForSerialization_sName
        {
            get
            {
                return this.sName;
            }
            set
            {
                this.sName = value;
            }
        }
        public CPen PropertyForSerialization_p
        {
            get
            {
                return this.p;
            }
            set
            {
                this.p = value;
            }
        }
        public CBrush PropertyForSerialization_b
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value;
            }
        }
        public bool PropertyForSerialization_fPhysicalObject
        {
            get
            {
                return this.fPhysicalObject;
            }
            set
            {
                this.fPhysicalObject = value;
            }
        }
        /// <summary>
        /// Used when deserializing. It creates only the selection list. Every other field keeps its
        /// default, so oPnt is null and fPhysicalObject is false.
        /// </summary>
        public CElement()
		{
			coSelections = new List<CToolableSelection>();
		}

		public CElement(string sName, IPhysicalScalable oPnt, CPen p, CBrush b = null)
		{
			coSelections = new List<CToolableSelection>();
			// A null name is replaced by the resource text, so sName is never null after this
			// constructor.
			this.sName = (sName != null)? sName: Properties.Resources.UnnrecognizableElement;
			this.oPnt = oPnt;
			this.p = p;
			// The brush is optional and stays null when not passed.
			this.b = b;
			fSelected = false;
			fTracked = false;
			fPhysicalObject = true;
			ViewportIx = 0;
			oTracker = null;
		}

		/// <summary>
		/// Draw and Print do nothing here. Derived types supply the painting.
		/// </summary>
		public virtual void Draw(Graphics g, float ftScale)
		{

		}

		public virtual void Print(Graphics g, float ftScale)
		{

		}

		/// <summary>
		/// Draws the node marker with the pen in its normal state, passing 0f as its second
		/// argument.
		/// </summary>
		public virtual void DrawSelectedNode(Graphics g, float x, float y)
		{
			g.DrawRectangle(p.Get(CPen.EState.ES_Normal, 0f), x - _s_iNodeBoundarySize, y - _s_iNodeBoundarySize, _s_iNodeBoundarySize * 2 + 1, _s_iNodeBoundarySize * 2 + 1);
		}

		/// <summary>
		/// All hit tests return false here, so a plain CElement is never found by a search.
		/// </summary>
		public virtual bool SelectWhole(float x, float y, float ftSearchTolerance)
		{

			return false;
		}

		public virtual bool SelectAt(float x, float y, float ftSearchTolerance)
		{

			return false;
		}

		public virtual bool IsIntersectingBounds(float x, float y, float ftSearchTolerance)
		{

			return false;
		}

		public virtual void MoveBy(float x, float y)
		{

		}

		public virtual PointF GetRefPoint()
		{
			return new PointF(0, 0);
		}

		/// <summary>
		/// Stores the tracker, replacing any earlier one.
		/// </summary>
		public virtual void Bind(ITracker o)
		{
			oTracker = o;
		}

		/// <summary>
		/// The base exposes one property, index 0, the name as a string.
		/// </summary>
		public virtual int GetPropertiesCount()
		{
			return 1;
		}

		public virtual EPropT GetPropertyT(int Ix)
		{
			return EPropT.EPropT_String;
		}

		/// <summary>
		/// Ix is ignored, so any index returns the name property.
		/// </summary>
		public virtual CProp GetProperty(int Ix)
		{
			return new CProp_String(Properties.Resources.Name, sName);
		}

		public virtual void SetProperty(int Ix, CProp o)
		{
			// Only index 0 is handled, and o must be a CProp_String or the cast throws.
			if (Ix == 0)
				sName = ((CProp_String)o).s;
		}

		/// <summary>
		/// Of the capability flags, the base allows only whole-element moves.
		/// </summary>
		public virtual bool AllowSimpleResize()
		{
			return false;
		}

		public virtual bool AllowEdgesResize()
		{
			return false;
		}

		public virtual bool AllowCornersResize()
		{
			return false;
		}

		public virtual bool AllowMove()
		{
			return true;
		}

		public virtual bool AllowNodesMove()
		{
			return false;
		}

		public virtual bool AllowInternalEditing()
		{
			return false;
		}

		/// <summary>
		/// No selection is ever required in the base.
		/// </summary>
		public virtual bool HasReqSelToMove()
		{
			return false;
		}

		public virtual bool HasReqSelToMoveNode()
		{
			return false;
		}

		public virtual bool HasReqSelToEditInternals()
		{
			return false;
		}

		public virtual bool HasReqSelToResize(EResizeT eRT)
		{
			return false;
		}

		/// <summary>
		/// Resizing does nothing here. Derived types that allow resizing override these methods.
		/// </summary>
		public virtual void ResizeH(float ft, int iDir)
		{

		}

		public virtual void ResizeV(float ft, int iDir)
		{

		}

		public virtual void ResizeD(float ftH, float ftV, int iDirH, int iDirV)
		{

		}

		/// <summary>
		/// These queries forward to oPnt, so they throw if it is still null.
		/// </summary>
		public virtual PointF GetAbsolutePhysicalCoordinates()
		{
			return oPnt.GetAbsolutePhysicalCoordinates();
		}

		public virtual PointF GetAbsoluteScreenCoordinates()
		{
			return oPnt.GetAbsoluteScreenCoordinates();
		}

		public float GetActualScreenScale()
		{
			return oPnt.GetActualScreenScale();
		}

		public float GetRealConversionFactor()
		{
			return oPnt.GetRealConversionFactor();
		}

		/// <summary>
		/// Both boxes are empty rectangles at the origin and are not virtual, so derived types
		/// cannot override them.
		/// </summary>
		public RectangleF GetTotalBoundingBox()
		{
			return new RectangleF(0, 0, 0, 0);
		}

		public RectangleF GetUsableBoundingBox()
		{
			return new RectangleF(0, 0, 0, 0);
		}

		/// <summary>
		/// This one is virtual and returns an empty rectangle unless overridden.
		/// </summary>
		public virtual RectangleF GetUsedBoundingBox(EObjectT eOT, EObjectsRangeT eORT)
		{
			return new RectangleF(0, 0, 0, 0);
		}

		public float GetActualPhysicalScale()
		{
			return oPnt.GetActualPhysicalScale();
		}

		/// <summary>
		/// Returns null rather than an empty list, so callers must check for null.
		/// </summary>
		public virtual List<CElement_SectionSymbol> GetSectionElements()
		{
			return null;
		}

		/// <summary>
		/// Re-attaches the element to its parent, for example after deserialization leaves oPnt
		/// null.
		/// </summary>
		public virtual void ActualizeSubReferences(IPhysicalScalable oPnt)
		{
			this.oPnt = oPnt;
		}
	}
}
