/*
 * Animates a PointCollection through a list of key frames. Each key frame time is resolved to an
 * absolute offset: a fixed TimeSpan, a percentage of the duration, or even spacing by list
 * position. On each tick, GetCurrentValueCore finds the two frames that bracket the current
 * progress time and asks the later frame to interpolate from the earlier frame's value. The result
 * then gets optional pointwise offsets: the base value when additive, the latest frame's points
 * once per earlier iteration when cumulative, and a fixed AccumulationPoint once per earlier
 * iteration. Key frames live in the KeyFrames dependency property, which XAML fills through the
 * content property and AddChild.
 */
namespace BraveRex.Media.Animation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Media;

    /// <summary>
    /// Child elements written inside this element in XAML are placed into KeyFrames.
    /// </summary>
    [ContentProperty("KeyFrames")]
    public class PointCollectionAnimationUsingKeyFrames : PointCollectionAnimationBase, IKeyFrameAnimation, IAddChild
    {
        /// <summary>
        /// Backing property for KeyFrames. It is registered with no default metadata, so it stays
        /// unset until a collection is assigned.
        /// </summary>
        public static DependencyProperty KeyFramesProperty;
        /// <summary>
        /// Backing property for AccumulationPoint. Its registered default of (0,0) equals
        /// default(Point), so the per-iteration offset step in GetCurrentValueCore is skipped
        /// unless a value is set.
        /// </summary>
        public static DependencyProperty AccumulationPointProperty;

        static PointCollectionAnimationUsingKeyFrames()
        {
            KeyFramesProperty = DependencyProperty.Register("KeyFrames", typeof(PointCollectionKeyFrameCollection), typeof(PointCollectionAnimationUsingKeyFrames));
            AccumulationPointProperty = DependencyProperty.Register("AccumulationPoint", typeof(Point), typeof(PointCollectionAnimationUsingKeyFrames), new PropertyMetadata(new Point(0.0, 0.0)));
        }

        public PointCollectionKeyFrameCollection KeyFrames
        {
            get { return (PointCollectionKeyFrameCollection)GetValue(KeyFramesProperty); }
            set { SetValue(KeyFramesProperty, value); }
        }

        [
            SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="takes on behavior of composed timeline; could be seen as a hiding implementation detail"),
            SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")
        ]
        IList IKeyFrameAnimation.KeyFrames
        {
            // Lets IKeyFrameAnimation callers reach the same property. Because the property is
            // registered with PointCollectionKeyFrameCollection, SetValue accepts only that
            // collection type through this setter.
            get { return (PointCollectionKeyFrameCollection)GetValue(KeyFramesProperty); }
            set { SetValue(KeyFramesProperty, value); }
        }

        public bool IsAdditive
        {
            // Reuses AnimationTimeline's shared property instead of registering a new one, so
            // timeline-level settings apply here too.
            get { return (bool)GetValue(AnimationTimeline.IsAdditiveProperty); }
            set { SetValue(AnimationTimeline.IsAdditiveProperty, value); }
        }

        public bool IsCumulative
        {
            get { return (bool)GetValue(AnimationTimeline.IsCumulativeProperty); }
            set { SetValue(AnimationTimeline.IsCumulativeProperty, value); }
        }

        public Point AccumulationPoint
        {
            get { return (Point)GetValue(AccumulationPointProperty); }
            set { SetValue(AccumulationPointProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            // Freezable calls this to get a blank instance when cloning or freezing a copy, so the
            // type must keep a public parameterless constructor.
            return new PointCollectionAnimationUsingKeyFrames();
        }

        public void AddChild(object child)
        {
            // Called when a child element is added in XAML. The child is cast with 'as' before it
            // is added to the collection.
            this.KeyFrames.Add(child as PointCollectionKeyFrame);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0"), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="childText", Justification="allays throw subset of NIE")]
        public void AddText(string childText)
        {
            // Text content is not accepted, so this method throws on every call.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns the latest positive TimeSpan key time. For example, frames at 0.5 s, 2 s and 50%
        /// give 2 s. Percent and Uniform frames are ignored here. If no frame has a TimeSpan key
        /// time above zero, the result falls back to 1 second.
        /// </summary>
        private TimeSpan GetTotalDurationCore()
        {
            TimeSpan timeSpan = TimeSpan.Zero;
            // This flag is set only when a key time beats the running maximum, which starts at
            // zero, so zero-length TimeSpan key times still lead to the 1-second fallback.
            bool hasTimeSpanKeyTime = false;

            foreach (PointCollectionKeyFrame keyFrame in this.KeyFrames)
            {
                KeyTime keyTime = keyFrame.KeyTime;
                if (keyTime.Type == KeyTimeType.TimeSpan)
                {
                    TimeSpan keyTimeValue = keyFrame.KeyTime.TimeSpan;
                    if (keyTimeValue > timeSpan)
                    {
                        timeSpan = keyTimeValue;
                        hasTimeSpanKeyTime = true;
                    }
                }
            }

            return ((hasTimeSpanKeyTime) ? timeSpan : TimeSpan.FromSeconds(1.0));
        }

        private TimeSpan GetResolvedKeyTime(PointCollectionKeyFrame keyFrame, TimeSpan mediaDuration, int totalNumberOfKeyframes)
        {
            TimeSpan resolvedTime;
            KeyTime targetKeyTime = keyFrame.KeyTime;

            switch (targetKeyTime.Type)
            {
                case KeyTimeType.TimeSpan:
                {
                    resolvedTime = targetKeyTime.TimeSpan;
                    break;
                }
                case KeyTimeType.Percent:
                {
                    // Percent is a fraction of the duration. For example, 0.25 of 2000 ms resolves
                    // to 500 ms.
                    resolvedTime = TimeSpan.FromMilliseconds(keyFrame.KeyTime.Percent * mediaDuration.TotalMilliseconds);
                    break;
                }
                default:
                case KeyTimeType.Uniform:
                {
                    // Uniform and unknown key time types are spaced evenly by the frame's position
                    // in the list. For example, 2 s with 4 frames gives 500, 1000, 1500 and 2000 ms.
                    resolvedTime = TimeSpan.FromMilliseconds(mediaDuration.TotalMilliseconds * (((IList)this.KeyFrames).IndexOf(keyFrame) + 1) / totalNumberOfKeyframes);
                    break;
                }
            }

            return resolvedTime;
        }

        /// <summary>
        /// Resolves every frame against the given duration and returns the frame with the greatest
        /// time above zero, which is the last frame in time order. It returns null when no frame
        /// resolves above zero. Ties keep the earlier frame in the list.
        /// </summary>
        private PointCollectionKeyFrame GetNextKeyFrameInSequence(TimeSpan timeIntoCurrentSegment)
        {
            PointCollectionKeyFrame nextKeyFrame = null;
            TimeSpan timeIntoNextSegment = TimeSpan.Zero;

            foreach (PointCollectionKeyFrame keyFrame in this.KeyFrames)
            {
                TimeSpan resolvedKeyTime = GetResolvedKeyTime(keyFrame, timeIntoCurrentSegment, this.KeyFrames.Count);
                if (resolvedKeyTime > timeIntoNextSegment)
                {
                    timeIntoNextSegment = resolvedKeyTime;
                    nextKeyFrame = keyFrame;
                }
            }

            return nextKeyFrame;
        }

        /// <summary>
        /// The natural duration comes from the key times alone. If no positive TimeSpan key time
        /// exists, it is 1 second.
        /// </summary>
        protected override Duration GetNaturalDurationCore(Clock clock)
        {
            return new Duration(this.GetTotalDurationCore());
        }

        [
            SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity"),
            SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters")
        ]
        protected override PointCollection GetCurrentValueCore(PointCollection defaultOriginValue, PointCollection defaultDestinationValue, AnimationClock animationClock)
        {
            // A clock with no progress value, such as one that has not started or has stopped,
            // yields no value.
            if (!animationClock.CurrentProgress.HasValue)
            {
                return null;
            }

            TimeSpan totalDuration = this.GetTotalDurationCore();
            // An explicit TimeSpan Duration overrides the duration derived from the key frames.
            // Percent and Uniform frames are resolved against this value.
            TimeSpan mediaDuration = (this.Duration.HasTimeSpan ? this.Duration.TimeSpan : totalDuration);
            double progress = animationClock.CurrentProgress.Value;
            TimeSpan totalProgressTime = TimeSpan.FromMilliseconds(mediaDuration.TotalMilliseconds * progress);
            int numberOfKeyFrames = this.KeyFrames.Count;

            PointCollectionKeyFrame previousKeyFrame = null;
            PointCollectionKeyFrame currentKeyFrame = null;

            // The scan picks previousKeyFrame as the latest frame strictly before the progress
            // time, and currentKeyFrame as the earliest frame at or after it. List order does not
            // matter. For example, with frames at 0, 1000 and 2000 ms and a progress time of 1500
            // ms, previous is the 1000 ms frame and current is the 2000 ms frame.
            foreach (PointCollectionKeyFrame keyFrame in this.KeyFrames)
            {
                TimeSpan resolvedKeyTime = this.GetResolvedKeyTime(keyFrame, mediaDuration, numberOfKeyFrames);
                if (resolvedKeyTime < totalProgressTime)
                {
                    if (previousKeyFrame == null || resolvedKeyTime > this.GetResolvedKeyTime(previousKeyFrame, mediaDuration, numberOfKeyFrames))
                    {
                        previousKeyFrame = keyFrame;
                    }
                }
                else if (currentKeyFrame == null || resolvedKeyTime < this.GetResolvedKeyTime(currentKeyFrame, mediaDuration, numberOfKeyFrames))
                {
                    currentKeyFrame = keyFrame;
                }
            }

            PointCollectionKeyFrame targetKeyFrame;
            PointCollection valueToAnimateFrom;
            double keyFrameProgress;

            // No frame lies before the progress time, so the animation runs from the base value
            // toward the first frame. A first frame at 0 ms gives progress 1.0 instead of dividing
            // by zero.
            if (previousKeyFrame == null)
            {
                targetKeyFrame = currentKeyFrame;
                valueToAnimateFrom = defaultOriginValue;
                double firstKeyTime = this.GetResolvedKeyTime(currentKeyFrame, mediaDuration, numberOfKeyFrames).TotalMilliseconds;
                keyFrameProgress = (firstKeyTime == 0.0) ? 1.0 : totalProgressTime.TotalMilliseconds / firstKeyTime;
            }
            else if (currentKeyFrame == null)
            {
                targetKeyFrame = previousKeyFrame;
                valueToAnimateFrom = previousKeyFrame.Value;
                keyFrameProgress = 1.0;
            }
            else
            {
                targetKeyFrame = currentKeyFrame;
                valueToAnimateFrom = previousKeyFrame.Value;
                // The progress fraction comes from the position inside the bracketing segment. In
                // the 1500 ms example, 500 / 1000 = 0.5.
                double segmentProgress = totalProgressTime.TotalMilliseconds - this.GetResolvedKeyTime(previousKeyFrame, mediaDuration, numberOfKeyFrames).TotalMilliseconds;
                double segmentSize = this.GetResolvedKeyTime(currentKeyFrame, mediaDuration, numberOfKeyFrames).TotalMilliseconds - this.GetResolvedKeyTime(previousKeyFrame, mediaDuration, numberOfKeyFrames).TotalMilliseconds;
                keyFrameProgress = segmentProgress / segmentSize;
            }

            PointCollection valueToAnimate = (PointCollection)targetKeyFrame.InterpolateValue(valueToAnimateFrom, keyFrameProgress);

            // The check compares references. In the first segment the interpolation already starts
            // from the base value, so the base is not added a second time. Only as many points as
            // both collections share are offset.
            if (this.IsAdditive && valueToAnimateFrom != defaultOriginValue)
            {
                int numberOfPoints = Math.Min(valueToAnimate.Count, defaultOriginValue.Count);
                for (int index = 0; index < numberOfPoints; index++)
                {
                    Point resultPointValue = valueToAnimate[index];
                    resultPointValue.X += defaultOriginValue[index].X;
                    resultPointValue.Y += defaultOriginValue[index].Y;
                    valueToAnimate[index] = resultPointValue;
                }
            }

            if (this.IsCumulative)
            {
                Nullable<int> currentIterationNullable = animationClock.CurrentIteration;
                if (currentIterationNullable.HasValue)
                {
                    int currentIteration = animationClock.CurrentIteration.Value;
                    // Iteration 1 gets no accumulation. Iteration n adds (n - 1) times the latest
                    // frame's points. For example, on iteration 3, a last-frame point of (10,5)
                    // adds (20,10).
                    if (currentIteration > 1)
                    {
                        PointCollection accumulation = this.GetNextKeyFrameInSequence(mediaDuration).Value;

                        int numberOfPoints = Math.Min(valueToAnimate.Count, accumulation.Count);
                        for (int index = 0; index < numberOfPoints; index++)
                        {
                            Point resultPointValue = valueToAnimate[index];
                            resultPointValue.X += (currentIteration - 1) * accumulation[index].X;
                            resultPointValue.Y += (currentIteration - 1) * accumulation[index].Y;
                            valueToAnimate[index] = resultPointValue;
                        }
                    }
                }
            }

            // On iteration n, every point is shifted by (n - 1) times AccumulationPoint. For
            // example, (4,0) on iteration 3 adds 8 to each X. This runs separately from
            // IsCumulative, so both offsets can apply together.
            if (this.AccumulationPoint != default(Point))
            {
                Nullable<int> currentIterationNullable = animationClock.CurrentIteration;
                if (currentIterationNullable.HasValue)
                {
                    int currentIteration = animationClock.CurrentIteration.Value;
                    if (currentIteration > 1)
                    {
                        for (int index = 0; index < valueToAnimate.Count; index++)
                        {
                            Point resultPointValue = valueToAnimate[index];
                            resultPointValue.X += (currentIteration - 1) * this.AccumulationPoint.X;
                            resultPointValue.Y += (currentIteration - 1) * this.AccumulationPoint.Y;
                            valueToAnimate[index] = resultPointValue;
                        }
                    }
                }
            }

            return valueToAnimate;
        }
    }
}
