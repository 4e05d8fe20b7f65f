/*
 * Point-collection key frame that eases its interpolation with a Bezier KeySpline. GetProgress
 * remaps the linear progress within this frame's segment through the spline curve.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using System.Windows.Media.Animation;

namespace BraveRex.Media.Animation {
	public sealed class SplinePointCollectionKeyFrame: NonDiscretePointCollectionKeyFrame {

	
		#region  KeySpline

		public KeySpline KeySpline {
			get {
				return ((KeySpline)(this.GetValue(KeySplineProperty)));
			}
			set {
				this.SetValue(KeySplineProperty, value);
			}
		}


		public static readonly DependencyProperty KeySplineProperty;
		#endregion

		#region Methods

		protected override Freezable CreateInstanceCore() {
			return (new SplinePointCollectionKeyFrame());
		}


		/// <summary>
		/// Example: the default spline has control points (0,0) and (1,1), which form a straight
		/// line, so an input of 0.5 returns 0.5.
		/// </summary>
		protected override Double GetProgress(Double keyFrameProgress) {
			return (KeySpline.GetSplineProgress(keyFrameProgress));
		}


		static SplinePointCollectionKeyFrame() {
			KeySplineProperty = DependencyProperty.Register("KeySpline", typeof(KeySpline), typeof(SplinePointCollectionKeyFrame), new PropertyMetadata(new KeySpline(0.0, 0.0, 1.0, 1.0)));
		}
		#endregion
	}
}
