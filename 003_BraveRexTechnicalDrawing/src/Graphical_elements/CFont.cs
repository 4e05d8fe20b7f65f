/*
 * Pairs a GDI+ Font with serializable fields that describe it. Replace copies a live font into the
 * fields, and Get rebuilds the font from those fields on first use, which covers objects restored
 * by XML serialization, where oFont is ignored. The property accessors return Unknown or null for
 * every index.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Object_properties;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	public class CFont : CReferable, ITrackable
	{
    	[XmlIgnore]
		protected Font oFont;

		[XmlIgnore]
		protected ITracker oTracker;

        public string sFamilyName;
        public bool fBold;
        public bool fUnderline;
        public bool fVertical;
        public float ftSize;

        #region Property adapters for serialization (ignore these)
		public String PropertyForSerialization_sFamilyName		{ get { return sFamilyName; } set { sFamilyName = value; } }
		public bool PropertyForSerialization_fBold				{ get { return fBold; } set { fBold = value; } }
		public bool PropertyForSerialization_fUnderline			{ get { return fUnderline; } set { fUnderline = value; } }
		public bool PropertyForSerialization_fVertical			{ get { return fVertical; } set { fVertical = value; } }
		public float PropertyForSerialization_ftSize			{ get { return ftSize; } set { ftSize = value; } }
        #endregion

        public CFont()
		{
		}

		public CFont(Font oFont)
		{
			Replace(oFont);
		}

		public Font Get()
		{
			// The font is cached after it is first built, so later edits to the fields take effect
			// only through Replace.
			if (oFont == null)
			{
				// Regular is zero, so setting both flags yields Bold | Underline, and setting
				// neither yields Regular.
				oFont = new Font(sFamilyName, ftSize,
                    (fBold ? FontStyle.Bold : FontStyle.Regular) | (fUnderline ? FontStyle.Underline : FontStyle.Regular));
			}
			
			return oFont;
		}

		public void Replace(Font oNewFont)
		{
			oFont = oNewFont;
			// A null oNewFont throws here, after oFont has already been set to null.
			sFamilyName = oFont.FontFamily.Name;
			fBold = oFont.Bold;
			fUnderline = oFont.Underline;
            fVertical = oFont.GdiVerticalFont;
			ftSize = oFont.Size;
        }

		public virtual void Bind(ITracker o)
		{
			oTracker = o;
		}

		public virtual int GetPropertiesCount()
		{
			return 1;
		}
	
		public virtual EPropT GetPropertyT(int Ix)
		{
			if (Ix < 0)
			{
				return EPropT.EPropT_Unknown;
			}

			return EPropT.EPropT_Unknown;
		}

		public virtual void SetProperty(int Ix, CProp o)
		{
		}

		public virtual CProp GetProperty(int Ix)
		{
			if(Ix<0)
			{
				return null;
			}
			return null;
		}

	}
}
