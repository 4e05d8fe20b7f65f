/*
 * Draws an on-edge break as a polyline: stored points are scaled and offset into screen space,
 * closed shapes repeat their first point, and the pen follows selection state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Math;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	public class CElement_BreakingPart_OnEdge: CElement_BreakingPart
	{
		// コンストラクター：
		public CElement_BreakingPart_OnEdge() : base()
		{
			
		}
		
		// PNG描画
		public override void Draw( Graphics g, float ftScale )
		{
			float ftScreenScale = oPnt.GetActualScreenScale();
			float ftConversionFactor = oPnt.GetRealConversionFactor();
			PointF	ptAbsOrigin = oPnt.GetAbsoluteScreenCoordinates();
			// ftScaleFactor multiplies screen scale, unit conversion and caller scale; e.g. 2 × 10
			// × 0.5 = 10 maps point (3,1) to the origin plus (30,10).
			float ftScaleFactor = ftScreenScale * ftConversionFactor * ftScale;
				
			PointF[]	pts;

			// A closed shape needs one extra slot: three points become four, the last repeating
			// the first.
			if(fClosed){
				pts = new PointF[ coPts.Count + 1 ];
			}
			else {
				pts = new PointF[ coPts.Count ];
			}	

			for( int i=0; i < coPts.Count; i++ ){
				pts[i] = new PointF( ptAbsOrigin.X + coPts[i].X * ftScaleFactor , ptAbsOrigin.Y + coPts[i].Y * ftScaleFactor );
			}

			if(fClosed){
				pts[ coPts.Count ] = new PointF( ptAbsOrigin.X + coPts[0].X * ftScaleFactor , ptAbsOrigin.Y + coPts[0].Y * ftScaleFactor );
			}

			g.DrawLines( p.Get( fSelected ? CPen.EState.Selected : CPen.EState.Normal, 0.0f ), pts );
		}
		
		public virtual void Print( Graphics g, float ftScale )
		{
		}
	}// end of public class CElement_BreakingPart_OnEdge:CElement_BreakingPart
}
