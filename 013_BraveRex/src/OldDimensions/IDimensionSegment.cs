using System.Windows;
using BraveRex.Controls.OldPrimitives;
using System.Windows.Media;

namespace OldDimensions
{
	/// <summary>
	/// Older segment form: no GeometryToAvoid or gap, but a fixed shift alignment and explicit line
	/// ends.
	/// </summary>
	internal interface IDimensionSegment
	{
		string Name { get; }

		string Text { get; }

		ShiftOffset ShiftAlignment { get; }

		KAKPJJEBDGMCHPNNBOKJDAJMJECOEFIOKMPC ConnectionPoint1 { get; set; }

		KAKPJJEBDGMCHPNNBOKJDAJMJECOEFIOKMPC ConnectionPoint2 { get; set; }

		ExtensionLine ExtensionLine1 { get; set; }

		ExtensionLine ExtensionLine2 { get; set; }

		Vector Vector { get; }

		Vector Orientation { get; }

		LineGeometry Geometry { get; }

		/// <summary>
		/// Moves the connection points by offset; returns whether anything changed.
		/// </summary>
		bool RearrangeConnectionPoints(double offset);

		/// <summary>
		/// Start and end of the drawn dimension line, which may differ from the connection points.
		/// </summary>
		Point LineStartPoint { get; }

		Point LineEndPoint { get; }
	}
}
