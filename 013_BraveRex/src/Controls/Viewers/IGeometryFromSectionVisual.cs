using System.Windows.Media;
using BraveRex.Controls.Primitives;

namespace BraveRex.Controls.Viewers
{
	/// <summary>
	/// Responsible to provides the line that represents the section of the
	/// <see cref="SectionVisual" />.
	/// </summary>
	public interface IGeometryFromSectionVisual
	{
		/// <summary>Gets the line that represents the section.</summary>
		DrawingVisual LineVisual { get; }
		/// <summary>Gets the label1 <see cref="LabelShapePart" />.</summary>
		LabelShapePart Label1 { get; }
		/// <summary>Gets the label2 <see cref="LabelShapePart" />.</summary>
		LabelShapePart Label2 { get; }
	}
}
