using System.Windows;

namespace BraveRex.Controls.Primitives
{
	internal static class VectorLengthExtensions
	{
		/// <summary>Returns a vector of the given length in the direction of <paramref name="vector"/>; a zero vector stays zero.</summary>
		public static Vector Lenghten(this Vector vector, double length)
		{
			double current = vector.Length;
			return current == 0.0 ? vector : vector * (length / current);
		}
	}
}
