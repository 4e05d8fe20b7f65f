using System.Windows.Media;
using BraveRex.Controls.Primitives;
using System.ComponentModel;

namespace BraveRex.Controls
{
	/// <summary>
	/// Responsible to manage a set of <see cref="IShapePart"/> objects.
	/// </summary>
	public interface IShapePartContainer<out T> : System.Collections.Generic.IEnumerable<T>
		where T : class, IShapePart
	{
		/// <summary>Gets the container visual.</summary>
		ContainerVisual Container { get; }
		/// <summary>
		/// Finds a <see cref="IShapePart"/> object with a specified value of it's <see cref="IShapePart"/>.Name.
		/// </summary>
		/// <param name="name">The name of the <see cref="IShapePart"/> to be found.</param>
		/// <returns>If found - the <see cref="IShapePart"/> object with a specified value;
		/// otherwise - null.</returns>
		T FindByName(string name);
		/// <summary>
		/// Finds a <see cref="IShapePart"/> object with a specified value of it's
		/// <see cref="IShapePart"/>.Visual property.
		/// </summary>
		/// <param name="visual">The <see cref="Visual"/> of the 
		/// <see cref="IShapePart"/> to be found.</param>
		/// <returns>If found - the <see cref="IShapePart"/> object 
		/// with a specified <see cref="Visual"/>; otherwise - null.</returns>
		T FindByVisual(Visual visual);
		/// <summary>
		/// Removes the specified <see cref="IShapePart"/> object from the collection.
		/// </summary>
		/// <param name="name">The name of the <see cref="IShapePart"/> to be removed.</param>
		bool RemoveByName(string name);
		/// <summary>
		/// Removes the specified <see cref="IShapePart"/> object from the collection.
		/// </summary>
		/// <param name="visual">The <see cref="Visual"/> of the <see cref="IShapePart"/> to be removed.</param>
		bool RemoveByVisual(Visual visual);
	}
}
