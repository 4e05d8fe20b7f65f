/*
 * A WPF scroll viewer that adds a bounded zoom factor, zoom commands with keyboard and mouse
 * gestures, mouse-wheel zooming and drag-to-pan. Zoom, Minimum and Maximum are dependency
 * properties whose coerce callbacks keep Zoom between the two bounds, and changing either bound
 * re-coerces Zoom. Each change of the effective Zoom raises ZoomChanged. Commands, wheel input and
 * the public methods all route into the same virtual On* methods, so an override changes every
 * entry point at once. ZoomMode decides what a reset does, both when the mode changes and through
 * OnResetZoom. OnApplyTemplate must run before panning or wheel scrolling, because it supplies the
 * IScrollInfo presenter those paths move.
 */
namespace BraveRex.Controls {
  using System;
  using System.ComponentModel;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Input;

  /// <summary>
  /// A ScrollViewer with zooming tools
  /// </summary>
  [DefaultEvent("ZoomChanged")]
  [DefaultProperty("Zoom")]
  public class ZoomScrollViewer : CustomKeyScrollViewer {
    /// <summary>
    /// Name of the template part looked up in OnApplyTemplate; if it is absent or does not
    /// implement IScrollInfo, a ZoomContentPresenter is created instead.
    /// </summary>
    private const string ScrollContentPresenterPartName = "PART_ScrollContentPresenter";
    private const string ZoomInCommandName = "ZoomInCommand";
    private const string ZoomOutCommandName = "ZoomOutCommand";
    private const string ZoomToActualCommandName = "ZoomToActualCommand";
    private const string ZoomToFillCommandName = "ZoomToFillCommand";
    private const string MouseWheelUpCommandName = "MouseWheelUpCommand";
    private const string MouseWheelDownCommandName = "MouseWheelDownCommand";
    private const double DefaultMinimum = 0.001d;
    private const double DefaultZoom = 1d;
    private const double DefaultMaximum = 1000d;
    private const double DefaultSmallChange = 0.01d;
    private const double DefaultLargeChange = 0.1d;
    /// <summary>
    /// Base factor for zoom steps and the value OnZoomToActual assigns; zooming in multiplies by
    /// ActualZoom + LargeChange.
    /// </summary>
    private const double ActualZoom = 1d;

    /// <summary>
    /// Presenter that hosts the content; it supplies ScrollInfo and is the coordinate space for
    /// drag points and the target of mouse capture.
    /// </summary>
    private ContentPresenter scrollContentPresenter;

    private bool isWheelZooming;

    /// <summary>
    /// Set by a left-button press in OnMouseDown and cleared by the left-button release in
    /// OnMouseUp; OnMouseMove pans only while it is set.
    /// </summary>
    private bool isDragging;

    /// <summary>
    /// Pointer position from the previous drag step, relative to scrollContentPresenter; each move
    /// computes the delta from it and then replaces it.
    /// </summary>
    private Point lastDragPoint;

    private Point currentDragPoint;


#region Events
    /// <summary> 
    /// Occurs when the Zoom property is changed.
    /// </summary>
    public event DependencyPropertyChangedEventHandler ZoomChanged;
#endregion

#region Zoom
    /// <summary>
    /// Registered in the static constructor with a default of 1 and with both change and coerce
    /// callbacks.
    /// </summary>
    public static readonly DependencyProperty ZoomProperty;

    /// <summary>
    /// Forwards to the virtual OnCoerceZoom so a subclass can change the bounds rule; an owner that
    /// is not a viewer gets the value back untouched.
    /// </summary>
    private static object CoerceZoom(DependencyObject d, object value) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        return viewer.OnCoerceZoom(((double)(value)));
      }

      return value;
    }

    private static void OnZoomPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnZoomChanged(((double)(e.OldValue)), ((double)(e.NewValue)));
      }
    }

    /// <summary>
    /// AtMost against Maximum is applied first and AtLeast against Minimum last. WPF keeps the
    /// requested value as the base value: with Zoom set to 500 and Maximum lowered to 100 the
    /// effective Zoom becomes 100, and raising Maximum back to 1000 restores 500.
    /// </summary>
    protected virtual double OnCoerceZoom(double value) {
      return System.MathExtensions.AtLeast(System.MathExtensions.AtMost(value, Maximum), Minimum);
    }

    /// <summary>
    /// Runs after coercion, so oldValue and newValue are effective values and the event fires only
    /// when the effective Zoom actually changes.
    /// </summary>
    protected virtual void OnZoomChanged(double oldValue, double newValue) {
      if (isWheelZooming) {
        isWheelZooming = false;
      }

      DependencyPropertyChangedEventHandler handler = ZoomChanged;
      if (handler != null) {
        DependencyPropertyChangedEventArgs e = new DependencyPropertyChangedEventArgs(ZoomProperty, oldValue, newValue);
        handler(this, e);
      }
    }

    public double Zoom {
      get {
        return ((double)(GetValue(ZoomProperty)));
      }
      set {
        SetValue(ZoomProperty, value);
      }
    }
