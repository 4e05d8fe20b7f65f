/*
 * Abstract base for drawing a column's reinforcement. It holds the pen, the nominal cover, the
 * dowel diameter, a circular-column flag, and the stirrup and anchorage that subclasses draw with.
 * Subclasses supply the per-view drawing and the arc builder, and GetDistanceToRods combines the
 * cover with the stirrup's bar size.
 */
using BraveRex.TechnicalDrawing;

namespace EC7.DrawingDataConversions
{
	public abstract class CColumnReinforcement
	{
		protected int				PenIx;
		protected float				ftCNom;
		protected float				ftDowelDiam;
		protected bool				fCircCol;
		protected CStirrup			Stirrup;
		protected CAnchorage		Anchorage;
		
		public abstract void DrawFromTop(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
		public abstract void DrawFromBack(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
		public abstract void DrawFromLeft(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
		public abstract void DrawFromRight(CExchangeData ExData, int ViewIx, float x0, float y0, float cxF, float cyF);
		public abstract void DrawArc(ref CExchangeData.CPolyline pl, float xStart, float yStart, float ftArcStart, float ftArcEnd, float ftRadius, int iArcSegments);
		public CColumnReinforcement(int PenIx, float ftCNom, float ftDowelDiam, CStirrup Stirrup, CAnchorage Anchorage, bool fCircCol = false)
		{
			this.PenIx =		PenIx;
			this.ftCNom =		ftCNom;
			this.ftDowelDiam =	ftDowelDiam;
			this.Stirrup =		Stirrup;
			this.Anchorage =	Anchorage;
			this.fCircCol =		fCircCol;
		}
		public float GetDistanceToRods()
		{
			// Cover plus stirrup bar diameter, so ftCNom 30 with stirrup rods of 8 gives 38.
			// Stirrup must not be null here.
			return ftCNom + Stirrup.GetRodsDiameter();
		}
	}
}
