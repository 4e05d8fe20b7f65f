/*
 * Abstract key frame for animating a PointCollection: KeyTime and Value live in dependency
 * properties, and InterpolateValue hands the work to a subclass's InterpolateValueCore. Two
 * reusable output collections and a flip flag are shared with subclasses, which alternate between
 * them on each call.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BraveRex.Media.Animation
{
  public abstract class PointCollectionKeyFrame : Freezable, IKeyFrame
  {
    /// <summary>
    /// Subclasses clear and refill these, so a returned collection stays valid only until the call
    /// after next.
    /// </summary>
    protected PointCollection ptsDst1, ptsDst2;
    protected bool flip;

    #region KeyTime
    public static DependencyProperty KeyTimeProperty = DependencyProperty.Register("KeyTime", typeof(KeyTime), typeof(PointCollectionKeyFrame), new PropertyMetadata(KeyTime.Uniform));

    public KeyTime KeyTime
    {
      get { return (KeyTime)GetValue(KeyTimeProperty); }
      set { SetValue(KeyTimeProperty, value); }
    }
    #endregion

    #region Value
    /// <summary>
    /// Defaults to null; the shown subclasses read Value.Count, so it must be set before
    /// interpolation.
    /// </summary>
    public static DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(PointCollection), typeof(PointCollectionKeyFrame), new PropertyMetadata(null));

    public PointCollection Value
    {
      get { return (PointCollection)GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }

    object IKeyFrame.Value
    {
      get { return GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }
    #endregion
    protected abstract PointCollection InterpolateValueCore(PointCollection baseValue, double keyFrameProgress);

    public PointCollection InterpolateValue(PointCollection baseValue, double keyFrameProgress)
    {
      return InterpolateValueCore(baseValue, keyFrameProgress);
    }

    protected PointCollectionKeyFrame()
    {
      ptsDst1 = new PointCollection();
      ptsDst2 = new PointCollection();
    }
  }
}
