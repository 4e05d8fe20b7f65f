/*
 * Animates a PointCollection through a list of key frames. Each frame's KeyTime is turned into an
 * offset within the active duration. The frame last before the clock's current time and the frame
 * first at or after it are picked, and the later one interpolates from the earlier one's value, or
 * from the base value when no frame lies before. The result is then shifted point by point: by the
 * base value when additive, and by the last frame's value and by AccumulationPoint for each
 * completed iteration. The natural duration comes from the largest TimeSpan key time, or one
 * second if there is none.
 */
namespace BraveRex.Media.Animation
{
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Child elements written in XAML go into KeyFrames, through the ContentProperty attribute and
    /// AddChild.
    /// </summary>
    [ContentProperty("KeyFrames")]
    public class PointCollectionAnimationUsingKeyFrames : PointCollectionAnimationBase, IKeyFrameAnimation, IAddChild
    {
        public static DependencyProperty KeyFramesProperty;
        public static DependencyProperty AccumulationPointProperty;

        public PointCollectionKeyFrameCollection KeyFrames
        {
            get => (PointCollectionKeyFrameCollection)GetValue(KeyFramesProperty);
            set => SetValue(KeyFramesProperty, value);
        }

        /// <summary>
        /// Exposes the same dependency property through the non-generic IList that
        /// IKeyFrameAnimation requires.
        /// </summary>
        IList IKeyFrameAnimation.KeyFrames
        {
            get => (PointCollectionKeyFrameCollection)GetValue(KeyFramesProperty);
            set => SetValue(KeyFramesProperty, value);
        }

        /// <summary>
        /// IsAdditive and IsCumulative reuse the dependency properties that AnimationTimeline
        /// already defines, rather than registering new ones.
        /// </summary>
        public bool IsAdditive
        {
            get => (bool)GetValue(AnimationTimeline.IsAdditiveProperty);
            set => SetValue(AnimationTimeline.IsAdditiveProperty, value);
        }

        public bool IsCumulative
        {
            get => (bool)GetValue(AnimationTimeline.IsCumulativeProperty);
            set => SetValue(AnimationTimeline.IsCumulativeProperty, value);
        }

        public Point AccumulationPoint
        {
            get => (Point)GetValue(AccumulationPointProperty);
            set => SetValue(AccumulationPointProperty, value);
        }

        /// <summary>
        /// Freezable cloning and freezing need a fresh instance of this exact type to copy values
        /// into.
        /// </summary>
        protected override Freezable CreateInstanceCore() => new PointCollectionAnimationUsingKeyFrames();
        /// <summary>
        /// A child that is not a PointCollectionKeyFrame reaches KeyFrames.Add as null.
        /// </summary>
        public void AddChild(object child) => this.KeyFrames.Add(child as PointCollectionKeyFrame);
        /// <summary>
        /// Text content is never accepted; any text child throws.
        /// </summary>
        public void AddText(string childText) => throw new InvalidOperationException();

        /// <summary>
        /// Returns the largest positive TimeSpan key time. Percent, Uniform and Paced frames are
        /// ignored, and a TimeSpan frame at zero never sets the flag. So frames at 0 s and 2 s give
        /// 2 s, while a list with only Percent frames gives 1 s.
        /// </summary>
        private TimeSpan InternalDuration()
        {
            TimeSpan time = default(TimeSpan);
            bool hasTimeSpanFrame = false;
            foreach (PointCollectionKeyFrame frame in this.KeyFrames)
            {
                if (frame.KeyTime.Type == KeyTimeType.TimeSpan)
                {
                    TimeSpan frameTime = frame.KeyTime.TimeSpan;
                    if (frameTime > time)
                    {
                        time = frameTime;
                        hasTimeSpanFrame = true;
                    }
                }
            }
            if (hasTimeSpanFrame)
            {
                return time;
            }
            return TimeSpan.FromSeconds(1.0);
        }

