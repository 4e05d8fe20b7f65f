/*
 * Draws a section-cut symbol: a three-segment hook at each end of a cut line, each placed just
 * outside a rectangle the symbol must stay clear of, with the element name written beside each
 * hook. Draw and Print both convert the stored position, hook size and margin into one unit
 * system, then hand them to the shared protected Draw. That method picks the layout from
 * ftTgAlpha. A zero tangent puts the hooks above and below the frame at one x, while a positive or
 * negative infinite tangent puts them left and right of it at one y. Hook positions are measured
 * from the frame's edges, so SetNonEnterFrame or the serialization property should give the frame
 * a value before drawing.
 */
using System.Drawing;

using BraveRex.TechnicalDrawing.Object_properties;


namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	public class CElement_SectionSymbol : CElement
	{
		#region Static fields and constants

		// Note: Names of static fields must start with "_s_" (for better recognition of properties in Debug mode).
		public static float _s_ftMargin = 10.0f;				// Form the end of data rectangle. At top/bottom values represent Y axis, while at left/right values represent X axis.

		#endregion

		// Name, X, and Y inherited from CElement.
		public RectangleF NonEnterFrame = new RectangleF();		// A rectangle, section symbol can not enter.
		public float x = 0.0f;									// X coordinate, when ftTgAlpha != infinity.
		public float y = 0.0f;									// Y coordinate, when ftTgAlpha != infinity.
		public float ftTgAlpha;									// Tangent of direction angle.
		public bool fX = false;									// Section symbol placed on adjacent view?
		public bool fY = false;
		public bool fOppositeDirection = false;
		// Extending properties names for serialization.
		public RectangleF PropertyForSerialization_NonEnterFrame
		{
			get { return NonEnterFrame; }
			set { NonEnterFrame = value; }
		}
		public float PropertyForSerialization_x
		{
			get { return x; }
			set { x = value; }
		}
		public float PropertyForSerialization_y
		{
			get { return y; }
			set { y = value; }
		}
		public float PropertyForSerialization_ftTgAlpha
		{
			get { return ftTgAlpha; }
			set { ftTgAlpha = value; }
		}
		public bool PropertyForSerialization_fX
		{
			get { return fX; }
			set { fX = value; }
		}
		public bool PropertyForSerialization_fY
		{
			get { return fY; }
			set { fY = value; }
		}
		public bool PropertyForSerialization_fOppositeDirection
		{
			get { return fOppositeDirection; }
			set { fOppositeDirection = value; }
		}

		/// <summary>
		/// Leaves every field at its default; ftTgAlpha starts at 0, which the drawing code treats
		/// as the above-and-below layout.
		/// </summary>
		public CElement_SectionSymbol()
		{
			
		}

		/// <summary>
		/// Name, point source, pen and brush go to CElement; the rest sets the cut position,
		/// direction tangent and flags read by Draw and Print.
		/// </summary>
		public CElement_SectionSymbol(string sName, IPhysicalScalable oPnt, CPen p, CBrush b, float x, float y, float ftTgAlpha, bool fX, bool fY, bool fOppositeDirection)
			: base(sName, oPnt, p, b)
		{
			this.x = x;
			this.y = y;
			this.ftTgAlpha = ftTgAlpha;
			this.fX = fX;
			this.fY = fY;
			this.fOppositeDirection = fOppositeDirection;
		}

		public void SetNonEnterFrame(RectangleF r)
		{
			NonEnterFrame = r;
		}

		public override void Draw(Graphics g, float ftScale)
		{
			float ftScreenScale = oPnt.GetActualScreenScale();
			float ftPhysScale = oPnt.GetActualPhysicalScale();
			float ftFactor = oPnt.GetRealConversionFactor();
			PointF pointAbsolutePhysical = oPnt.GetAbsoluteScreenCoordinates();
			RectangleF rUBB = NonEnterFrame;
			// Hook size and gap to the frame are 5 units scaled by the conversion factor and
			// screen scale, so both grow with zoom, while the frame itself is used without
			// scaling.
			float ftSize = 5.0f * ftFactor * ftScreenScale;
			float ftSideMargin = 5.0f * ftFactor * ftScreenScale;
			// Only the coordinate along the cut line is scaled here; Draw replaces the other with
			// an edge of the frame plus the side margin. The scaled value is kept in a local
			// copy.
			float ftX = x;
			float ftY = y;
			if (ftTgAlpha == 0.0f)
			{
				ftX *= ftPhysScale * ftFactor * ftScreenScale;
			}
			else if (ftTgAlpha == float.PositiveInfinity || ftTgAlpha == float.NegativeInfinity)
			{
				ftY *= ftPhysScale * ftFactor * ftScreenScale;
			}
			Draw(g, pointAbsolutePhysical.X, pointAbsolutePhysical.Y, ftX, ftY, rUBB, ftSideMargin, ftSize);
		}

		public override void Print(Graphics g, float ftScale)
		{
			float ftPhysScale = oPnt.GetActualPhysicalScale();
			// 100 / 25.4, about 3.937, turns millimetres into hundredths of an inch; with ftSize 5
			// the printed hook is about 19.7 units long.
			float ftResolutionMultiplier = 100.0f / 25.4f;
			// The frame is held in screen units, so this factor divides out the screen scale and
			// conversion factor before applying the print multiplier.
			float ftFactor = ftResolutionMultiplier / (oPnt.GetActualScreenScale() * oPnt.GetRealConversionFactor());
			PointF p = oPnt.GetAbsolutePhysicalCoordinates();
			RectangleF r = NonEnterFrame;
			r = new RectangleF(r.Left * ftFactor, r.Top * ftFactor, (r.Right - r.Left) * ftFactor, (r.Bottom - r.Top) * ftFactor);
			float ftSize = 5.0f;
			float ftMargin = 5.0f;
			float ftX = x;
			float ftY = y;
			// Only the physical scale is applied here; the resolution multiplier is applied to
			// every value in the call below.
			if (ftTgAlpha == 0.0f)
			{
				ftX *= ftPhysScale;
			}
			else if (ftTgAlpha == float.PositiveInfinity || ftTgAlpha == float.NegativeInfinity)
			{
				ftY *= ftPhysScale;
			}
			Draw(g, p.X * ftResolutionMultiplier, p.Y * ftResolutionMultiplier, ftX * ftResolutionMultiplier, ftY * ftResolutionMultiplier, r, ftMargin * ftResolutionMultiplier, ftSize * ftResolutionMultiplier);
		}

		protected void Draw(Graphics g, float xRef, float yRef, float x, float y, RectangleF rUBB, float ftSideMargin, float ftSize)
		{
			// Points 0 to 3 trace the hook at the first end and 4 to 7 the hook at the second end;
			// each hook runs outward by ftSize, sideways by twice ftSize, then back to its
			// midpoint.
			PointF[] oPt = new PointF[8];
			StringFormat sf = new StringFormat();
			CFont f = CProject._s_DefFont_forViewScales;
			Brush b = CProject._s_DefBrush_forSectionSymbolNames.Get();
			sf.Alignment = StringAlignment.Center;
			float xCoord = 0.0f;
			float yCoord = 0.0f;
			float xdCoord = 0.0f;
			float ydCoord = 0.0f;
			if (ftTgAlpha == 0.0f)
			{
				sf.FormatFlags = StringFormatFlags.DirectionVertical;
				// Example with ftSize 5, margin 5, x 100 and frame top 50: y becomes 45 and the
				// points are (100,45), (100,40), (110,40), (105,42.5).
				y = rUBB.Top - ftSideMargin;
				if (!fOppositeDirection)
				{
					oPt[0] = new PointF(x, y);
					oPt[1] = new PointF(x, y - ftSize);
					oPt[2] = new PointF(x + ftSize * 2f, y - ftSize);
					oPt[3] = new PointF(x + ftSize, y - ftSize / 2.0f);
					y = rUBB.Bottom + ftSideMargin;
					oPt[4] = new PointF(x, y);
					oPt[5] = new PointF(x, y + ftSize);
					oPt[6] = new PointF(x + ftSize * 2f, y + ftSize);
					oPt[7] = new PointF(x + ftSize, y + ftSize / 2.0f);
				}
				else
				{
					// fOppositeDirection mirrors the sideways part of both hooks toward negative
					// x.
					oPt[0] = new PointF(x, y);
					oPt[1] = new PointF(x, y - ftSize);
					oPt[2] = new PointF(x - ftSize * 2f, y - ftSize);
					oPt[3] = new PointF(x - ftSize, y - ftSize / 2.0f);
					y = rUBB.Bottom + ftSideMargin;
					oPt[4] = new PointF(x, y);
					oPt[5] = new PointF(x, y + ftSize);
					oPt[6] = new PointF(x - ftSize * 2f, y + ftSize);
					oPt[7] = new PointF(x - ftSize, y + ftSize / 2.0f);
				}
				// Vertical labels sit left of each hook, the top one two margins left of its start
				// and the bottom one a single margin left.
				xCoord = xRef + oPt[0].X - ftSideMargin * 2f;
				yCoord = yRef + oPt[0].Y;
				xdCoord = xRef + oPt[4].X - ftSideMargin;
				ydCoord = yRef + oPt[4].Y;
			}
			else if (ftTgAlpha == float.PositiveInfinity)
			{
				// A positive infinite tangent places the hooks left and right of the frame at the
				// given y, with the sideways part going up toward negative y.
				x = rUBB.Left - ftSideMargin;
				oPt[0] = new PointF(x, y);
				oPt[1] = new PointF(x - ftSize, y);
				oPt[2] = new PointF(x - ftSize, y - ftSize * 2f);
				oPt[3] = new PointF(x - ftSize / 2.0f, y - ftSize);
				x = rUBB.Right + ftSideMargin;
				oPt[4] = new PointF(x, y);
				oPt[5] = new PointF(x + ftSize, y);
				oPt[6] = new PointF(x + ftSize, y - ftSize * 2f);
				oPt[7] = new PointF(x + ftSize / 2.0f, y - ftSize);
				xCoord = xRef + oPt[0].X;
				// Labels are written one margin above the start of each hook.
				yCoord = yRef + oPt[0].Y - ftSideMargin;
				xdCoord = xRef + oPt[4].X;
				ydCoord = yRef + oPt[4].Y - ftSideMargin;
			}
			else if (ftTgAlpha == float.NegativeInfinity)
			{
				// A negative infinite tangent uses the same left-and-right layout with the hooks
				// turned down toward positive y.
				x = rUBB.Left - ftSideMargin;
				oPt[0] = new PointF(x, y);
				oPt[1] = new PointF(x - ftSize, y);
				oPt[2] = new PointF(x - ftSize, y + ftSize * 2f);
				oPt[3] = new PointF(x - ftSize / 2.0f, y + ftSize);
				x = rUBB.Right + ftSideMargin;
				oPt[4] = new PointF(x, y);
				oPt[5] = new PointF(x + ftSize, y);
				oPt[6] = new PointF(x + ftSize, y + ftSize * 2f);
				oPt[7] = new PointF(x + ftSize / 2.0f, y + ftSize);
				xCoord = xRef + oPt[0].X;
				yCoord = yRef + oPt[0].Y - ftSideMargin;
				xdCoord = xRef + oPt[4].X;
				ydCoord = yRef + oPt[4].Y - ftSideMargin;
			}
			// Both ends carry the same text, sName, centred on the computed point.
			g.DrawString(sName, f.Get(), b, xCoord, yCoord, sf);
			g.DrawString(sName, f.Get(), b, xdCoord, ydCoord, sf);
			// Three segments per end: oPt[i] to oPt[i+1] for the first hook and oPt[4+i] to
			// oPt[5+i] for the second, all offset by the reference point.
			for (int i = 0; i < 3; i++)
			{
				g.DrawLine(p.Get(CPen.EState.ES_Normal, 0.0f), xRef + oPt[i].X, yRef + oPt[i].Y, xRef + oPt[i + 1].X, yRef + oPt[i + 1].Y);
				g.DrawLine(p.Get(CPen.EState.ES_Normal, 0.0f), xRef + oPt[4 + i].X, yRef + oPt[4 + i].Y, xRef + oPt[5 + i].X, yRef + oPt[5 + i].Y);
			}
		}
	}
}
