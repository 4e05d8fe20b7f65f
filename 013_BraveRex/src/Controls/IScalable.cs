using System.Windows;

namespace BraveRex.Controls
{
	/// <summary>
	/// Responsible to provide a scalable functionality to components.
	/// </summary>
	public interface IScalable
	{
		/// <summary>Gets and sets a value representing the scale
		/// of component.</summary>
		double Scale { get; set; }
		/// <summary>Gets and sets a value representing the scale of the pixel
		/// in modeling coordinates.</summary>
		double PixelScale { get; set; }
		/// <summary>Gets the size of this component without applying any scale.</summary>
		Size OriginalSize { get; }
	}
}
