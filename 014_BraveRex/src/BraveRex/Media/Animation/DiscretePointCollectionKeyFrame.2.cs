/*
 * Key frame that keeps the base collection's points until progress reaches 1.0 and then jumps to
 * its own Value points, copying either set into one of two reused output collections.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BraveRex.Extensions;

namespace BraveRex.Media.Animation {
    public class DiscretePointCollectionKeyFrame : PointCollectionKeyFrame {
        protected override Freezable CreateInstanceCore() {
            return new DiscretePointCollectionKeyFrame();
        }

        protected override PointCollection InterpolateValueCore(PointCollection baseValue, double keyFrameProgress) {
            PointCollection ptsDst;
            int i;

            // Alternating buffers means this call never clears the collection returned by the
            // previous call.
            if (flip) {
                ptsDst = ptsDst1;
            } else {
                ptsDst = ptsDst2;
            }

            flip = !flip;
            ptsDst.Clear();

            // Any progress below 1.0, including 0, yields baseValue's points.
            if (keyFrameProgress < 1.0) {
                for (i = 0; i < baseValue.Count; ++i) {
                    ptsDst.Add(baseValue[i]);
                }
            } else {
                for (i = 0; i < Value.Count; ++i) {
                    ptsDst.Add(Value[i]);
                }
            }

            return ptsDst;
        }
    }
}