#endregion

#region ZoomMode
    public static readonly DependencyProperty ZoomModeProperty;

    /// <summary>
    /// Unboxes the old and new enum values and hands them to the virtual OnZoomModeChanged.
    /// </summary>
    private static void OnZoomModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnZoomModeChanged(((ZoomMode)(e.OldValue)), ((ZoomMode)(e.NewValue)));
      }
    }

    /// <summary>
    /// A mode change takes effect at once, so setting ZoomMode to ActualSize snaps Zoom to 1.
    /// </summary>
    protected virtual void OnZoomModeChanged(ZoomMode oldValue, ZoomMode newValue) {
      UpdateZoomByMode(newValue);
    }

    [Bindable(true)]
    [Category("Behavior")]
    public ZoomMode ZoomMode {
      get {
        return ((ZoomMode)(GetValue(ZoomModeProperty)));
      }
      set {
        SetValue(ZoomModeProperty, value);
      }
    }

    /// <summary>
    /// Only ActualSize and FillSize act; any other value leaves Zoom as it is.
    /// </summary>
    protected void UpdateZoomByMode(ZoomMode newValue) {
      switch (newValue) {
      case ZoomMode.ActualSize:
        OnZoomToActual();
        break;
      case ZoomMode.FillSize:
        OnZoomToFill();
        break;
      }
    }

    /// <summary>
    /// Re-applies the current ZoomMode. The Home key and a left double-click call it and then
    /// scroll to the top-left corner.
    /// </summary>
    protected virtual void OnResetZoom() {
      UpdateZoomByMode(ZoomMode);
    }
#endregion

#region Minimum
    public static readonly DependencyProperty MinimumProperty;

    private static object CoerceMinimum(DependencyObject d, object value) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        return viewer.OnCoerceMinimum(((double)(value)));
      }

      return value;
    }

    private static void OnMinimumPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnMinimumChanged(((double)(e.OldValue)), ((double)(e.NewValue)));
      }
    }

    /// <summary>
    /// The value is raised to at least double.Epsilon so Minimum stays positive, then capped at the
    /// current Maximum; a requested 0 or -5 becomes double.Epsilon.
    /// </summary>
    protected virtual double OnCoerceMinimum(double value) {
      return System.MathExtensions.AtMost(System.MathExtensions.AtLeast(value, double.Epsilon), Maximum);
    }

    /// <summary>
    /// Re-coerces Zoom against the new bound; without this a raised Minimum would leave Zoom below
    /// it until Zoom itself was next set.
    /// </summary>
    protected virtual void OnMinimumChanged(double oldValue, double newValue) {
      CoerceValue(ZoomProperty);
    }

    public double Minimum {
      get {
        return ((double)(GetValue(MinimumProperty)));
      }
      set {
        SetValue(MinimumProperty, value);
      }
    }
#endregion

#region Maximum
    public static readonly DependencyProperty MaximumProperty;

    private static object CoerceMaximum(DependencyObject d, object value) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        return viewer.OnCoerceMaximum(((double)(value)));
      }

      return value;
    }

    private static void OnMaximumPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnMaximumChanged(((double)(e.OldValue)), ((double)(e.NewValue)));
      }
    }

    /// <summary>
    /// Capped at double.MaxValue and then raised to at least the current Minimum, mirroring
    /// OnCoerceMinimum.
    /// </summary>
    protected virtual double OnCoerceMaximum(double value) {
      return System.MathExtensions.AtLeast(System.MathExtensions.AtMost(value, double.MaxValue), Minimum);
    }

    protected virtual void OnMaximumChanged(double oldValue, double newValue) {
      CoerceValue(ZoomProperty);
    }

    public double Maximum {
      get {
        return ((double)(GetValue(MaximumProperty)));
      }
      set {
        SetValue(MaximumProperty, value);
      }
    }
