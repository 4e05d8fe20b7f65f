using System;
using System.Windows;

namespace BraveRex.Controls.Primitives
{
	/// <summary>Describes the direction of a label shift.</summary>
	public enum ShiftDirection
	{
		/// <summary>Indicates no direction for the shift.</summary>
		None = 0,
		/// <summary>Indicates label will be shifted to the left.</summary>
		Left = 1,
		/// <summary>Indicates label will be shifted to the top-left.</summary>
		TopLeft = 2,
		/// <summary>Indicates label will be shifted to the top.</summary>
		Top = 3,
		/// <summary>Indicates label will be shifted to the top-right.</summary>
		TopRight = 4,
		/// <summary>Indicates label will be shifted to the right.</summary>
		Right = 5,
		/// <summary>Indicates label will be shifted to the bottom-right.</summary>
		BottomRight = 6,
		/// <summary>Indicates label will be shifted to the bottom.</summary>
		Bottom = 7,
		/// <summary>Indicates label will be shifted to the bottom-left.</summary>
		BottomLeft = 8,
		/// <summary>Indicates label will be shifted away from the left side (to the left).</summary>
		FromLeft = Left,
		/// <summary>Indicates label will be shifted away from the right side (to the right).</summary>
		FromRight = Right,
		/// <summary>Indicates label will be shifted up.</summary>
		Up = Top,
		/// <summary>Indicates label will be shifted down.</summary>
		Down = Bottom,
		/// <summary>Indicates label will be shifted outward, away from the section's column (to the left).</summary>
		Outward = Left,
		/// <summary>Indicates label will be shifted inward, toward the section's column (to the right).</summary>
		Inward = Right
	}

	/// <summary>Responsible to provide label functionality.</summary>
	public interface ILabel
	{
		/// <summary>Occurs when label has been shifted.</summary>
		event EventHandler<LabelShiftedEventArgs> Shifted;

		/// <summary>Gets or sets the text of the label.</summary>
		string Text { get; set; }
		/// <summary>Gets or sets the start point for the label positioning.</summary>
		Point StartPoint { get; set; }
		/// <summary>Gets or sets the end point for the label positioning.</summary>
		Point EndPoint { get; set; }
		/// <summary>Gets or sets the total height of the areas where this label can be placed.</summary>
		double AreaHeight { get; set; }
		/// <summary>Gets or sets the shift direction.</summary>
		ShiftDirection ShiftDirection { get; set; }
		/// <summary>Gets or sets the horizontal alignment of the label.</summary>
		HorizontalAlignment HorizontalAlignment { get; set; }
		/// <summary>Gets or sets the vertical alignment of the label.</summary>
		VerticalAlignment VerticalAlignment { get; set; }
	}

	/// <summary>Responsible to represent a label shape part.</summary>
	public interface ILabelShapePart : IShapePart
	{
		/// <summary>Gets or sets the text of this label.</summary>
		string Text { get; set; }
	}
}
