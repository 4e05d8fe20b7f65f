/*
 * Draws a text string at an owning point, offset by RefPt. It draws either on screen, using the
 * point's current scaling, or on a printer page, using the point's physical coordinates. The text,
 * font and brush come from public fields that XML serialization also fills.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Object_properties;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
    public class CElement_Text : CElement
    {
        public String sValue;
        public CFont oFont;
        public PointF RefPt;
        #region Property adapters for serialization (ignore these)
		public String PropertyForSerialization_sValue		{ get { return sValue; } set { sValue = value; } }
		public CFont PropertyForSerialization_oFont			{ get { return oFont; } set { oFont = value; } }
		public PointF PropertyForSerialization_RefPt		{ get { return RefPt; } set { RefPt = value; } }
        #endregion

        public CElement_Text()
        {
        }

        public CElement_Text(string sName, IPhysicalScalable oPnt, string sValue, PointF RefPt, CFont oFont, CBrush b)
            : base(sName, oPnt, null, b)
        {
            this.sValue = sValue;
            this.RefPt = RefPt;
            this.oFont = oFont;
        }

        public override void Draw(System.Drawing.Graphics g, float ftScale)
        {
            // The screen position is pt plus RefPt multiplied by both factors from oPnt; the
            // ftScale argument is not used here.
            float ftScaleActual = oPnt.GetActualScreenScale();
            float ftScaleInverse = oPnt.GetRealConversionFactor();
            PointF pt = oPnt.GetAbsoluteScreenCoordinates();

            StringFormat oSF=new StringFormat();
            // Center alignment centres the text horizontally on the computed x, while y stays the
            // top of the text.
            oSF.Alignment = StringAlignment.Center;
            
            g.DrawString(sValue, oFont.Get(), b.Get(), pt.X + RefPt.X * ftScaleActual * ftScaleInverse, pt.Y + RefPt.Y * ftScaleActual * ftScaleInverse, oSF);
        }

        public override void Print(System.Drawing.Graphics g, float ftScale)
        {
            StringFormat oSF=new StringFormat();
            oSF.Alignment = StringAlignment.Center;

            // RefPt is added before scaling, so the print position is (pt + RefPt) * 1/0.254; for
            // example, a sum of 10 gives about 39.37.
            float ftScaleActual = 1f/0.254f;
            PointF pt = oPnt.GetAbsolutePhysicalCoordinates();
            g.DrawString(sValue, oFont.Get(), b.Get(), (pt.X + RefPt.X) * ftScaleActual, (pt.Y + RefPt.Y) * ftScaleActual, oSF);
        }

    }
}
