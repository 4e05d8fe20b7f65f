using BraveRex.TechnicalDrawing.Object_properties;
using System.Drawing;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
    /// <summary>
    /// A class to set up brush with solid colors.
    /// </summary>
    public class CBrush : BraveRex.TechnicalDrawing.Object_properties.CReferable, ITrackable
    {
        [System.Xml.Serialization.XmlIgnore]
        protected System.Drawing.Brush oBrush;
        [System.Xml.Serialization.XmlIgnore]
        protected ITracker oTracker;

        /// <summary>
        /// A brush color
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color c;
        /// <summary>
        /// Packed ARGB value, for example opaque red is 0xFFFF0000, which is -65536 as an int.
        /// </summary>
        public int cARGB;

        #region Property accessors for serialization

        public System.Drawing.Color PropertyForSerialization_BrushColor
        {
            get { return c; }
            set { c = value; }
        }
        public int PropertyForSerialization_cARGB
        {
            get { return cARGB; }
            set { cARGB = value; }
        }

        #endregion

        public CBrush()
        {
        }

        public CBrush(System.Drawing.Brush oBrush)
        {
            Replace(oBrush);
        }

        /// <summary>
        /// A solid brush in the colour of the pen's normal state.
        /// </summary>
        public CBrush(CPen p)
        {
            c = p.GetState(CPen.EState.ES_Normal).GetColour();
            cARGB = c.ToArgb();
        }

        /// <summary>
        /// This method returns a brush of the current color.
        /// </summary>
        /// <returns>A brush of the current color.</returns>
        public System.Drawing.Brush Get()
        {
            // The brush is created once and then cached; changing c or cARGB later does not affect
            // a brush that already exists.
            if (oBrush==null)
            {
                // Color.Empty compares unequal to a colour with the same ARGB value, so only an
                // unset c falls back to cARGB. A cARGB of 0 gives transparent black.
                if (this.c == System.Drawing.Color.Empty) c = System.Drawing.Color.FromArgb(cARGB);
                oBrush = new System.Drawing.SolidBrush(c);
            }
            return oBrush;
        }

        /// <summary>
        /// This method replaces the current brush with 'oNewBrush' and takes over its color.
        /// </summary>
        /// <param name="oNewBrush">The new solid brush.</param>
        public void Replace(System.Drawing.Brush oNewBrush)
        {
            // The cast throws InvalidCastException for anything other than a SolidBrush, and
            // throws NullReferenceException for null. In either case oBrush has already been
            // replaced.
            oBrush = oNewBrush;
            c = ((System.Drawing.SolidBrush)oBrush).Color;
            cARGB = c.ToArgb();
        }

        #region ITrackable Members

        public virtual void Bind(ITracker o)
        {
            oTracker = o;
        }

        public virtual int GetPropertiesCount()
        {
            // Reports one property, while GetPropertyT and GetProperty return nothing for any
            // index.
            return 1;
        }

        public virtual EPropT GetPropertyT(int Ix)
        {
            return EPropT.EPropT_Unknown;
        }

        public virtual void SetProperty(int Ix, CProp o)
        {
        }

        public virtual CProp GetProperty(int Ix)
        {
            return null;
        }
    #endregion
    }
}
