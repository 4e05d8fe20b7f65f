using System.Windows;

namespace BraveRex.Controls.Primitives
{
	/// <summary>Responsible to provide an <see cref="IShapePart"/> for its visual element.</summary>
	public interface IShapePartProvider
	{
		/// <summary>
		/// Returns an <see cref="IShapePart"/> for the specified <paramref name="visualPart"/>.
		/// </summary>
		IShapePart GetShapePart(DependencyObject visualPart);
	}
}
