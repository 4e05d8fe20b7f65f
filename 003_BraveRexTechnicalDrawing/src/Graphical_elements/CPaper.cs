//============================================================================
/// <summary> 
/// @brief: standard size of paper with margins
/// </summary>
//==========================================================================
using System.Drawing.Imaging;

using System.Drawing.Drawing2D;
using BraveRex.TechnicalDrawing.Math;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{	
	/// <summary>
	/// Holds one paper sheet's name, width (cx), height (cy) and four margins, all as public
	/// fields.
	/// </summary>
	public class CPaper
	{
		public string sName;
        /// <summary>
        /// Each PropertyForSerialization_ property reads and writes its public field directly, so a
        /// value set through either one is seen by the other.
        /// </summary>
        public string PropertyForSerialization_sName
        {
            get
            {
                return sName;
            }
            set
            {
                sName = value;
            }
        }
        public float PropertyForSerialization_cx
        {
            get
            {
                return cx;
            }
            set
            {
                cx = value;
            }
        }
        public float PropertyForSerialization_cy
        {
            get
            {
                return cy;
            }
            set
            {
                cy = value;
            }
        }
        public float PropertyForSerialization_ftMargin_Left
        {
            get
            {
                return ftMargin_Left;
            }
            set
            {
                ftMargin_Left = value;
            }
        }
        public float PropertyForSerialization_ftMargin_Right
        {
            get
            {
                return ftMargin_Right;
            }
            set
            {
                ftMargin_Right = value;
            }
        }
        public float PropertyForSerialization_ftMargin_Top
        {
            get
            {
                return ftMargin_Top;
            }
            set
            {
                ftMargin_Top = value;
            }
        }
        public float PropertyForSerialization_ftMargin_Bottom
        {
            get
            {
                return ftMargin_Bottom;
            }
            set
            {
                ftMargin_Bottom = value;
            }
        }


        public enum EOrientation { EO_Portrait, EO_Landscape };

        /// <summary>
        /// Sizes set by the three-argument constructor hold the converted value, marked there as
        /// millimetres; the parameterless constructor leaves them at zero.
        /// </summary>
        public float cx, cy;

        //Margins
		public float ftMargin_Left, ftMargin_Right,
			ftMargin_Top, ftMargin_Bottom;

        /// <summary>
        /// Leaves sName null and the size and all margins at zero, so the serialization properties
        /// can fill them in afterwards.
        /// </summary>
        public CPaper()
        {
        }
        public CPaper( string sName, float cx, float cy)
		{
            this.sName = sName;
			
			// The input is divided by 100 before conversion, so it is given in hundredths of the
			// imperial unit: cx = 850 passes 8.5 to the converter.
			this.cx = CMath.ImperialToMetric_Length(cx/100);// mm - metric
            this.cy = CMath.ImperialToMetric_Length(cy/100);// mm - metric
			
			// A new paper starts with no margins; call SetMargins afterwards to add them.
			SetMargins(0,0,0,0);
		}

		/// <summary>
		/// Stores all four values as given, with no unit conversion and no check against cx or cy.
		/// </summary>
		public void SetMargins(float ftMargin_Left, float ftMargin_Right,
			float ftMargin_Top, float ftMargin_Bottom) 
		{
			this.ftMargin_Left = ftMargin_Left;
			this.ftMargin_Right = ftMargin_Right;
			this.ftMargin_Top = ftMargin_Top;
			this.ftMargin_Bottom = ftMargin_Bottom;
		}
	}
}
