using System.Windows;
using System.Windows.Media;

using BraveRex.Dimensions;
using BraveRex.OldControls.Primitives;


namespace BraveRex.Extensions
{
	/// <summary>
	/// Provides extension methods for dimension lines.
	/// </summary>
	internal static class DimensionLineExtensions
	{
		#region Internal Methods

		/// <summary>
		/// Moves the dimension line, its connection points and its geometry
		/// along the extension line direction by the specified distance.
		/// </summary>
		internal static void Offset( this DimensionLine dimension, double distance )
		{
			Vector direction = DimensionBase.GetExtensionLineVector( dimension.Orientation );
			// A negative distance moves the line the opposite way along the extension direction.
			Vector offset = direction * distance;

			var point1 = dimension.ConnectionPoint1;
			point1.SetLocation( point1.GetLocation() + offset );

			var point2 = dimension.ConnectionPoint2;
			point2.SetLocation( point2.GetLocation() + offset );

			// The cast throws if the geometry is not a LineGeometry; both ends shift by the same
			// offset as the connection points.
			LineGeometry geometry = (LineGeometry)dimension.Geometry;
			geometry.StartPoint = geometry.StartPoint + offset;
			geometry.EndPoint = geometry.EndPoint + offset;
		}

		#endregion
	}
}