        /// <summary>
        /// Turns a frame's KeyTime into an offset from the start of the given duration. Percent
        /// holds a fraction, so 0.25 over 2000 ms gives 500 ms. Any other KeyTime type resolves to
        /// zero.
        /// </summary>
        private TimeSpan InterpolatedDurationOf(PointCollectionKeyFrame keyFrame, TimeSpan duration, int keyFrameCount)
        {
            KeyTime keyTime = keyFrame.KeyTime;
            switch (keyTime.Type)
            {
                case KeyTimeType.TimeSpan:
                    return keyTime.TimeSpan;

                case KeyTimeType.Percent:
                    return TimeSpan.FromMilliseconds(keyTime.Percent * duration.TotalMilliseconds);

                case KeyTimeType.Uniform:
                case KeyTimeType.Paced:
                    // Uniform or Paced frames are spaced evenly by their position in the list. For
                    // example, 4 frames over 2000 ms give 500, 1000, 1500 and 2000 ms.
                    return TimeSpan.FromMilliseconds(duration.TotalMilliseconds * (((IList)this.KeyFrames).IndexOf(keyFrame) + 1) / keyFrameCount);
            }
            return TimeSpan.FromMilliseconds(0.0);
        }

        /// <summary>
        /// Finds the frame with the latest resolved time within the given duration. Ties keep the
        /// earlier frame in the list, and the result stays null if no frame resolves past zero.
        /// </summary>
        private PointCollectionKeyFrame PreviousKeyFrameOf(TimeSpan interpolatedKeyTime)
        {
            PointCollectionKeyFrame frame = null;
            TimeSpan span = TimeSpan.FromMilliseconds(0.0);
            foreach (PointCollectionKeyFrame frame2 in this.KeyFrames)
            {
                TimeSpan span2 = this.InterpolatedDurationOf(frame2, interpolatedKeyTime, this.KeyFrames.Count);
                if (span2 > span)
                {
                    frame = frame2;
                    span = span2;
                }
            }
            return frame;
        }

        /// <summary>
        /// The clock is not consulted; only the key frames set the natural duration.
        /// </summary>
        protected override Duration GetNaturalDurationCore(Clock clock)
        {
            return new Duration(this.InternalDuration());
        }