#endregion

#region SmallChange
    public static readonly DependencyProperty SmallChangeProperty;

    private static object CoerceSmallChange(DependencyObject d, object value) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        return viewer.OnCoerceSmallChange(((double)(value)));
      }

      return value;
    }

    private static void OnSmallChangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnSmallChangeChanged(((double)(e.OldValue)), ((double)(e.NewValue)));
      }
    }

    protected virtual double OnCoerceSmallChange(double value) {
      return value;
    }

    protected virtual void OnSmallChangeChanged(double oldValue, double newValue) {
    }

    public double SmallChange {
      get {
        return ((double)(GetValue(SmallChangeProperty)));
      }
      set {
        SetValue(SmallChangeProperty, value);
      }
    }
#endregion

#region LargeChange
    public static readonly DependencyProperty LargeChangeProperty;

    private static object CoerceLargeChange(DependencyObject d, object value) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        return viewer.OnCoerceLargeChange(((double)(value)));
      }

      return value;
    }

    private static void OnLargeChangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnLargeChangeChanged(((double)(e.OldValue)), ((double)(e.NewValue)));
      }
    }

    /// <summary>
    /// Returned unchanged. OnZoomIn and OnZoomOut use it as the fractional step, so 0.1 means a
    /// factor of 1.1 per step.
    /// </summary>
    protected virtual double OnCoerceLargeChange(double value) {
      return value;
    }

    protected virtual void OnLargeChangeChanged(double oldValue, double newValue) {
    }

    public double LargeChange {
      get {
        return ((double)(GetValue(LargeChangeProperty)));
      }
      set {
        SetValue(LargeChangeProperty, value);
      }
    }
#endregion

#region WheelZoomModifier
    /// <summary>
    /// Modifier combination that turns wheel motion into zooming. OnMouseWheel compares it with
    /// Keyboard.Modifiers for exact equality, so Control does not match Control+Shift.
    /// </summary>
    public static readonly DependencyProperty WheelZoomModifierProperty;

    private static void OnWheelZoomModifierPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      ZoomScrollViewer viewer = (d as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnWheelZoomModifierChanged(((ModifierKeys)(e.OldValue)), ((ModifierKeys)(e.NewValue)));
      }
    }

    protected virtual void OnWheelZoomModifierChanged(ModifierKeys oldValue, ModifierKeys newValue) {
    }

    [Category("Behavior")]
    [Bindable(true)]
    public ModifierKeys WheelZoomModifier {
      get {
        return ((ModifierKeys)(GetValue(WheelZoomModifierProperty)));
      }
      set {
        SetValue(WheelZoomModifierProperty, value);
      }
    }
#endregion

