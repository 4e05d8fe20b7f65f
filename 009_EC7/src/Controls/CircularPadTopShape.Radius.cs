namespace EC7.Controls
{
  using System.Windows;
  using System.Windows.Media;
  using EC7.Media;
  using System.Runtime.CompilerServices;

  

  /// <summary>
  /// Represents the shape of a circular pad top.
  /// </summary>
  public partial class CircularPadTopShape : PadTopShape
  {
    /// <summary>
    /// Identifies the R dependency property
    /// </summary>
    public static readonly DependencyProperty RProperty = DependencyProperty.Register("R", typeof(double), typeof(CircularPadTopShape), new FrameworkPropertyMetadata(defaultR, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange, new PropertyChangedCallback(OnRChanged), new CoerceValueCallback(OnCoerceR)));

    /// <summary>
    /// The R value, in millimeters (等效半径)
    /// </summary>
    public double R
    {
      get { return (double)GetValue(RProperty); }
      set { SetValue(RProperty, value); }
    }

    /// <summary>
    /// Updates the scaled data
    /// </summary>
    protected override void UpdateScaledData(double scale)
    {
      // Base scaling runs first so the values set here are written last.
      base.UpdateScaledData(scale);
      // The scaled pad radius, which UpdateSize reads for the circle radii and marker padding.
      data.R = ScaleValue(R);
      data.r1 = ScaleValue(r1);
    }

    /// <summary>
    /// Updates the size of the shape
    /// </summary>
    protected override void UpdateSize()
    {
      outerCircleGeometry.RadiusX = data.R;
      outerCircleGeometry.RadiusY = data.R;

      // The marker sits 20 units outside the scaled circle, e.g. a scaled radius of 50 gives a
      // padding of 70 on both sides.
      double r = data.R + defaultSmallSectionPadding;
      sectionMarkerVisual.Padding2 = r;
      sectionMarkerVisual.Padding1 = r;
    }
  }
}
