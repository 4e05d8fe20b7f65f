/*
 * Base for key frames that blend point by point from the base collection toward Value, with each
 * subclass turning raw progress into the blend factor through GetProgress.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BraveRex.Media.Animation {
    public abstract class NonDiscretePointCollectionKeyFrame : PointCollectionKeyFrame {
        protected override PointCollection InterpolateValueCore(PointCollection baseValue, double keyFrameProgress) {
            PointCollection ptsDst;
            int i;
            int min;
            double progress;

            if (flip) {
                ptsDst = ptsDst1;
            } else {
                ptsDst = ptsDst2;
            }

            flip = !flip;
            ptsDst.Clear();

            // Only the shorter count is produced; for example, 5 base points and 3 Value points
            // give 3 output points.
            min = Math.Min(baseValue.Count, Value.Count);
            progress = GetProgress(keyFrameProgress);
            for (i = 0; i < min; ++i) {
                // For example, a blend factor of 0.25 with X going from 0 to 8 gives 0.75*0 +
                // 0.25*8 = 2.
                ptsDst.Add(new Point(
                    (1.0 - progress) * baseValue[i].X + progress * Value[i].X,
                    (1.0 - progress) * baseValue[i].Y + progress * Value[i].Y));
            }

            return ptsDst;
        }

        protected abstract double GetProgress(double keyFrameProgress);
    }
}
