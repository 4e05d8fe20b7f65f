using System;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Extensions
{
	/// <summary>
	/// Vector helpers the geometries and shapes use.
	/// </summary>
	public static class VectorExtensions
	{
		/// <summary>
		/// The unit vector of the same direction; a zero vector gives NaN components, as Vector.Normalize does.
		/// </summary>
		public static Vector Normalise(this Vector vector)
		{
			vector.Normalize();
			return vector;
		}

		/// <summary>
		/// Rounds both components to the given number of fractional digits.
		/// </summary>
		public static Vector Round(this Vector vector, int digits)
		{
			return new Vector(Math.Round(vector.X, digits), Math.Round(vector.Y, digits));
		}
	}

	/// <summary>
	/// Transform helpers the geometries and shapes use.
	/// </summary>
	public static class TransformExtensions
	{
		/// <summary>
		/// Transforms a vector: the transform's matrix without its translation.
		/// </summary>
		public static Vector Transform(this Transform transform, Vector vector)
		{
			return transform.Value.Transform(vector);
		}
	}
}
