/*
 * Represents an ellipse as one center point, the first entry of coPts, plus the half-axes xR and
 * yR. Draw renders it on screen, Print renders it on a printer page, and GetUsedBoundingBox
 * reports its extent. All three take the center minus the radii as the top-left corner and twice
 * the radii as width and height; they differ in which scale factors oPnt supplies and where the
 * reference position is added.
 */
#region Using directives
using System.Drawing;
using BraveRex.TechnicalDrawing.Object_properties;
#endregion
namespace BraveRex.TechnicalDrawing.Graphical_elements {
  public class CElement_Ellipse : CElement_Shape  {
    #region Constructors
    public CElement_Ellipse(  ) {
    }//EOM

    /// <summary>
    /// Pt0 becomes the center at coPts[0], which every override reads, and fFilled decides whether
    /// the brush b is used.
    /// </summary>
    public CElement_Ellipse( string sName, IPhysicalScalable oPnt, PointF Pt0, float xR, float yR, CPen p, bool fFilled, CBrush b ) : base( sName, oPnt, p, b ) {
      coPts.Add( Pt0 ); this.xR = xR; this.yR = yR; this.fFilled = fFilled;
    }//EOM
    #endregion
    #region Overrides
    public override void Draw( Graphics g, float ftScale ) {
      float ftScreenScale = oPnt.GetActualScreenScale();
      float ftRefConvFactor = oPnt.GetRealConversionFactor();
      PointF oRefPosition = oPnt.GetAbsoluteScreenCoordinates();
      // One combined factor converts model units to pixels; for example, center (10,5), xR 4, yR
      // 2, factor 2 and reference (100,50) give a corner at (112,56) and a 16 by 8 box.
      float ftPhysicalResolution = ftScreenScale * ftRefConvFactor * ftScale;
      switch( fFilled ) {
        case true:
          g.FillEllipse( b.Get(), oRefPosition.X + ( coPts[ 0 ].X - xR ) * ftPhysicalResolution,
            oRefPosition.Y + ( coPts[ 0 ].Y - yR ) * ftPhysicalResolution, xR * 2 * ftPhysicalResolution, yR * 2 * ftPhysicalResolution );
          break;
        case false: break; }
      // The outline is drawn after the fill so it stays visible on top, and the selected state
      // picks the pen variant.
      g.DrawEllipse( p.Get( fSelected ? CPen.EState.Selected : CPen.EState.NormalState, 0 ),
        oRefPosition.X + ( coPts[ 0 ].X - xR ) * ftPhysicalResolution, oRefPosition.Y + ( coPts[ 0 ].Y - yR ) * ftPhysicalResolution, xR * 2 * ftPhysicalResolution,
        yR * 2 * ftPhysicalResolution );
    }//EOM
    public override void Print( Graphics g, float ftScale ) {
      float ftToMMConversion = 3.937008f;
      PointF oRefPosition = oPnt.GetAbsolutePhysicalCoordinates();
      //drawingpath
      switch( fFilled ) {
        case true:
          // Unlike Draw, the reference position is added before the conversion constant, so the
          // constant multiplies the whole sum.
          g.FillEllipse( b.Get(), ( oRefPosition.X + ( coPts[ 0 ].X - xR ) * ftScale ) * ftToMMConversion,
            ( oRefPosition.Y + ( coPts[ 0 ].Y - yR ) * ftScale ) * ftToMMConversion, xR * 2 * ftScale * ftToMMConversion, yR * 2 * ftScale * ftToMMConversion );
          break;
        case false: break; }
      g.DrawEllipse( p.Get( fSelected ? CPen.EState.Selected : CPen.EState.NormalState, 1 ),
        ( oRefPosition.X + ( coPts[ 0 ].X - xR ) * ftScale ) * ftToMMConversion, ( oRefPosition.Y + ( coPts[ 0 ].Y - yR ) * ftScale ) * ftToMMConversion,
        xR * 2 * ftScale * ftToMMConversion, yR * 2 * ftScale * ftToMMConversion );
    }//EOM
    public override RectangleF GetUsedBoundingBox( EObjectT eOT, EObjectsRangeT eORT ) {
      //bypassmechanism
      switch( eOT ) {
        case EObjectT.EOT_Element: break;
        // Queries for any object type other than an element are answered by oPnt instead of this
        // ellipse.
        default: return oPnt.GetUsedBoundingBox( eOT, eORT ); }
      switch( coPts.Count != 0 ) { case false: return new RectangleF( 0, 0, 0, 0 ); case true: break; }
      //usedboundingbox
      float ftScaleFactor = oPnt.GetActualScreenScale(), ftPhysScale;
      // The physical scale counts only for physical objects; otherwise it stays 1.
      switch( fPhysicalObject ) { case false: ftPhysScale = 1; break; default: ftPhysScale = oPnt.GetActualPhysicalScale(); break; }
      float ftConvFactor = oPnt.GetRealConversionFactor();
      float ftScale = ftScaleFactor * ftConvFactor * ftPhysScale;
      PointF oCoordinates = coPts[ 0 ];
      float ftMinX = oCoordinates.X - xR; float ftMinY = coPts[ 0 ].Y - yR;
      float ftMaxX = ftMinX + xR * 2, ftMaxY = ftMinY + yR * 2;
      // This box is not shifted by the absolute reference position that Draw adds.
      return new RectangleF( ftMinX * ftScale, ftMinY * ftScale, ( ftMaxX - ftMinX ) * ftScale, ( ftMaxY - ftMinY ) * ftScale );
    }//EOM
    #endregion
    #region Properties
    /// <summary>
    /// Both properties read and write the public radius fields directly.
    /// </summary>
    public float PropertyForSerialization_xR { get { return xR; } set { xR = value; } }
    public float PropertyForSerialization_yR { get { return yR; } set { yR = value; } }
    public float xR, yR;
    #endregion
  }//EOC
}//EON
