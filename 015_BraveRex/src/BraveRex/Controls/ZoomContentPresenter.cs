namespace BraveRex.Controls {
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Media;

  /// <summary>
  /// The content presenter a <see cref="ZoomScrollViewer"/> puts in place when its template holds
  /// none that scrolls: it measures the content at its own size and shows the part of it at the
  /// current offset.
  /// </summary>
  public class ZoomContentPresenter : ContentPresenter, IScrollInfo {
    private const double LineSize = 16d;
    private const double WheelSize = 48d;

    private Size extent;
    private Size viewport;
    private Vector offset;
    private readonly TranslateTransform translate = new TranslateTransform();

    public ScrollViewer ScrollOwner { get; set; }
    public bool CanHorizontallyScroll { get; set; }
    public bool CanVerticallyScroll { get; set; }
    public double ExtentWidth => extent.Width;
    public double ExtentHeight => extent.Height;
    public double ViewportWidth => viewport.Width;
    public double ViewportHeight => viewport.Height;
    public double HorizontalOffset => offset.X;
    public double VerticalOffset => offset.Y;

    protected override Size MeasureOverride(Size constraint) {
      Size desired = base.MeasureOverride(new Size(double.PositiveInfinity, double.PositiveInfinity));
      Update(desired, constraint);
      return new Size(Math.Min(desired.Width, constraint.Width), Math.Min(desired.Height, constraint.Height));
    }

    protected override Size ArrangeOverride(Size arrangeSize) {
      UIElement child = VisualTreeHelper.GetChildrenCount(this) > 0 ? VisualTreeHelper.GetChild(this, 0) as UIElement : null;
      if (child != null) {
        Update(child.DesiredSize, arrangeSize);
        child.RenderTransform = translate;
        child.Arrange(new Rect(child.DesiredSize));
      }
      return arrangeSize;
    }

    private void Update(Size newExtent, Size newViewport) {
      if (double.IsInfinity(newViewport.Width)) newViewport.Width = newExtent.Width;
      if (double.IsInfinity(newViewport.Height)) newViewport.Height = newExtent.Height;
      extent = newExtent;
      viewport = newViewport;
      SetOffset(offset);
    }

    private void SetOffset(Vector value) {
      value.X = Math.Max(0, Math.Min(value.X, extent.Width - viewport.Width));
      value.Y = Math.Max(0, Math.Min(value.Y, extent.Height - viewport.Height));
      offset = value;
      translate.X = -offset.X;
      translate.Y = -offset.Y;
      ScrollOwner?.InvalidateScrollInfo();
    }

    public void SetHorizontalOffset(double value) => SetOffset(new Vector(value, offset.Y));
    public void SetVerticalOffset(double value) => SetOffset(new Vector(offset.X, value));

    public void LineUp() => SetVerticalOffset(offset.Y - LineSize);
    public void LineDown() => SetVerticalOffset(offset.Y + LineSize);
    public void LineLeft() => SetHorizontalOffset(offset.X - LineSize);
    public void LineRight() => SetHorizontalOffset(offset.X + LineSize);
    public void PageUp() => SetVerticalOffset(offset.Y - viewport.Height);
    public void PageDown() => SetVerticalOffset(offset.Y + viewport.Height);
    public void PageLeft() => SetHorizontalOffset(offset.X - viewport.Width);
    public void PageRight() => SetHorizontalOffset(offset.X + viewport.Width);
    public void MouseWheelUp() => SetVerticalOffset(offset.Y - WheelSize);
    public void MouseWheelDown() => SetVerticalOffset(offset.Y + WheelSize);
    public void MouseWheelLeft() => SetHorizontalOffset(offset.X - WheelSize);
    public void MouseWheelRight() => SetHorizontalOffset(offset.X + WheelSize);

    public Rect MakeVisible(Visual visual, Rect rectangle) {
      if (visual == null || !IsAncestorOf(visual)) return Rect.Empty;
      Rect bounds = visual.TransformToAncestor(this).TransformBounds(rectangle);
      bounds.Offset(offset.X, offset.Y);
      Vector target = offset;
      if (bounds.Right > offset.X + viewport.Width) target.X = bounds.Right - viewport.Width;
      if (bounds.Left < target.X) target.X = bounds.Left;
      if (bounds.Bottom > offset.Y + viewport.Height) target.Y = bounds.Bottom - viewport.Height;
      if (bounds.Top < target.Y) target.Y = bounds.Top;
      SetOffset(target);
      bounds.Offset(-offset.X, -offset.Y);
      return bounds;
    }
  }
}