        protected override PointCollection GetCurrentValueCore(PointCollection defaultOriginValue, PointCollection defaultDestinationValue, AnimationClock animationClock)
        {
            // A clock with no progress yields no value.
            double? currentProgress = animationClock.CurrentProgress;
            if (!currentProgress.HasValue)
            {
                return null;
            }
            TimeSpan timespan = this.InternalDuration();
            // An explicit Duration on the timeline wins over the one derived from the key frames.
            // Percent and Uniform frames are resolved against whichever is chosen.
            TimeSpan duration = this.Duration.HasTimeSpan ? this.Duration.TimeSpan : timespan;
            // For example, a 2000 ms duration at progress 0.3 gives a current time of 600 ms.
            TimeSpan currentTime = TimeSpan.FromMilliseconds(duration.TotalMilliseconds * animationClock.CurrentProgress.Value);
            int keyFrameCount = this.KeyFrames.Count;
            PointCollectionKeyFrame prevKeyFrame = null;
            PointCollectionKeyFrame nextKeyFrame = null;
            foreach (PointCollectionKeyFrame frame in this.KeyFrames)
            {
                TimeSpan keyTime = this.InterpolatedDurationOf(frame, duration, keyFrameCount);
                // The strict less-than here and the less-or-equal below put a frame that sits
                // exactly at the current time into nextKeyFrame. When several frames resolve to
                // the same time, the first one in the list is kept.
                if (keyTime < currentTime)
                {
                    if ((prevKeyFrame == null) || (keyTime > this.InterpolatedDurationOf(prevKeyFrame, duration, keyFrameCount)))
                    {
                        prevKeyFrame = frame;
                    }
                }
                if (currentTime <= keyTime)
                {
                    if ((nextKeyFrame == null) || (keyTime < this.InterpolatedDurationOf(nextKeyFrame, duration, keyFrameCount)))
                    {
                        nextKeyFrame = frame;
                    }
                }
            }

            PointCollectionKeyFrame interpolatedKeyFrame;
            PointCollection first;
            double interpolatedKeyFrameProgress;
            // Before the first frame, interpolation starts from the base value. A first frame at
            // zero time gives progress 1, so its value shows at once.
            if (prevKeyFrame == null)
            {
                interpolatedKeyFrame = nextKeyFrame;
                first = defaultOriginValue;
                double nextTime = this.InterpolatedDurationOf(nextKeyFrame, duration, keyFrameCount).TotalMilliseconds;
                interpolatedKeyFrameProgress = (nextTime == 0.0) ? 1.0 : currentTime.TotalMilliseconds / nextTime;
            }
            else if (nextKeyFrame == null)
            {
                // After the last frame, that frame's value is held at full progress.
                interpolatedKeyFrame = prevKeyFrame;
                first = prevKeyFrame.Value;
                interpolatedKeyFrameProgress = 1.0;
            }
            else
            {
                interpolatedKeyFrame = nextKeyFrame;
                first = prevKeyFrame.Value;
                double prevTime = this.InterpolatedDurationOf(prevKeyFrame, duration, keyFrameCount).TotalMilliseconds;
                double nextTime = this.InterpolatedDurationOf(nextKeyFrame, duration, keyFrameCount).TotalMilliseconds;
                // Here prevTime is less than the current time and nextTime is at least the current
                // time, so the divisor is positive. For example, with prev at 500 ms, next at 1500
                // ms and the current time at 600 ms, progress is 0.1.
                interpolatedKeyFrameProgress = (currentTime.TotalMilliseconds - prevTime) / (nextTime - prevTime);
            }

            PointCollection collection = interpolatedKeyFrame.InterpolateValue(first, interpolatedKeyFrameProgress);

            // When interpolation already started from the base value, it is not added a second
            // time. The addition runs only over the shorter of the two collections, and points
            // past that length keep their interpolated value.
            if (this.IsAdditive && !object.ReferenceEquals(first, defaultOriginValue))
            {
                int count = Math.Min(collection.Count, defaultOriginValue.Count);
                for (int index = 0; index < count; index++)
                {
                    Point point = collection[index];
                    point.X += defaultOriginValue[index].X;
                    point.Y += defaultOriginValue[index].Y;
                    // Point is a struct, so the changed copy has to be written back into the
                    // collection.
                    collection[index] = point;
                }
            }

            if (this.IsCumulative)
            {
                int? currentIteration = animationClock.CurrentIteration;
                if (currentIteration.HasValue && (currentIteration.Value > 1))
                {
                    int iteration = currentIteration.Value;
                    // Each completed iteration adds the value of the latest-timed frame again. On
                    // iteration 3, a last-frame point of (10, 0) adds (20, 0).
                    PointCollection lastValue = this.PreviousKeyFrameOf(duration).Value;
                    int count = Math.Min(collection.Count, lastValue.Count);
                    for (int index = 0; index < count; index++)
                    {
                        Point point = collection[index];
                        point.X += (iteration - 1) * lastValue[index].X;
                        point.Y += (iteration - 1) * lastValue[index].Y;
                        collection[index] = point;
                    }
                }
            }

            // The registered default of (0, 0) turns this step off. Otherwise every point moves by
            // AccumulationPoint for each completed iteration: (5, 5) on iteration 3 adds (10, 10).
            if (this.AccumulationPoint != default(Point))
            {
                int? currentIteration = animationClock.CurrentIteration;
                if (currentIteration.HasValue && (currentIteration.Value > 1))
                {
                    int iteration = currentIteration.Value;
                    for (int index = 0; index < collection.Count; index++)
                    {
                        Point point = collection[index];
                        point.X += (iteration - 1) * this.AccumulationPoint.X;
                        point.Y += (iteration - 1) * this.AccumulationPoint.Y;
                        collection[index] = point;
                    }
                }
            }
            return collection;
        }

        static PointCollectionAnimationUsingKeyFrames()
        {
            // KeyFrames is registered without metadata, so it stays null until a collection is
            // assigned. AccumulationPoint defaults to the origin, which matches the check in
            // GetCurrentValueCore.
            KeyFramesProperty = DependencyProperty.Register("KeyFrames", typeof(PointCollectionKeyFrameCollection), typeof(PointCollectionAnimationUsingKeyFrames));
            AccumulationPointProperty = DependencyProperty.Register("AccumulationPoint", typeof(Point), typeof(PointCollectionAnimationUsingKeyFrames), new PropertyMetadata(new Point(0.0, 0.0)));
        }
    }
}
