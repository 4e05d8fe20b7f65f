/*
 * Interpolates a WPF point collection point by point, driven by an animation clock. On each frame,
 * GetCurrentValueCore builds the target points from To, otherwise from the start points plus By,
 * otherwise from the default destination. It then blends the start and target points by clock
 * progress into one of two reused collections. Optionally it adds the default origin and
 * whole-iteration offsets. Output length is the smaller of the start and target lengths, and any
 * extra points are dropped.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BraveRex.Media.Animation
{
	#region PointCollectionAnimation

	public class PointCollectionAnimation : PointCollectionAnimationBase
	{
		/// <summary>
		/// Scratch list of target points, cleared and rebuilt on every call to GetCurrentValueCore.
		/// </summary>
		private PointCollection _targetPoints = new PointCollection();
		private PointCollection _alternateBuffer = new PointCollection();
		private PointCollection _primaryBuffer = new PointCollection();
		/// <summary>
		/// Flips on each call, so results alternate between the two buffers. Each call returns a
		/// different collection object from the previous call, and the one returned two calls
		/// earlier is cleared and refilled.
		/// </summary>
		private bool _useAlternateBuffer;
		public PointCollectionAnimation()
		{
		}
		/// <summary>
		/// From and By stay unset, so the start points come from the default origin at run time.
		/// </summary>
		public PointCollectionAnimation(PointCollection toValue, Duration duration)
		{
			this.To = toValue;
			this.Duration = duration;
		}
		public PointCollection From
		{
			get
			{
				return (PointCollection)this.GetValue(PointCollectionAnimation.FromProperty);
			}
			set
			{
				this.SetValue(PointCollectionAnimation.FromProperty, value);
			}
		}
		public static DependencyProperty FromProperty;
		public PointCollection To
		{
			get
			{
				return (PointCollection)this.GetValue(PointCollectionAnimation.ToProperty);
			}
			set
			{
				this.SetValue(PointCollectionAnimation.ToProperty, value);
			}
		}
		public static DependencyProperty ToProperty;
		public PointCollection By
		{
			get
			{
				return (PointCollection)this.GetValue(PointCollectionAnimation.ByProperty);
			}
			set
			{
				this.SetValue(PointCollectionAnimation.ByProperty, value);
			}
		}
		public static DependencyProperty ByProperty;
		public bool IsAdditive
		{
			get
			{
				return (bool)this.GetValue(PointCollectionAnimation.IsAdditiveProperty);
			}
			set
			{
				this.SetValue(PointCollectionAnimation.IsAdditiveProperty, value);
			}
		}
		public bool IsCumulative
		{
			get
			{
				return (bool)this.GetValue(PointCollectionAnimation.IsCumulativeProperty);
			}
			set
			{
				this.SetValue(PointCollectionAnimation.IsCumulativeProperty, value);
			}
		}
		protected override Freezable CreateInstanceCore()
		{
			return new PointCollectionAnimation();
		}
		protected override PointCollection GetCurrentValueCore(PointCollection defaultOriginValue, PointCollection defaultDestinationValue, AnimationClock animationClock)
		{
			double? currentProgress = animationClock.CurrentProgress;
			// When the clock reports no progress, null is returned instead of a collection.
			if (!currentProgress.HasValue)
			{
				return null;
			}
			double progress = animationClock.CurrentProgress.Value;

			// The start points are From when it is set, otherwise the value passed in as the
			// default origin.
			PointCollection source = this.From ?? defaultOriginValue;
			this._targetPoints.Clear();
			if (this.To != null)
			{
				foreach (Point point in this.To)
				{
					this._targetPoints.Add(point);
				}
			}
			else if (this.By != null)
			{
				// By pairs with the start points index by index. Start (1,1) plus By (2,3) gives
				// target (3,4), and extra points in the longer list are ignored.
				int byCount = Math.Min(source.Count, this.By.Count);
				for (int i = 0; i < byCount; i++)
				{
					this._targetPoints.Add(new Point(source[i].X + this.By[i].X, source[i].Y + this.By[i].Y));
				}
			}
			else
			{
				foreach (Point point in defaultDestinationValue)
				{
					this._targetPoints.Add(point);
				}
			}

			PointCollection result = this._useAlternateBuffer ? this._alternateBuffer : this._primaryBuffer;
			this._useAlternateBuffer = !this._useAlternateBuffer;
			result.Clear();

			// Linear blend per coordinate: progress 0.25 from (0,0) to (8,4) gives (2,1).
			int count = Math.Min(source.Count, this._targetPoints.Count);
			for (int i = 0; i < count; i++)
			{
				double x = (1.0 - progress) * source[i].X + progress * this._targetPoints[i].X;
				double y = (1.0 - progress) * source[i].Y + progress * this._targetPoints[i].Y;
				result.Add(new Point(x, y));
			}

			// The default origin is added point by point only when From is set together with To or
			// By. In every other case the default origin already serves as the start.
			if (this.IsAdditive && this.From != null && (this.To != null || this.By != null))
			{
				int additiveCount = Math.Min(result.Count, defaultOriginValue.Count);
				for (int i = 0; i < additiveCount; i++)
				{
					Point point = result[i];
					point.X += defaultOriginValue[i].X;
					point.Y += defaultOriginValue[i].Y;
					result[i] = point;
				}
			}

			if (this.IsCumulative)
			{
				int? currentIteration = animationClock.CurrentIteration;
				if (currentIteration.HasValue)
				{
					int iteration = animationClock.CurrentIteration.Value;
					for (int i = 0; i < result.Count; i++)
					{
						Point point = result[i];
						// Each completed iteration shifts the point by one full span. Iteration 3
						// from (0,0) to (8,4) adds 2 × (8,4) = (16,8), and iteration 1 adds
						// nothing.
						point.X += (iteration - 1) * (this._targetPoints[i].X - source[i].X);
						point.Y += (iteration - 1) * (this._targetPoints[i].Y - source[i].Y);
						result[i] = point;
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Registers the three collection properties with null defaults, which is what makes
		/// GetCurrentValueCore fall back to the default origin and destination.
		/// </summary>
		static PointCollectionAnimation()
		{
			PointCollectionAnimation.FromProperty = DependencyProperty.Register("From", typeof(PointCollection), typeof(PointCollectionAnimation), new PropertyMetadata(null));
			PointCollectionAnimation.ToProperty = DependencyProperty.Register("To", typeof(PointCollection), typeof(PointCollectionAnimation), new PropertyMetadata(null));
			PointCollectionAnimation.ByProperty = DependencyProperty.Register("By", typeof(PointCollection), typeof(PointCollectionAnimation), new PropertyMetadata(null));
		}
	}

	#endregion
}
