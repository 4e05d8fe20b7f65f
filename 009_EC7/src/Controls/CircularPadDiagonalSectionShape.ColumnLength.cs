/*
 * Updates the shape's l1 and b1 sizes. Each new value is passed through ScaleValue, stored in the
 * shared data record, and then the old and new stored values are passed to a two-argument handler.
 * For l1 that handler rebuilds ColumnRect. OnCoerceb1 returns whatever CoerceDimension gives for
 * b1.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace EC7.Controls
{
	public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Onl1Changed(double value)
		{
			double newValue = ScaleValue(value);
			// The old value has to be read before data.l1 is overwritten so that the notification
			// can carry both values.
			double oldValue = (double)data.l1;
			data.l1 = newValue;
			RaiseL1Changed(this, oldValue, newValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Onl1Changed(double oldValue, double newValue)
		{
			// data.l1 already holds newValue; a round column keeps its r1 size.
			ColumnRect = CalculateColumn();
		}

		public double l1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (double)GetValue(l1Property); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SetValue(l1Property, value); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static object OnCoerceb1(DependencyObject o, object value)
		{
			return CoerceDimension((double)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static void Onb1Changed(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			// If o is not this shape type, the change is ignored.
			CircularPadDiagonalSectionShape shape = o as CircularPadDiagonalSectionShape;
			if (shape != null)
			{
				shape.Onb1Changed((double)e.NewValue);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Onb1Changed(double newValue)
		{
			double value = ScaleValue(newValue);
			// Both values passed on are scaled, because the old one comes from data.
			double oldValue = (double)data.b1;
			data.b1 = value;
			Onb1Changed(oldValue, value);
		}
	}
}
