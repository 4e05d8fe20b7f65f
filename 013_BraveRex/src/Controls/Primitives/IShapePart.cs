using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.Primitives
{
	/// <summary>Responsible to represents a shape part.</summary>
	public interface IShapePart
	{
		/// <summary>Gets the name of this shape part.</summary>
		string Name { get; }
		/// <summary>Gets the visual element of this shape part.</summary>
		Visual Visual { get; }
		/// <summary>Gets bounds of the drawing rendering in <i><b>ContainerVisual</b></i> local coordinates.</summary>
		Rect Bounds { get; }
	}
}
