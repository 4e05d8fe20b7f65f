/*
 * Defines the internal break element as a subclass of the break base with a parameterless
 * constructor; its drawing and printing methods have empty bodies, so calling them draws nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Math;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	public class CElement_BreakingPart_Internal: CElement_BreakingPart
	{
		// コンストラクター：
		public CElement_BreakingPart_Internal() : base()
		{
			
		}
		
		// PNG描画
		public virtual void Draw( Graphics g, float ftScale )
		{
		}
		
		public virtual void Print( Graphics g, float ftScale )
		{
		}
	}// end of public class CElement_BreakingPart_Internal:CElement_BreakingPart
}
