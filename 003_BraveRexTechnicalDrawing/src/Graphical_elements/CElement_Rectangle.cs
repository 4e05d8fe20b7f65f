using System.Drawing;
using BraveRex.TechnicalDrawing.Object_properties;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	/// <summary>
	/// An axis-aligned rectangle: coPts[0] is its top-left corner, cx and cy its sizes, all in the
	/// parent's paper units.
	/// </summary>
	public class CElement_Rectangle : CElement_Shape
	{
		public float cx;
		public float cy;
		public float PropertyForSerialization_cx { get { return cx; } set { cx = value; } }
		public float PropertyForSerialization_cy { get { return cy; } set { cy = value; } }

		public CElement_Rectangle()
		{
		}

		public CElement_Rectangle(string sName, IPhysicalScalable oPnt, PointF PtTL, float cx, float cy, CPen p, bool fFilled, CBrush b = null)
			: base(sName, oPnt, p, b)
		{
			coPts.Add(PtTL);
			this.cx = cx;
			this.cy = cy;
			this.fFilled = fFilled;
		}

		public override void Draw(Graphics g, float ftScale)
		{
			PointF o = oPnt.GetAbsoluteScreenCoordinates();
			float f = oPnt.GetActualScreenScale() * oPnt.GetRealConversionFactor() * ftScale;
			RectangleF r = new RectangleF(o.X + coPts[0].X * f, o.Y + coPts[0].Y * f, cx * f, cy * f);
			if (fFilled && b != null)
				g.FillRectangle(b.Get(), r);
			g.DrawRectangle(p.Get(fSelected ? CPen.EState.ES_Selected : CPen.EState.ES_Normal, 0), r.X, r.Y, r.Width, r.Height);
		}

		public override void Print(Graphics g, float ftScale)
		{
			// Paper millimetres to the printer's hundredths of an inch, as the other elements print.
			const float ftToPrint = 3.937008f;
			PointF o = oPnt.GetAbsolutePhysicalCoordinates();
			RectangleF r = new RectangleF((o.X + coPts[0].X * ftScale) * ftToPrint, (o.Y + coPts[0].Y * ftScale) * ftToPrint, cx * ftScale * ftToPrint, cy * ftScale * ftToPrint);
			if (fFilled && b != null)
				g.FillRectangle(b.Get(), r);
			g.DrawRectangle(p.Get(CPen.EState.ES_Normal, 1), r.X, r.Y, r.Width, r.Height);
		}

		/// <summary>
		/// A hit is anywhere inside the rectangle or within the tolerance of its outline.
		/// </summary>
		public override bool IsIntersectingBounds(float x, float y, float ftSearchTolerance)
		{
			RectangleF r = RectangleF.FromLTRB(System.Math.Min(coPts[0].X, coPts[0].X + cx), System.Math.Min(coPts[0].Y, coPts[0].Y + cy), System.Math.Max(coPts[0].X, coPts[0].X + cx), System.Math.Max(coPts[0].Y, coPts[0].Y + cy));
			r.Inflate(ftSearchTolerance, ftSearchTolerance);
			return r.Contains(x, y);
		}

		public override RectangleF GetUsedBoundingBox(EObjectT eOT, EObjectsRangeT eORT)
		{
			if (eOT != EObjectT.EOT_Element)
				return oPnt.GetUsedBoundingBox(eOT, eORT);
			float f = oPnt.GetActualScreenScale() * oPnt.GetRealConversionFactor() * (fPhysicalObject ? oPnt.GetActualPhysicalScale() : 1);
			return new RectangleF(coPts[0].X * f, coPts[0].Y * f, cx * f, cy * f);
		}
	}
}
