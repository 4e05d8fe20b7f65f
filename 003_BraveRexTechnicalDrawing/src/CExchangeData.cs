/*
 * A tree of plain data classes describes a technical drawing: named pen and brush styles, named 3D
 * bodies built from parts, views that hold 2D geometries, a paper setup, named images and HTML
 * tables. Each public field has a matching PropertyForSerialization_ property that reads and
 * writes that same field, so either name reaches one value. The XmlInclude attributes list the
 * derived types, so XmlSerializer can read and write lists typed by a base class. Each class keeps
 * a public parameterless constructor for deserialization. Most of those parameterless constructors
 * leave lists and strings null, while the parameterized ones create the lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BraveRex.TechnicalDrawing {
  // --- Transfer Data ------------------------------------------------	
  //
  // Transfer data are a set of serializeable data.
  // 
  public partial class CExchangeData {
    // ..........................
    [XmlInclude( typeof( CPen ) )]
    [XmlInclude( typeof( CPen_Dashed ) )]
    [XmlInclude( typeof( CBrush ) )]
    [XmlInclude( typeof( CBrush_Hatched ) )]
    public class CStyle {
      /// <summary>
      /// EC tells pens from brushes, so a reader of a List&lt;CStyle&gt; can switch on eC instead
      /// of testing the runtime type.
      /// </summary>
      public enum EC { EC_Pen, EC_Brush };
      public String sName;
      public EC eC;
      public String PropertyForSerialization_sName { get { return sName; } set { sName = value; } }
      public EC PropertyForSerialization_eC { get { return eC; } set { eC = value; } }
      public CStyle() { }
      /// <summary>
      /// Only derived classes can set eC and sName together this way; the public constructor leaves
      /// eC at EC_Pen, the first enum member, and sName null.
      /// </summary>
      protected CStyle( EC eC, String sName ) { this.eC = eC; this.sName = sName; }
    }
    // ..........................
    [XmlInclude( typeof( CPen_Dashed ) )]
    public class CPen : CStyle {
      /// <summary>
      /// eT marks solid versus dashed; a CPen_Dashed adds the dash lengths on top of these fields.
      /// </summary>
      public enum ET { ET_Solid, ET_Dashed };
      public ET eT;
      public float ftThickness;
      public Color c;
      public ET PropertyForSerialization_eT { get { return eT; } set { eT = value; } }
      public float PropertyForSerialization_ftThickness { get { return ftThickness; } set { ftThickness = value; } }
      public Color PropertyForSerialization_c { get { return c; } set { c = value; } }
      /// <summary>
      /// No value is set here, so eC stays EC_Pen, eT stays ET_Solid, ftThickness is 0 and c is the
      /// empty Color until fields are assigned.
      /// </summary>
      public CPen(){
      }
    }
    // ..........................
    public class CPen_Dashed : CPen {
      /// <summary>
      /// Holds the dash pattern as an array of lengths; it is null until assigned.
      /// </summary>
      public float[] aftLengths;
      public float[] PropertyForSerialization_aftLengths { get { return aftLengths; } set { aftLengths = value; } }
      public CPen_Dashed() { }
    }
    // ..........................
    [XmlInclude( typeof( CBrush_Hatched ) )]
    public partial class CBrush : CStyle {
      public enum ET { ET_Solid, ET_Hatched };
      public ET eT;
      public Color c;
      public ET PropertyForSerialization_eT { get { return eT; } set { eT = value; } }
      public Color PropertyForSerialization_c { get { return c; } set { c = value; } }
      public CBrush() { }
      /// <summary>
      /// Chains to CStyle with EC_Brush, so every brush built through this constructor reports
      /// itself as a brush.
      /// </summary>
      protected CBrush( ET eT, String sName, Color c ) : base( EC.EC_Brush, sName ) { this.eT = eT; this.c = c; }
    }
    // ..........................
    public class CBrush_Hatched : CBrush {
      public CBrush_Hatched() { }
      /// <summary>
      /// Passes ET_Hatched, so eT always matches the hatched type when this constructor is used.
      /// </summary>
      public CBrush_Hatched( String sName, Color c ) : base( ET.ET_Hatched, sName, c ) { }
    }
    // ..........................
    public partial class CGeometry3D {
      public partial class CPart {
        /// <summary>
        /// The part kind travels with the object, so code reading a List&lt;CPart&gt; can switch on
        /// eT.
        /// </summary>
        public enum ET { ET_Cube, ET_Disc, ET_Trapezoid };
        public ET eT;
        public ET PropertyForSerialization_eT { get { return eT; } set { eT = value; } }
        public CPart() { }
        /// <summary>
        /// Protected, so only derived parts set eT; the public constructor leaves it at ET_Cube,
        /// the first member.
        /// </summary>
        protected CPart( ET eT ) { this.eT = eT; }
      };
      public class CCube : CPart {
        /// <summary>
        /// Six floats describe the cube; the constructor below fills them in parameter order.
        /// </summary>
        public float x, y, z, cx, cy, h;
        public float PropertyForSerialization_x { get { return x; } set { x = value; } }
        public float PropertyForSerialization_y { get { return y; } set { y = value; } }
        public float PropertyForSerialization_z { get { return z; } set { z = value; } }
        public float PropertyForSerialization_cx { get { return cx; } set { cx = value; } }
        public float PropertyForSerialization_cy { get { return cy; } set { cy = value; } }
        public float PropertyForSerialization_h { get { return h; } set { h = value; } }
        public CCube() { }
        /// <summary>
        /// Sets eT to ET_Cube and stores each argument into the field of the same name.
        /// </summary>
        public CCube( float x, float y, float z, float cx, float cy, float h ) : base(ET.ET_Cube) {
          this.x = x; this.y = y; this.z = z;
          this.cx = cx; this.cy = cy; this.h = h;
        }
      }
      public class CDisc : CPart {
        /// <summary>
        /// Same position fields as CCube, with rx and ry in place of cx and cy.
        /// </summary>
        public float x, y, z, rx, ry, h;
        public float PropertyForSerialization_x { get { return x; } set { x = value; } }
        public float PropertyForSerialization_y { get { return y; } set { y = value; } }
        public float PropertyForSerialization_z { get { return z; } set { z = value; } }
        public float PropertyForSerialization_rx { get { return rx; } set { rx = value; } }
        public float PropertyForSerialization_ry { get { return ry; } set { ry = value; } }
        public float PropertyForSerialization_h { get { return h; } set { h = value; } }
        /// <summary>
        /// Only a parameterless constructor exists, so callers set the fields one by one after
        /// creating the disc.
        /// </summary>
        public CDisc() { }
      }
      public class CTrapezoid : CPart {
        /// <summary>
        /// Two sets of position fields and two sets of size fields; only the parameterless
        /// constructor exists, so all start at 0.
        /// </summary>
        public float x, y, z, x1, y1, z1;
        public float cx, cy, cx1, cy1;
        public float PropertyForSerialization_x { get { return x; } set { x = value; } }
        public float PropertyForSerialization_y { get { return y; } set { y = value; } }
        public float PropertyForSerialization_z { get { return z; } set { z = value; } }
        public float PropertyForSerialization_x1 { get { return x1; } set { x1 = value; } }
        public float PropertyForSerialization_y1 { get { return y1; } set { y1 = value; } }
        public float PropertyForSerialization_z1 { get { return z1; } set { z1 = value; } }
        public float PropertyForSerialization_cx { get { return cx; } set { cx = value; } }
        public float PropertyForSerialization_cy { get { return cy; } set { cy = value; } }
        public float PropertyForSerialization_cx1 { get { return cx1; } set { cx1 = value; } }
        public float PropertyForSerialization_cy1 { get { return cy1; } set { cy1 = value; } }
        public CTrapezoid() { }
      };
      public String sName;
      /// <summary>
      /// Parts of one named body; the list is created by both constructors, so Add calls on it need
      /// no null check.
      /// </summary>
      public List<CPart> coParts;
      public List<CPart> PropertyForSerialization_coParts { get { return coParts; } set { coParts = value; } }
      public String PropertyForSerialization_sName { get { return sName; } set { sName = value; } }
      /// <summary>
      /// The parameterless constructor creates coParts; the named constructor chains to it
      /// through this(), so coParts exists there too.
      /// </summary>
      public CGeometry3D() { coParts = new List<CPart>();}
      /// <summary>
      /// this() here reaches CGeometry3D(), so coParts is created.
      /// </summary>
      public CGeometry3D( String sName ) : this(){this.sName = sName; }
    }
    // ..........................
    [XmlInclude( typeof( CPoint ) )]
    [XmlInclude( typeof( CLine ) )]
    [XmlInclude( typeof( CClosedGeometry ) )]
    [XmlInclude( typeof( CPolyline ) )]
    [XmlInclude( typeof( CTriangle ) )]
    [XmlInclude( typeof( CRectangle ) )]
    [XmlInclude( typeof( CEllipse ) )]
    public class CGeometry {
      /// <summary>
      /// Declares one member for each concrete geometry class; CClosedGeometry has no member of its
      /// own.
      /// </summary>
      public enum ET { ET_Point, ET_Line, ET_Polyline, ET_Triangle, ET_Rectangle, ET_Ellipse}
      public ET eT;
      /// <summary>
      /// An integer index named after pen styles; nothing in this class checks its range.
      /// </summary>
      public int PenStyleIx;
      public ET PropertyForSerialization_eT { get { return eT; } set { eT = value; } }
      public int PropertyForSerialization_PenStyleIx { get { return PenStyleIx; } set { PenStyleIx = value; } }
      public CGeometry() { }
      /// <summary>
      /// Used by derived constructors to fix the kind and the pen index together.
      /// </summary>
      protected CGeometry( ET eT, int PenStyleIx ) { this.eT = eT; this.PenStyleIx = PenStyleIx; }
    }
    // ..........................
    public class CPoint : CGeometry{
      public PointF Pt;
      public PointF PropertyForSerialization_Pt { get { return Pt; } set { Pt = value; } }
      /// <summary>
      /// Leaves eT at its default ET_Point, which is the first member, so a new point already
      /// reports the right kind; Pt starts at (0,0).
      /// </summary>
      public CPoint(){
      }
    }
    // ..........................
    public class CLine : CGeometry {
      public PointF Pt0, Pt1;
      public PointF PropertyForSerialization_Pt0 { get { return Pt0; } set { Pt0 = value; } }
      public PointF PropertyForSerialization_Pt1 { get { return Pt1; } set { Pt1 = value; } }
      public CLine(){
      }
      /// <summary>
      /// Sets eT to ET_Line and stores both end points as given; no ordering between them is
      /// enforced.
      /// </summary>
      public CLine( PointF Pt0, PointF Pt1, int PenStyleIx ) : base( ET.ET_Line, PenStyleIx ) { this.Pt0 = Pt0; this.Pt1 = Pt1; }
    }
    // ..........................
    [XmlInclude( typeof( CTriangle ) )]
    [XmlInclude( typeof( CRectangle ) )]
    [XmlInclude( typeof( CEllipse ) )]
    [XmlInclude( typeof( CPolyline ) )]
    public partial class CClosedGeometry : CGeometry {
      /// <summary>
      /// Both lists are created only by the protected constructor; after the public constructor
      /// they stay null until assigned.
      /// </summary>
      public List<CBreakingPart> coBreakingParts;
      public List<CSection> coSections;
      public bool fClosed, fFilled;
      public List<CBreakingPart> PropertyForSerialization_coBreakingParts { get { return coBreakingParts; } set { coBreakingParts = value; } }
      public List<CSection> PropertyForSerialization_coSections { get { return coSections; } set { coSections = value; } }
      public bool PropertyForSerialization_fClosed { get { return fClosed; } set { fClosed = value; } }
      public bool PropertyForSerialization_fFilled { get { return fFilled; } set { fFilled = value; } }
      public CClosedGeometry() { }
      /// <summary>
      /// Derived constructors pass their kind, pen index and fill flag; fClosed is not set here, so
      /// it stays false unless a derived class sets it.
      /// </summary>
      protected CClosedGeometry( ET eT, int PenStyleIx, bool fFilled ) : base( eT, PenStyleIx ) {
        coBreakingParts = new List<CBreakingPart>(); coSections = new List<CSection>();
        this.fFilled = fFilled;
      }
    }
    // ..........................
    public class CPolyline : CClosedGeometry {
      /// <summary>
      /// The points in insertion order; the Add methods append to this list and return the new
      /// index.
      /// </summary>
      public List<PointF> coPts;
      public List<PointF> PropertyForSerialization_coPts { get { return coPts; } set { coPts = value; } }
      public CPolyline() { }
      /// <summary>
      /// Starts the list with one point, so the first Add returns 1; the fill flag is always passed
      /// as false here.
      /// </summary>
      public CPolyline( PointF Pt, int PenStyleIx, bool fClosed ) : base( ET.ET_Polyline, PenStyleIx, false ) {
        coPts = new List<PointF> { Pt };
        this.fClosed = fClosed;
      }
      /// <summary>
      /// Returns the index of the new point, which is Count-1 after the add, e.g. 0 for the first
      /// point. The parameterless constructor leaves coPts null, so it must be assigned before the first call.
      /// </summary>
      public int Add( float x, float y ) {
        coPts.Add( new PointF(x, y) );
        return coPts.Count-1;
      }
      /// <summary>
      /// Same as the float overload: appends Pt and returns Count-1, e.g. 2 when two points were
      /// already present.
      /// </summary>
      public int Add( PointF Pt ) {
        coPts.Add( Pt );
        return coPts.Count-1;
      }
    }
    // ..........................
    public class CTriangle : CClosedGeometry{
      /// <summary>
      /// The coPts list built from these three fields is a fresh copy on each read, so changing
      /// that list does not change the corners.
      /// </summary>
      public PointF Pt0, Pt1, Pt2;
      public PointF PropertyForSerialization_Pt0 { get { return Pt0; } set { Pt0 = value; } }
      public PointF PropertyForSerialization_Pt1 { get { return Pt1; } set { Pt1 = value; } }
      public PointF PropertyForSerialization_Pt2 { get { return Pt2; } set { Pt2 = value; } }
      /// <summary>
      /// The three corners as a list, in the order of Pt0, Pt1, Pt2.
      /// </summary>
      [XmlIgnore]
      public List<PointF> coPts { get { return new List<PointF> { Pt0, Pt1, Pt2 }; } }
      public CTriangle() { }
      /// <summary>
      /// fFilled defaults to false, so a triangle is unfilled unless the caller passes true.
      /// </summary>
      public CTriangle( PointF Pt0, PointF Pt1, PointF Pt2, int PenStyleIx, bool fFilled = false )
        : base(ET.ET_Triangle, PenStyleIx, fFilled) {
        this.Pt0 = Pt0; this.Pt1 = Pt1; this.Pt2 = Pt2;
      }
    }
    // ..........................
    public class CRectangle : CClosedGeometry {
      public PointF PtTL;
      public float cx, cy;
      public PointF PropertyForSerialization_PtTL { get { return PtTL; } set { PtTL = value; } }
      public float PropertyForSerialization_cx { get { return cx; } set { cx = value; } }
      public float PropertyForSerialization_cy { get { return cy; } set { cy = value; } }
      public CRectangle() { }
      /// <summary>
      /// fFill is handed on as fFilled; the corner point and the two sizes are stored as given,
      /// with no check for negative sizes.
      /// </summary>
      public CRectangle( PointF PtTL, float cx, float cy, int PenStyleIx, bool fFill = false ) : base( ET.ET_Rectangle, PenStyleIx, fFill ) {
        this.PtTL = PtTL; this.cx = cx; this.cy = cy;
      }
    }
    // ..........................
    public class CEllipse : CClosedGeometry {
      public PointF Pt0;
      public float r1, r2;
      public PointF PropertyForSerialization_Pt0 { get { return Pt0; } set { Pt0 = value; } }
      public float PropertyForSerialization_r1 { get { return r1; } set { r1 = value; } }
      public float PropertyForSerialization_r2 { get { return r2; } set { r2 = value; } }
      public CEllipse() { }
      /// <summary>
      /// IGL is handed on as the fFilled flag of CClosedGeometry, so passing true marks the ellipse
      /// as filled.
      /// </summary>
      public CEllipse( PointF Pt0, float r1, float r2, int PenStyleIx, bool IGL = false ) : base( ET.ET_Ellipse, PenStyleIx, IGL ) {
        this.Pt0 = Pt0; this.r1 = r1; this.r2 = r2;
      }
    }
    // ..........................
    public class CView {
      /// <summary>
      /// Placement, size, name and scale of one view, plus the geometries drawn in it.
      /// </summary>
      public float x, y, cx, cy;
      public String sName;
      public float ftScale;
      public List<CGeometry> coGeometries;
      public float PropertyForSerialization_x { get { return x; } set { x = value; } }
      public float PropertyForSerialization_y { get { return y; } set { y = value; } }
      public float PropertyForSerialization_cx { get { return cx; } set { cx = value; } }
      public float PropertyForSerialization_cy { get { return cy; } set { cy = value; } }
      public String PropertyForSerialization_sName { get { return sName; } set { sName = value; } }
      public float PropertyForSerialization_ftScale { get { return ftScale; } set { ftScale = value; } }
      public List<CGeometry> PropertyForSerialization_coGemetries { get { return coGeometries; } set { coGeometries = value; } }
      /// <summary>
      /// Leaves coGeometries null, so Add fails until the list is assigned, e.g. by
      /// deserialization.
      /// </summary>
      public CView(){ }
      public CView( float x, float y, float cx, float cy, String sName, float ftScale ) {
        this.x = x; this.y = y; this.cx = cx; this.cy = cy;
        this.sName = sName; this.ftScale=ftScale;
        coGeometries = new List<CGeometry>();
      }
      /// <summary>
      /// Appends without any check, so duplicates and null entries are kept.
      /// </summary>
      public void Add( CGeometry o ) { coGeometries.Add( o ); }
   }
    // ..........................
    /// <summary>
    /// Names shared with the drawing's users.
    /// </summary>
    public static class CConst {
      public static class CView { }
    }
    // ..........................
    public class CPaper {
      /// <summary>
      /// A paper can be given by name, by size or by both; the constructors below cover each case.
      /// </summary>
      public String sName;
      public float cx, cy;
      public bool fLandscape;
      public String PropertyForSerialization_sName { get { return sName; } set { sName = value; } }
      public float PropertyForSerialization_cx { get { return cx; } set { cx = value; } }
      public float PropertyForSerialization_cy { get { return cy; } set { cy = value; } }
      public bool PropertyForSerialization_fLandscape { get { return fLandscape; } set { fLandscape = value; } }
      public CPaper() { }
      public CPaper( String sName, float cx, float cy, bool fLandscape ) {
       this.sName=sName;
       this.cx=cx; this.cy=cy;
       this.fLandscape=fLandscape;
      }
      /// <summary>
      /// Sets cx and cy to -1, so a reader can tell that only the name was given and the size is
      /// still to be found.
      /// </summary>
      public CPaper( String sName, bool fLandscape ) {
        this.sName = sName;
        cx= -1; cy = -1;
        this.fLandscape = fLandscape;
      }
      /// <summary>
      /// Sets sName to null, so the size fields alone describe the paper.
      /// </summary>
      public CPaper( float cx, float cy, bool fLandscape ) {
        this.sName = null;
        this.cx=cx; this.cy=cy;
        this.fLandscape = fLandscape;
      }
    }
    // ..........................
    public class CImage{
      public String sName;
      /// <summary>
      /// Holds an Image object next to its name; the constructor stores the reference it is given.
      /// </summary>
      public Image oImage;
      public String PropertyForSerialization_sName { get { return sName; } set { sName = value; } }
      public Image PropertyForSerialization_oImage { get { return oImage; } set { oImage = value; } }
      public CImage() { }
      public CImage( String sName, Image oImage ) {this.sName=sName; this.oImage = oImage;}
    }
    // ..........................
    public class CTable {
      /// <summary>
      /// Holds a table as one HTML string, stored unchanged.
      /// </summary>
      public String sHTML;
      public String PropertyForSerialization_sHTML { get { return sHTML; } set { sHTML = value; } }
      public CTable() { }
      public CTable( String sHTML ) { this.sHTML = sHTML; }
    }
    // ..........................
    public List<CStyle> coStyles;
    /// <summary>
    /// The drawing's top-level collections; both constructors create all four lists, so the Add
    /// methods below can append at once.
    /// </summary>
    public List<CView> coViews;
    public List<CImage> coImages;
    public List<CTable> coTables;
    public CPaper Paper;
    public String sName;
    /// <summary>
    /// Four integer pen indexes for drawing parts; the constructors set most of them to -1 where no
    /// index is chosen.
    /// </summary>
    public int ViewsDrawingPenIx;
    public int OnEdgeBreakingLinesPenIx;
    public int InternalBreakingLinesPenIx;
    public int SectionSymbolsPenIx;
    /// <summary>
    /// Starts at 0 in both constructors.
    /// </summary>
    public float ftBreakingLinesExtensionLength;

    public List<CStyle> PropertyForSerialization_coStyles { get { return coStyles; } set { coStyles = value; } }
    public List<CView> PropertyForSerialization_coViews { get { return coViews; } set { coViews = value; } }
    public List<CImage> PropertyForSerialization_coImages { get { return coImages; } set { coImages = value; } }
    public List<CTable> PropertyForSerialization_coTables { get { return coTables; } set { coTables = value; } }
    public CPaper PropertyForSerialization_Paper { get { return Paper; } set { Paper = value; } }
    public String PropertyForSerialization_sName { get { return sName; } set { sName = value; } }
    public int PropertyForSerialization_ViewDrawingPenIx { get { return ViewsDrawingPenIx; } set { ViewsDrawingPenIx = value; } }
    public int PropertyForSerialization_OnEdgeBreakingLinesPenIx { get { return OnEdgeBreakingLinesPenIx; } set { OnEdgeBreakingLinesPenIx = value; } }
    public int PropertyForSerialization_InternalBreakingLinesPenIx { get { return InternalBreakingLinesPenIx; } set { InternalBreakingLinesPenIx = value; } }
    public int PropertyForSerialization_SectionSymbolsPenIx { get { return SectionSymbolsPenIx; } set { SectionSymbolsPenIx = value; } }
    public float PropertyForSerialization_ftBreakingLinesExtensionLength { get { return ftBreakingLinesExtensionLength; } set { ftBreakingLinesExtensionLength = value; } }

    /// <summary>
    /// Leaves Paper and sName null, and ViewsDrawingPenIx is not set here, so it stays 0 while the
    /// other three indexes become -1.
    /// </summary>
    public CExchangeData() {
      coStyles = new List<CStyle>();
      coViews = new List<CView>();
      coImages = new List<CImage>();
      coTables = new List<CTable>();
      OnEdgeBreakingLinesPenIx = -1;
      InternalBreakingLinesPenIx = -1;
      SectionSymbolsPenIx = -1;
      ftBreakingLinesExtensionLength = 0;
    }
    /// <summary>
    /// Stores the given paper and name as they are, with no null check, and sets all four pen
    /// indexes to -1.
    /// </summary>
    public CExchangeData( CPaper Paper, String sName ) {
      coStyles = new List<CStyle>();
      coViews = new List<CView>();
      coImages = new List<CImage>();
      coTables = new List<CTable>();
      this.Paper = Paper;
      this.sName = sName;
      ViewsDrawingPenIx = -1;
      OnEdgeBreakingLinesPenIx = -1;
      InternalBreakingLinesPenIx = -1;
      SectionSymbolsPenIx = -1;
      ftBreakingLinesExtensionLength = 0;
    }
    /// <summary>
    /// Each overload picks its list by the static type of the argument; items are appended in call
    /// order, and duplicates and null are accepted.
    /// </summary>
    public void Add( CStyle o ) { coStyles.Add( o ); }
    public void Add( CView o ) { coViews.Add( o ); }
    public void Add( CImage o ) { coImages.Add( o ); }
    public void Add( CTable o ) { coTables.Add( o ); }
  }
};
