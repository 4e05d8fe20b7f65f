/*
 * Holds the point list shared by simple shapes and implements moving, hit testing, reference point
 * and bounding box over it. Subclasses are registered for XML serialization, which goes through
 * the property wrapping the ignored point field.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Math;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	[XmlInclude(typeof(CElement_Rectangle))]
	[XmlInclude(typeof(CElement_Ellipse))]
	[XmlInclude(typeof(CElement_Polyline))]
	[XmlInclude(typeof(CElement_Shape))]
	[XmlInclude(typeof(CElement_Line))]
	[XmlInclude(typeof(CElement_Triangle))]

	public class CElement_Simple: CElement
	{
		[XmlIgnore]
		public	List<PointF>	coPts;
		public	List<PointF>	PropertyForSerialization_coPts         { get { return( coPts ); } set { coPts = value; } }

		// コンストラクター：
		public CElement_Simple() : base()
		{
			coPts = new List<PointF>();
		}

		public CElement_Simple(string sName, IPhysicalScalable oPnt, CPen p, CBrush b = null) : base(sName, oPnt, p, b)
		{
			coPts = new List<PointF>();
		}

		public override bool IsIntersectingBounds(float x, float y, float ftSearchTolerance)
		{
			// Hit testing uses only the segment between the first two points, so the list must
			// hold at least two.
			CLine cl = new CLine(coPts[0], coPts[1]);

			return ( cl.IsIntersectingBounds( x, y, ftSearchTolerance ) );
		}

		// 指定座標から、リストで相対的に移動させる。
		public override void MoveBy(float x, float y)
		{
			for( int i=0; i < coPts.Count; i++ ){
				coPts[i] = new PointF( coPts[i].X + x, coPts[i].Y + y );
			}

			// A tracker, if attached, is refreshed after the points move.
			if(oTracker != null){
				oTracker.Actualize();
			}
		}

		// 基準点を返すメソッドです。
		public override PointF GetRefPoint(){
			// The first point is the reference, so the list must not be empty.
			return( coPts[0] );
		}

		//	バウンディングボックスの計算
		public override RectangleF GetUsedBoundingBox( EObjectT eOT, EObjectsRangeT eORT )
		{
			if( eOT == EObjectT.EOT_Element ){
				if( coPts.Count == 0 ){
					return( new RectangleF( 0,0,0,0 ) );
				}

				float ftScreenScale = oPnt.GetActualScreenScale();
				float ftScale;
				
				// 実縮尺で設計したものか？
				if( fPhysicalObject == true ){
					ftScale = oPnt.GetActualPhysicalScale();
				}
				else {
					ftScale = 1.0f;
				}
				float ftConversionFactor = oPnt.GetRealConversionFactor();

				// 数あわせ
				float ftAdjustSize = ftScreenScale * ftConversionFactor * ftScale;
				
				// A lone point returns its raw coordinates with zero size.
				if( coPts.Count == 1 ){
					return ( new RectangleF( coPts[0].X, coPts[0].Y, 0 , 0	) );
				}

				PointF	o;
				
				float	l = coPts[0].X;
				float	r = l;
				float	b = coPts[0].Y;
				float	t = b;

				// Scanning from the second point, t tracks the smallest Y and b the largest;
				// else-if is enough because each bound starts at the first point.
				for( int i=1; i < coPts.Count; i++ ){
					o = coPts[i];
				
					if( o.X < l ){
						l = o.X;
					}
					else if( o.X > r ){
						r = o.X;
					}

					if( o.Y < t ){
						t = o.Y;
					}
					else if( o.Y > b ){
						b = o.Y;
					}
				}

				// E.g. points (1,2) and (4,-1) give l=1, r=4, t=-1, b=2, a 3 by 3 box, each value
				// then multiplied by ftAdjustSize.
				return( new RectangleF( l * ftAdjustSize, t * ftAdjustSize, ( r - l ) * ftAdjustSize , ( b - t ) * ftAdjustSize ) );
			}
			else {
				// Object types other than the element itself are answered by oPnt.
				return (	oPnt.GetUsedBoundingBox( eOT, eORT ) );
			}
		}
	}// end of public class CElement_Simple:CElement

}
