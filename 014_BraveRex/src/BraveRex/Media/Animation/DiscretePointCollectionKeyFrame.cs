/*
 * Holds the incoming points until progress reaches 1.0, then jumps to Value, copying into one of
 * two alternating buffers instead of returning either source collection.
 */
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Media.Animation
{
  public class DiscretePointCollectionKeyFrame : PointCollectionKeyFrame
  {
    protected override Freezable CreateInstanceCore()
    {
      return new DiscretePointCollectionKeyFrame();
    }

    protected override System.Windows.Media.PointCollection InterpolateValueCore(System.Windows.Media.PointCollection baseValue, double keyFrameProgress)
    {
      System.Windows.Media.PointCollection result;

      // Alternating keeps the previous result intact, so a caller passing it back as baseValue
      // does not see it cleared before it is copied.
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

      if (keyFrameProgress < 1.0)
      {
        for (var j = 0; j < baseValue.Count; j++)
        {
          result.Add(baseValue[j]);
        }
      }
      else
      {
        for (var j = 0; j < Value.Count; j++)
        {
          result.Add(Value[j]);
        }
      }

      return result;
    }
  }
}
