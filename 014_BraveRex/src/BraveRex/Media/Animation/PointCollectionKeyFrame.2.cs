/*
 * Abstract animation key frame for PointCollection values that exposes KeyTime and Value as
 * dependency properties and passes InterpolateValue on to the subclass core. It also owns two
 * output collections and a flag that subclasses alternate between, so each interpolation writes
 * into the collection not returned by the call before it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BraveRex.Media.Animation;

namespace BraveRex.Media.Animation {
    public abstract class PointCollectionKeyFrame : Freezable, IKeyFrame {
        protected PointCollection ptsDst1;
        protected PointCollection ptsDst2;
        /// <summary>
        /// Starts false, so the first interpolation uses ptsDst2, and is toggled on each call.
        /// </summary>
        protected bool flip;

        public static readonly DependencyProperty KeyTimeProperty;
        public static readonly DependencyProperty ValueProperty;

        protected abstract PointCollection InterpolateValueCore(PointCollection baseValue, double keyFrameProgress);

        public KeyTime KeyTime {
            get { return (KeyTime)GetValue(KeyTimeProperty); }
            set { SetValue(KeyTimeProperty, value); }
        }

        public PointCollection Value {
            get { return (PointCollection)GetValue(ValueProperty);  }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Untyped IKeyFrame view of the same ValueProperty, so generic key frame code reads and
        /// writes the same stored value as the typed Value.
        /// </summary>
        object IKeyFrame.Value {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <param name="keyFrameProgress">the percentage of time which has been completed from this keyframe's keytime period to the next keytime period</param>
        public PointCollection InterpolateValue(PointCollection baseValue, double keyFrameProgress) {
            return InterpolateValueCore(baseValue, keyFrameProgress);
        }

        protected PointCollectionKeyFrame() {
            ptsDst1 = new PointCollection();
            ptsDst2 = new PointCollection();
        }

        static PointCollectionKeyFrame() {
            // KeyTime defaults to uniform spacing, and Value defaults to null.
            KeyTimeProperty = DependencyProperty.Register(
                "KeyTime",
                typeof(KeyTime),
                typeof(PointCollectionKeyFrame),
                new PropertyMetadata(KeyTime.Uniform));

            ValueProperty = DependencyProperty.Register(
                "Value",
                typeof(PointCollection),
                typeof(PointCollectionKeyFrame),
                new PropertyMetadata(null));
        }
    }
}
