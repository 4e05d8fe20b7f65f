/*
 * Moves an extension line by a distance along its orientation's vector, shifting both connection
 * points and the LineGeometry by the same offset so they stay aligned.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using BraveRex.Controls.OldPrimitives;

namespace BraveRex.Extensions
{
	internal static class ExtensionLineExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Offset(this ExtensionLine line, double distance)
		{
			Vector direction = DimensionBase.GetExtensionLineVector(line.Orientation);
			Vector offset = direction * distance;

			var start = (Connector)line.ConnectionPoint1;
			start.SetPoint(start.GetPoint() + offset);

			var end = (Connector)line.ConnectionPoint2;
			end.SetPoint(end.GetPoint() + offset);

			// This cast throws if the geometry is not a LineGeometry.
			var geometry = (LineGeometry)line.Geometry;
			geometry.StartPoint += offset;
			geometry.EndPoint += offset;
		}
	}
}
