/*
 * Defines a mouse gesture that matches wheel events by rotation direction, so wheel turns can be
 * bound to commands through WPF input bindings.
 */
namespace BraveRex.Controls.Input
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Runtime.CompilerServices;

    public class MouseWheelGesture : MouseGesture
	{
		#region Fields (1)

		private MouseWheelDirection mouseWheelDirection;

		#endregion Fields

		#region Properties (1)

		public MouseWheelDirection MouseWheelDirection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mouseWheelDirection;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				mouseWheelDirection = value;
			}
		}

		#endregion Properties

		#region Methods (1)

		// Public Methods (1) 

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Matches(
			Object targetElement,
			InputEventArgs inputEventArgs)
		{
			MouseWheelEventArgs args = inputEventArgs as MouseWheelEventArgs;
			if (args == null)
				return false;

			// None accepts every wheel event regardless of delta; neither modifier keys nor the
			// base MouseAction are checked anywhere in Matches.
			if (MouseWheelDirection == MouseWheelDirection.None)
				return true;

			// A zero delta matches neither direction, so it only passes under None.
			if (MouseWheelDirection == MouseWheelDirection.WheelDown && args.Delta < 0)
				return true;

			if (MouseWheelDirection == MouseWheelDirection.WheelUp && args.Delta > 0)
				return true;

			return false;
		}

		#endregion Methods
	}
}
