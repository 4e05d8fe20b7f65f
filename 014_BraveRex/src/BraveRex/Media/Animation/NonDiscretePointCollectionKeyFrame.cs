/*
 * Base for key frames that blend baseValue toward Value point by point, with subclasses reshaping
 * the timing through GetProgress; output reuses the two alternating buffers.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Media.Animation
{
  public abstract class NonDiscretePointCollectionKeyFrame : PointCollectionKeyFrame
  {
    protected abstract double GetProgress(double keyFrameProgress);

    protected override PointCollection InterpolateValueCore(PointCollection baseValue, double keyFrameProgress)
    {
      PointCollection result;

      if (flip)
      {
        result = ptsDst1;
      }
      else
      {
        result = ptsDst2;
      }

      flip = !flip;
      result.Clear();

      // Only pairs present in both collections are blended; extra points on the longer side are
      // dropped.
      var val = Math.Min(baseValue.Count, Value.Count);
      var progress = GetProgress(keyFrameProgress);

      for (var i = 0; i < val; i++)
      {
        // Linear blend: with progress 0.25, base (0,0) and Value (4,8) give (1,2).
        var pt2 = new Point(((1.0 - progress) * baseValue[i].X) + (progress * Value[i].X), ((1.0 - progress) * baseValue[i].Y) + (progress * Value[i].Y));
        result.Add(pt2);
      }

      return result;
    }

    protected NonDiscretePointCollectionKeyFrame()
    {
    }
  }
}