#region Commands
    /// <summary>
    /// These routed commands are created once in the static constructor; class bindings route their
    /// execution to whichever ZoomScrollViewer receives them.
    /// </summary>
    public static RoutedCommand ZoomInCommand {
      get {
        return zoomInCommand;
      }
    }

    public static RoutedCommand ZoomOutCommand {
      get {
        return zoomOutCommand;
      }
    }

    public static RoutedCommand ZoomToFillCommand {
      get {
        return zoomToFillCommand;
      }
    }

    public static RoutedCommand ZoomToActualCommand {
      get {
        return zoomToActualCommand;
      }
    }

    private static RoutedCommand zoomInCommand;

    private static RoutedCommand zoomOutCommand;

    private static RoutedCommand zoomToFillCommand;

    private static RoutedCommand zoomToActualCommand;

    /// <summary>
    /// Zoom is multiplicative: from 1 with LargeChange 0.1, one step gives 1.1 and two steps give
    /// 1.21, and each result then passes through OnCoerceZoom.
    /// </summary>
    protected virtual void OnZoomIn() {
      Zoom *= (ActualZoom + LargeChange);
    }

    /// <summary>
    /// Divides by the same factor, so zooming out from 1.21 returns to 1.1, unless coercion clipped
    /// the earlier value.
    /// </summary>
    protected virtual void OnZoomOut() {
      Zoom /= (ActualZoom + LargeChange);
    }

    protected virtual void OnZoomToActual() {
      Zoom = ActualZoom;
    }

    protected virtual void OnZoomToFill() {
      Zoom = ActualZoom;
    }

    /// <summary>
    /// Class-level handler: sender is the viewer where the binding matched, and any other sender is
    /// ignored.
    /// </summary>
    private static void OnZoomInCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
      ZoomScrollViewer viewer = (sender as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnZoomIn();
      }
    }

    private static void OnZoomOutCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
      ZoomScrollViewer viewer = (sender as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnZoomOut();
      }
    }

    private static void OnZoomToActualCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
      ZoomScrollViewer viewer = (sender as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnZoomToActual();
      }
    }

    private static void OnZoomToFillCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
      ZoomScrollViewer viewer = (sender as ZoomScrollViewer);
      if (viewer != null) {
        viewer.OnZoomToFill();
      }
    }

    /// <summary>
    /// Bindings are registered per class rather than per instance, so every viewer gets them. The
    /// numeric keypad Add and Subtract keys step the zoom. Control with the Zoom key or with a
    /// middle click goes to actual size, and the same gestures without Control go to fill.
    /// </summary>
    private static void RegisterCommands() {
      Type ownerType = typeof(ZoomScrollViewer);

      zoomInCommand = new RoutedCommand(ZoomInCommandName, ownerType);
      CommandManager.RegisterClassCommandBinding(ownerType, new CommandBinding(zoomInCommand, new ExecutedRoutedEventHandler(OnZoomInCommandExecuted)));
      CommandManager.RegisterClassInputBinding(ownerType, new InputBinding(zoomInCommand, new KeyGesture(Key.Add)));

      zoomOutCommand = new RoutedCommand(ZoomOutCommandName, ownerType);
      CommandManager.RegisterClassCommandBinding(ownerType, new CommandBinding(zoomOutCommand, new ExecutedRoutedEventHandler(OnZoomOutCommandExecuted)));
      CommandManager.RegisterClassInputBinding(ownerType, new InputBinding(zoomOutCommand, new KeyGesture(Key.Subtract)));

      zoomToActualCommand = new RoutedCommand(ZoomToActualCommandName, ownerType);
      CommandManager.RegisterClassCommandBinding(ownerType, new CommandBinding(zoomToActualCommand, new ExecutedRoutedEventHandler(OnZoomToActualCommandExecuted)));
      CommandManager.RegisterClassInputBinding(ownerType, new InputBinding(zoomToActualCommand, new KeyGesture(Key.Zoom, ModifierKeys.Control)));
      CommandManager.RegisterClassInputBinding(ownerType, new InputBinding(zoomToActualCommand, new MouseGesture(MouseAction.MiddleClick, ModifierKeys.Control)));

      zoomToFillCommand = new RoutedCommand(ZoomToFillCommandName, ownerType);
      CommandManager.RegisterClassCommandBinding(ownerType, new CommandBinding(zoomToFillCommand, new ExecutedRoutedEventHandler(OnZoomToFillCommandExecuted)));
      CommandManager.RegisterClassInputBinding(ownerType, new InputBinding(zoomToFillCommand, new KeyGesture(Key.Zoom)));
      CommandManager.RegisterClassInputBinding(ownerType, new InputBinding(zoomToFillCommand, new MouseGesture(MouseAction.MiddleClick)));
    }

    /// <summary>
    /// Public entry points delegate to the virtual On* methods, so overrides apply equally to code,
    /// commands, keys and the wheel.
    /// </summary>
    public void ZoomIn() {
      OnZoomIn();
    }

    public void ZoomOut() {
      OnZoomOut();
    }

    public void ZoomToActual() {
      OnZoomToActual();
    }

    public void ZoomToFill() {
      OnZoomToFill();
    }

    public void ResetZoom() {
      OnResetZoom();
    }
