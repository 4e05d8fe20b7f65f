/*
 * Input gesture matching mouse-wheel events, either all of them or only those turning in one
 * direction.
 */
using System.Windows.Input;

namespace BraveRex.Controls.Input
{
	public class MouseWheelGesture : MouseGesture
	{
		public MouseWheelGesture()
		{
		}

		public MouseWheelGesture(MouseWheelDirection direction)
		{
			MouseWheelDirection = direction;
		}

		public MouseWheelDirection MouseWheelDirection { get; set; }

		public override bool Matches(object targetElement,InputEventArgs inputEventArgs)
		{
			var e = inputEventArgs as MouseWheelEventArgs;
			if (e==null)
				return false;

			// A direction left at its default enum value matches any wheel event, whatever its
			// sign.
			if (this.MouseWheelDirection == default(MouseWheelDirection))
				return true;
			
			switch (this.MouseWheelDirection)
			{
					case MouseWheelDirection.WheelUp:
						if (e.Delta > 0)
							return true;
						break;
					case MouseWheelDirection.WheelDown:
						if(e.Delta < 0)
							return true;
						break;		
			}

			// Also reached for a Delta of zero, which matches neither direction.
			return false;
		}
	}
}
