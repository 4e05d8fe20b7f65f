/*
 * Declares the shared base for break elements, holding one break definition and the XML include
 * list that lets the serializer recognise its on-edge and internal subclasses.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Math;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	[XmlInclude(typeof(CElement_BreakingPart_OnEdge))]
	[XmlInclude(typeof(CElement_BreakingPart_Internal))]

	public class CElement_BreakingPart: CElement_Simple
	{
		public	CBreakingPart	data;	// ブレーク定義

		public CBreakingPart PropertyForSerialization_data{ get { return( data ); } set { data = value; } }

		// コンストラクター：
		public CElement_BreakingPart() : base()
		{
			
		}
	}// end of public class CElement_BreakingPart:CElement
}