#endregion

    /// <summary>
    /// Registers every property before RegisterCommands runs. Minimum and Maximum coercion each
    /// read the other, and Zoom coercion reads both. The DefaultStyleKey override makes the style
    /// keyed by this type apply.
    /// </summary>
    static ZoomScrollViewer() {
      ZoomProperty = DependencyProperty.Register("Zoom", typeof(double), typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(DefaultZoom, new PropertyChangedCallback(OnZoomPropertyChanged), new CoerceValueCallback(CoerceZoom)));
      ZoomModeProperty = DependencyProperty.Register("ZoomMode", typeof(ZoomMode), typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(ZoomMode.ActualSize, new PropertyChangedCallback(OnZoomModePropertyChanged)));
      MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(DefaultMinimum, new PropertyChangedCallback(OnMinimumPropertyChanged), new CoerceValueCallback(CoerceMinimum)));
      MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(DefaultMaximum, new PropertyChangedCallback(OnMaximumPropertyChanged), new CoerceValueCallback(CoerceMaximum)));
      SmallChangeProperty = DependencyProperty.Register("SmallChange", typeof(double), typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(DefaultSmallChange, new PropertyChangedCallback(OnSmallChangePropertyChanged), new CoerceValueCallback(CoerceSmallChange)));
      LargeChangeProperty = DependencyProperty.Register("LargeChange", typeof(double), typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(DefaultLargeChange, new PropertyChangedCallback(OnLargeChangePropertyChanged), new CoerceValueCallback(CoerceLargeChange)));
      // Holding Control while turning the wheel zooms by default.
      WheelZoomModifierProperty = DependencyProperty.Register("WheelZoomModifier", typeof(ModifierKeys), typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(ModifierKeys.Control, new PropertyChangedCallback(OnWheelZoomModifierPropertyChanged)));

      DefaultStyleKeyProperty.OverrideMetadata(typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(typeof(ZoomScrollViewer)));

      RegisterCommands();
    }

#region Template management
    /// <summary>
    /// Prefers the template's named presenter when it implements IScrollInfo. Otherwise it removes
    /// any template presenter from the visual children and hosts a new ZoomContentPresenter as a
    /// direct visual child.
    /// </summary>
    public override void OnApplyTemplate() {
      base.OnApplyTemplate();

      scrollContentPresenter = (GetTemplateChild(ScrollContentPresenterPartName) as ContentPresenter);
      ScrollInfo = (scrollContentPresenter as IScrollInfo);

      if (ScrollInfo == null) {
        if (scrollContentPresenter != null) {
          RemoveVisualChild(scrollContentPresenter);
        }

        scrollContentPresenter = new ZoomContentPresenter();
        AddVisualChild(scrollContentPresenter);
        ScrollInfo = (scrollContentPresenter as IScrollInfo);
      }

      // Setting ScrollOwner links the presenter back to this viewer, which the IScrollInfo
      // contract uses for extent and offset updates.
      ScrollInfo.ScrollOwner = this;
    }
#endregion

