/*
 * A triangle element built from a caller's list of points, an outline pen, a fill flag and a
 * brush. The constructor appends the points to the inherited coPts list and stores fFilled.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing.Graphical_elements 
{
	public class CElement_Triangle : CElement_Shape
	{
		public CElement_Triangle()
		{
		}

		public CElement_Triangle(string sName, IPhysicalScalable oPnt, System.Collections.Generic.List<PointF> coPts, CPen p, bool fFilled, CBrush b)
			: base(sName, oPnt, p, b)
		{
			this.coPts.AddRange(coPts);
			this.fFilled = fFilled;
		}

        public override void Draw(System.Drawing.Graphics g, float ftScale)
        {
        }

        public override void Print(System.Drawing.Graphics g, float ftScale)
        {
        }
    }
}
