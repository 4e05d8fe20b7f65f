using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.Primitives
{
	/// <summary>
	/// Dimension segment bounded by two connection points, each with an optional extension line.
	/// </summary>
	internal interface IDimension
	{
		string Name { get; }

		string Text { get; }

		ConnectionPoint ConnectionPoint1 { get; set; }

		ConnectionPoint ConnectionPoint2 { get; set; }

		ExtensionLine ExtensionLine1 { get; set; }

		ExtensionLine ExtensionLine2 { get; set; }

		Vector Vector { get; }

		Vector Orientation { get; }

		/// <summary>
		/// Area that label placement should keep clear of.
		/// </summary>
		Rect GeometryToAvoid { get; }

		LineGeometry Geometry { get; }

		/// <summary>
		/// Sets Vector and derives Orientation from it.
		/// </summary>
		void SetVectorAndOientations(Vector vector);

		void InitializeDimensionSegment();

		/// <summary>
		/// Moves the connection points by offset, keeping gap between them; returns whether
		/// anything changed.
		/// </summary>
		bool RearrangeConnectionPoints(double offset, double gap);
	}
}