#region Mouse and keyboard
    /// <summary>
    /// Walks up the TemplatedParent chain while each element's DataContext matches this viewer's.
    /// Reaching this viewer means the click landed on part of its own template, and the click is
    /// then ignored.
    /// </summary>
    protected override void OnMouseDoubleClick(MouseButtonEventArgs e) {
      FrameworkElement element = (e.OriginalSource as FrameworkElement);
      while ((element != null) && (element.DataContext == DataContext)) {
        element = (element.TemplatedParent as FrameworkElement);
        if (element == this) {
          return;
        }
      }

      // A left double-click resets the zoom by mode and scrolls to the origin; a right
      // double-click forces actual size whatever ZoomMode is.
      if (Mouse.LeftButton == MouseButtonState.Pressed) {
        OnResetZoom();
        ScrollToVerticalOffset(0d);
        ScrollToHorizontalOffset(0d);
        e.Handled = true;
      } else if (Mouse.RightButton == MouseButtonState.Pressed) {
        ZoomToActual();
        ScrollToVerticalOffset(0d);
        ScrollToHorizontalOffset(0d);
        e.Handled = true;
      }
    }

    /// <summary>
    /// Starts a pan on a left press outside the viewer's own template parts. Capture is deferred to
    /// OnMouseMove, so a click without movement never captures the mouse.
    /// </summary>
    protected void OnMouseDown(object sender, RoutedEventArgs e) {
      if (Mouse.LeftButton != MouseButtonState.Pressed) {
        return;
      }

      FrameworkElement element = (e.OriginalSource as FrameworkElement);
      while ((element != null) && (element.DataContext == DataContext)) {
        element = (element.TemplatedParent as FrameworkElement);
        if (element == this) {
          return;
        }
      }

      isDragging = true;
      lastDragPoint = Mouse.GetPosition(scrollContentPresenter);
    }

    /// <summary>
    /// Ends a pan only when the left button is up and a drag is active. It releases mouse capture
    /// and clears the local Cursor so the styled cursor returns.
    /// </summary>
    protected void OnMouseUp(object sender, RoutedEventArgs e) {
      if (Mouse.LeftButton != MouseButtonState.Released) {
        return;
      }

      if (!isDragging) {
        return;
      }

      isDragging = false;
      Mouse.Capture(null);
      ClearValue(CursorProperty);
    }

    /// <summary>
    /// Only events whose Source is this viewer move the content.
    /// </summary>
    protected void OnMouseMove(object sender, RoutedEventArgs e) {
      if (!isDragging || (e.Source != this)) {
        return;
      }

      currentDragPoint = Mouse.GetPosition(scrollContentPresenter);
      // The first real movement takes capture and shows the ScrollAll cursor, so the drag keeps
      // working when the pointer leaves the presenter.
      if (!lastDragPoint.Equals(currentDragPoint) && (Mouse.Captured == null)) {
        Cursor = Cursors.ScrollAll;
        Mouse.Capture(scrollContentPresenter);
      }

      // The offset moves opposite to the pointer: going from (100, 50) to (90, 40) gives a delta
      // of (10, 10), which is added to the current offsets, so the content follows the pointer.
      Vector offset = lastDragPoint - currentDragPoint;
      offset.X += ScrollInfo.HorizontalOffset;
      offset.Y += ScrollInfo.VerticalOffset;
      ScrollInfo.SetHorizontalOffset(offset.X);
      ScrollInfo.SetVerticalOffset(offset.Y);

      lastDragPoint = currentDragPoint;
    }

    /// <summary>
    /// Skips keys that are already handled and returns when this viewer sits inside another
    /// control's template; HandleKeyDown is internal, so code in the same assembly can still invoke
    /// it.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e) {
      if (e.Handled) {
        return;
      }

      Control templatedParent = (TemplatedParent as Control);
      if (templatedParent != null) {
        return;
      }

      HandleKeyDown(e);
    }

    internal void HandleKeyDown(KeyEventArgs e) {
      // Any key combination that includes Alt is left unhandled.
      if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0) {
        return;
      }

      // In right-to-left layout the horizontal arrows swap, so Right scrolls left.
      bool isRightToLeft = (FlowDirection == FlowDirection.RightToLeft);
      switch (e.Key) {
      case Key.Up:
        LineUp();
        e.Handled = true;
        break;
      case Key.Right:
        if (isRightToLeft) {
          LineLeft();
        } else {
          LineRight();
        }
        e.Handled = true;
        break;
      case Key.Down:
        LineDown();
        e.Handled = true;
        break;
      case Key.Left:
        if (isRightToLeft) {
          LineRight();
        } else {
          LineLeft();
        }
        e.Handled = true;
        break;
      case Key.PageUp:
        PageUp();
        e.Handled = true;
        break;
      // Home resets the zoom by mode and scrolls to the origin, matching a left double-click.
      case Key.Home:
        OnResetZoom();
        ScrollToVerticalOffset(0d);
        ScrollToHorizontalOffset(0d);
        e.Handled = true;
        break;
      case Key.PageDown:
        PageDown();
        e.Handled = true;
        break;
      }
    }

    /// <summary>
    /// Acts only on wheel events that are not yet handled, whose Source is this viewer and when a
    /// ScrollInfo is present.
    /// </summary>
    protected override void OnMouseWheel(MouseWheelEventArgs e) {
      if (e.Handled) {
        return;
      }

      if (e.Source != this) {
        return;
      }

      if (ScrollInfo == null) {
        return;
      }

      ModifierKeys modifiers = Keyboard.Modifiers;
      // Zoom is checked before scrolling, so if WheelZoomModifier equals a scroll modifier the
      // wheel zooms. A Delta of zero falls into the upward branch and zooms in or scrolls up.
      if (e.Delta < 0) {
        if (modifiers == WheelZoomModifier) {
          isWheelZooming = true;
          OnZoomOut();
        } else if (modifiers == VerticalScrollModifier) {
          ScrollInfo.MouseWheelDown();
        } else if (modifiers == HorisontalScrollModifier) {
          ScrollInfo.MouseWheelLeft();
        } else {
          // Unmatched modifiers return without setting Handled, so the event keeps routing.
          return;
        }
      } else {
        if (modifiers == WheelZoomModifier) {
          isWheelZooming = true;
          OnZoomIn();
        } else if (modifiers == VerticalScrollModifier) {
          ScrollInfo.MouseWheelUp();
        } else if (modifiers == HorisontalScrollModifier) {
          ScrollInfo.MouseWheelRight();
        } else {
          return;
        }
      }

      e.Handled = true;
    }
#endregion
  }
}
