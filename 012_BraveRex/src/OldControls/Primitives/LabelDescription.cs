/*
 * Describes a label drawn between a start point and an end point, holding its text, shift mode, a
 * default alignment and a separately editable current alignment. The edit methods update these
 * values and raise Changed so listeners can react. SpaceChanged is raised separately, only when
 * the squared distance between the points or the CurrentWidth value actually changes.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.OldControls.Primitives;

public class LabelDescription
{
	/// <summary>
	/// Squared distance between the points, cached so Edit can tell whether the available space
	/// changed without taking a square root.
	/// </summary>
	private double _lengthSquared;

	private double _currentWidth;

	/// <summary>
	/// Occurs when the points, alignment or shift of the label change.
	/// </summary>
	/// <exclude />
	public event EventHandler Changed;

	/// <summary>
	/// Occurs when space of the source element is changed.
	/// </summary>
	/// <exclude />
	public event EventHandler SpaceChanged;

	/// <exclude />
	public string Text { get; private set; }

	/// <exclude />
	public Point StartPoint { get; private set; }

	/// <exclude />
	public Point EndPoint { get; private set; }

	/// <exclude />
	public ShiftOffset ShiftAlignment { get; protected set; }

	/// <exclude />
	public AlignmentX AlignmentX { get; protected set; }

	/// <exclude />
	public AlignmentY AlignmentY { get; protected set; }

	/// <exclude />
	protected internal AlignmentX CurrentAlignmentX { get; protected set; }

	/// <exclude />
	protected internal AlignmentY CurrentAlignmentY { get; protected set; }

	/// <exclude />
	public Duration AnimationDuration { get; protected set; }

	/// <exclude />
	public double CurrentWidth
	{
		get
		{
			return _currentWidth;
		}
		set
		{
			// Exact comparison, so setting the same width again raises no SpaceChanged.
			if (_currentWidth != value)
			{
				_currentWidth = value;
				OnSpaceChanged();
			}
		}
	}

	/// <exclude />
	public LabelDescription(string text, Point startPoint, Point endPoint, AlignmentX alignmentX, AlignmentY alignmentY, ShiftOffset shiftAlignment = ShiftOffset.Auto)
	{
		Text = text;
		StartPoint = startPoint;
		EndPoint = endPoint;
		ShiftAlignment = shiftAlignment;
		_lengthSquared = (endPoint - startPoint).LengthSquared;
		// The default and current alignment start out equal; ResetAlignment later returns the
		// current pair to these defaults.
		AlignmentX alignmentX2 = (CurrentAlignmentX = alignmentX);
		AlignmentX = alignmentX2;
		AlignmentY alignmentY2 = (CurrentAlignmentY = alignmentY);
		AlignmentY = alignmentY2;
	}

	/// <exclude />
	public void Edit(Point startPoint, Point endPoint, Duration animationDuration = default(Duration))
	{
		StartPoint = startPoint;
		EndPoint = endPoint;
		AnimationDuration = animationDuration;
		// Changed fires on each Edit, even if the points are unchanged, while SpaceChanged follows
		// only for a new length: moving (0,0)-(3,4) to (1,1)-(4,5) keeps 25 and raises nothing
		// more.
		OnChanged();
		double lengthSquared = (endPoint - startPoint).LengthSquared;
		if (_lengthSquared != lengthSquared)
		{
			_lengthSquared = lengthSquared;
			OnSpaceChanged();
		}
	}

	/// <exclude />
	public void EditCurrentAlignment(AlignmentX currentAlignmentX, AlignmentY currentAlignmentY)
	{
		CurrentAlignmentX = currentAlignmentX;
		CurrentAlignmentY = currentAlignmentY;
		OnChanged();
	}

	/// <exclude />
	public void ResetAlignment()
	{
		CurrentAlignmentX = AlignmentX;
		CurrentAlignmentY = AlignmentY;
		// Clears the duration left by an earlier Edit.
		AnimationDuration = default(Duration);
		OnChanged();
	}

	/// <exclude />
	public void EditShiftAlignment(ShiftOffset shiftAlignment)
	{
		ShiftAlignment = shiftAlignment;
		OnChanged();
	}

	private void OnChanged()
	{
		if (Changed != null)
		{
			Changed(this, new EventArgs());
		}
	}

	private void OnSpaceChanged()
	{
		if (SpaceChanged != null)
		{
			SpaceChanged(this, new EventArgs());
		}
	}
}
