using System;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BraveRex.Media.Animation
{
	/// <summary>
	/// Base of the animations that animate a PointCollection: hands the clock's values to the typed
	/// GetCurrentValueCore.
	/// </summary>
	public abstract class PointCollectionAnimationBase : AnimationTimeline
	{
		public override Type TargetPropertyType
		{
			get { return typeof(PointCollection); }
		}

		public sealed override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
		{
			if (animationClock == null)
			{
				throw new ArgumentNullException(nameof(animationClock));
			}
			// A stopped clock leaves the property at its destination value.
			if (animationClock.CurrentState == ClockState.Stopped)
			{
				return defaultDestinationValue;
			}
			return GetCurrentValueCore((PointCollection)defaultOriginValue, (PointCollection)defaultDestinationValue, animationClock);
		}

		protected abstract PointCollection GetCurrentValueCore(PointCollection defaultOriginValue, PointCollection defaultDestinationValue, AnimationClock animationClock);
	}
}
