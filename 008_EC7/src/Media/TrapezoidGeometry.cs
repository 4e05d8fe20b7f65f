using System.Windows;
using System.Windows.Media;
using BraveRex.Media;

namespace EC7.Media
{
	/// <summary>
	/// Represents geometry in the shape of a trapezoid.
	/// </summary>
	public class TrapezoidGeometry : GeometryBaseImpl
	{
		/// <summary>
		/// Identifies the <see cref="Rect1"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty Rect1Property = DependencyProperty.Register("Rect1", typeof(Rect), typeof(TrapezoidGeometry), new UIPropertyMetadata(default(Rect), (s, e) => ((TrapezoidGeometry)s).OnRect1Changed((Rect)e.OldValue, (Rect)e.NewValue)));

		/// <summary>
		/// Invoked whenever the <see cref="Rect1"/> property is changed.
		/// </summary>
		/// <param name="oldValue">The old value of <see cref="Rect1"/>.</param>
		/// <param name="newValue">The new value of <see cref="Rect1"/>.</param>
		protected virtual void OnRect1Changed(Rect oldValue, Rect newValue) { Prepare(newValue, this.Rect2, this.Side); }

		/// <summary>
		/// Gets or sets the rect for the first side of the trapezoid.
		/// </summary>
		public Rect Rect1
		{
			get { return (Rect)GetValue(Rect1Property); }
			set { SetValue(Rect1Property, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Rect2"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty Rect2Property = DependencyProperty.Register("Rect2", typeof(Rect), typeof(TrapezoidGeometry), new UIPropertyMetadata(default(Rect), (s, e) => ((TrapezoidGeometry)s).OnRect2Changed((Rect)e.OldValue, (Rect)e.NewValue)));

		/// <summary>
		/// Invoked whenever the <see cref="Rect2"/> property is changed.
		/// </summary>
		/// <param name="oldValue">The old value of <see cref="Rect2"/>.</param>
		/// <param name="newValue">The new value of <see cref="Rect2"/>.</param>
		protected virtual void OnRect2Changed(Rect oldValue, Rect newValue) { Prepare(this.Rect1, newValue, this.Side); }

		/// <summary>
		/// Gets or sets the rect for the second side of the trapezoid.
		/// </summary>
		public Rect Rect2
		{
			get { return (Rect)GetValue(Rect2Property); }
			set { SetValue(Rect2Property, value); }
		}

		/// <summary>
		/// Identifies the <see cref="Side"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SideProperty = DependencyProperty.Register("Side", typeof(TrapezoidSide), typeof(TrapezoidGeometry), new UIPropertyMetadata(TrapezoidSide.Bottom, (s, e) => ((TrapezoidGeometry)s).OnSideChanged((TrapezoidSide)e.OldValue, (TrapezoidSide)e.NewValue)));

		/// <summary>
		/// Invoked whenever the <see cref="Side"/> property is changed.
		/// </summary>
		/// <param name="oldValue">The old value of <see cref="Side"/>.</param>
		/// <param name="newValue">The new value of <see cref="Side"/>.</param>
		protected virtual void OnSideChanged(TrapezoidSide oldValue, TrapezoidSide newValue) { Prepare(this.Rect1, this.Rect2, newValue); }

		/// <summary>
		/// Gets or sets which edges of the two rectangles the <see cref="TrapezoidGeometry"/> joins.
		/// </summary>
		public TrapezoidSide Side
		{
			get { return (TrapezoidSide)GetValue(SideProperty); }
			set { SetValue(SideProperty, value); }
		}

		/// <summary>
		/// Required by Freezable so clones and frozen copies are created as TrapezoidGeometry; the
		/// dependency property values are then copied by the framework.
		/// </summary>
		protected override Freezable CreateInstanceCore() => new TrapezoidGeometry();

		/// <summary>
		/// Each change handler passes its own new value and reads the other two from properties,
		/// because the changed property is already updated when its callback runs.
		/// </summary>
		private void Prepare(Rect rect1, Rect rect2, TrapezoidSide side)
		{
			Point point1, point2, point3, point4;
			// The StreamGeometry field is reopened each time; opening a
			// StreamGeometry context replaces its previous content, so each call rebuilds the
			// outline from scratch rather than appending to it.
			using (var context = geometry.Open())
			{
				switch (side)
				{
					case TrapezoidSide.Top:
						point1 = rect1.TopLeft;
						point2 = rect1.TopRight;
						point3 = rect2.TopRight;
						point4 = rect2.TopLeft;
						break;
					// The Bottom case orders its corners differently from the other sides (rect1,
					// rect2, rect2, rect1), but the four points still go around the outline
					// without crossing.
					case TrapezoidSide.Bottom:
						point1 = rect1.BottomLeft;
						point2 = rect2.BottomLeft;
						point3 = rect2.BottomRight;
						point4 = rect1.BottomRight;
						break;
					case TrapezoidSide.Right:
						point1 = rect1.TopRight;
						point2 = rect1.BottomRight;
						point3 = rect2.BottomRight;
						point4 = rect2.TopRight;
						break;
					case TrapezoidSide.Left:
						point1 = rect1.BottomLeft;
						point2 = rect1.TopLeft;
						point3 = rect2.TopLeft;
						point4 = rect2.BottomLeft;
						break;
					// An undefined TrapezoidSide value collapses all four corners onto the origin,
					// giving an empty outline instead of throwing.
					default:
						point1 = point2 = point3 = point4 = default(Point);
						break;
				}
				// The figure is filled and closed, so the edge from point4 back to point1 is drawn
				// implicitly and only three LineTo calls are needed.
				context.BeginFigure(point1, true, true);
				context.LineTo(point2, true, true);
				context.LineTo(point3, true, true);
				context.LineTo(point4, true, true);
			}
		}
	}
}
