/*
 * Adds a zoom factor and click-and-drag panning to a key-aware scroll viewer. The user can change
 * the zoom with the wheel, keys, mouse gestures and routed commands. Zoom is a dependency property
 * coerced against Minimum and Maximum, and changing either bound coerces it again; ZoomMode
 * chooses which zoom a reset or mode change applies. The static constructor registers every
 * property and the class-wide command and input bindings once for the type. OnApplyTemplate makes
 * sure the content presenter supplies the IScrollInfo that the wheel, key and pan code scroll
 * through, and the mouse handlers share the Pressed and Pan fields across down, move and up.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.ComponentModel;

namespace BraveRex.Controls
{
    /// <summary>
    /// These attributes make Zoom and ZoomChanged the members a designer selects first for this
    /// control.
    /// </summary>
    [DefaultProperty("Zoom")]
    [DefaultEvent("ZoomChanged")]
    public class ZoomScrollViewer : CustomKeyScrollViewer
    {
        /// <summary>
        /// Name of the template part looked up in OnApplyTemplate; if it is missing or does not
        /// implement IScrollInfo, a ZoomContentPresenter is used instead.
        /// </summary>
        private const string CONTENT = "PART_ScrollContentPresenter";

        private const string CommandZoomInName = "ZoomInCommand";
        private const string CommandZoomOutName = "ZoomOutCommand";
        private const string CommandZoomToActualName = "ZoomToActualCommand";
        private const string CommandZoomToFillName = "ZoomToFillCommand";
        private const string CommandMouseWheelUp = "MouseWheelUpCommand";
        private const string CommandMouseWheelDown = "MouseWheelDownCommand";
        /// <summary>
        /// Used as the registered default of Minimum, so the zoom can fall to 0.001 unless Minimum
        /// is changed.
        /// </summary>
        private const double ERROR = 0.001;
        private const double SCALES_DEFAULT = 1.0;
        private const double SCALES_MAXIMUM = 1000.0;
        private const double SCALES_MINIMUM = 0.01;
        private const double SCALES_SMALL_CHANGE = 0.1;
        private const double SCROLLABLE_ZOOM_DEFAULT = 1.0;

        /// <summary>
        /// The presenter hosting the content; it is also the coordinate space for pan positions and
        /// the element that captures the mouse while dragging.
        /// </summary>
        private ContentPresenter ContentPresenter;
        /// <summary>
        /// Set to true by the wheel handler just before it zooms, and cleared again by
        /// OnZoomChanged.
        /// </summary>
        private bool HandleZoomChanged;
        /// <summary>
        /// True from a qualifying left-button press until the left button is released; OnMouseMove
        /// does nothing while it is false.
        /// </summary>
        private bool Pressed;
        /// <summary>
        /// Last pointer position, in ContentPresenter coordinates, that scrolling has already
        /// accounted for; each move replaces it so the next delta is measured only from there.
        /// </summary>
        private Point Pan;
        /// <summary>
        /// Pointer position read during the current move, compared with Pan to get the drag
        /// distance.
        /// </summary>
        private Point PanPosition;

        #region Zoom property

        /// <summary>
        /// Registered in the static constructor with default 1.0, a change callback and a coercion
        /// callback.
        /// </summary>
        public static readonly DependencyProperty ZoomProperty;

        /// <summary>
        /// Raised by OnZoomChanged after a new Zoom value has been stored.
        /// </summary>
        public event DependencyPropertyChangedEventHandler ZoomChanged;

        /// <summary>
        /// Property-system coercion hook that forwards to the virtual instance method; for any
        /// other owner type the value passes through unchanged.
        /// </summary>
        private static object OnCoerceZoom(DependencyObject e, object value)
        {
            var zoom = e as ZoomScrollViewer;
            return zoom != null ? zoom.OnCoerceZoom((double)value) : value;
        }

        private static void OnZoomChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            var zoom = e as ZoomScrollViewer;
            if (zoom != null) zoom.OnZoomChanged((double)args.OldValue, (double)args.NewValue);
        }

        /// <summary>
        /// Applies Maximum first and Minimum second through MathExtensions; derived classes can
        /// override this to use a different range.
        /// </summary>
        protected virtual double OnCoerceZoom(double value)
        {
            return MathExtensions.AtLeast(MathExtensions.AtMost(value, Maximum), Minimum);
        }

        /// <summary>
        /// WPF calls the change callback only when the coerced value differs from the old one, so a
        /// zoom request that is coerced back to the current value raises no event.
        /// </summary>
        protected virtual void OnZoomChanged(double oldValue, double newValue)
        {
            if (HandleZoomChanged)
            {
                HandleZoomChanged = false;
            }

            if (ZoomChanged != null)
            {
                // Fresh args carry ZoomProperty with the old and new values, so handlers get the
                // same shape as a property change notification.
                var args = new DependencyPropertyChangedEventArgs(ZoomProperty, oldValue, newValue);
                ZoomChanged(this, args);
            }
        }

        public double Zoom
        {
            get { return (double)GetValue(ZoomProperty); }
            set { SetValue(ZoomProperty, value); }
        }

        #endregion

        #region ZoomMode property

        public static readonly DependencyProperty ZoomModeProperty;

        private static void OnZoomModeChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            var zoom = e as ZoomScrollViewer;
            if (zoom != null) zoom.OnZoomModeChanged((ZoomMode)args.OldValue, (ZoomMode)args.NewValue);
        }

        /// <summary>
        /// Setting ZoomMode applies the matching zoom right away, not only on the next ResetZoom.
        /// </summary>
        protected virtual void OnZoomModeChanged(ZoomMode oldValue, ZoomMode newValue)
        {
            UpdateZoomByMode(newValue);
        }

        [Category("Behavior")]
        [Bindable(true)]
        public ZoomMode ZoomMode
        {
            get { return (ZoomMode)GetValue(ZoomModeProperty); }
            set { SetValue(ZoomModeProperty, value); }
        }

        #endregion

        #region Minimum property

        public static readonly DependencyProperty MinimumProperty;

        private static object OnCoerceMinimum(DependencyObject e, object value)
        {
            var zoom = e as ZoomScrollViewer;
            return zoom != null ? zoom.OnCoerceMinimum((double)value) : value;
        }

        private static void OnMinimumChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            var zoom = e as ZoomScrollViewer;
            if (zoom != null) zoom.OnMinimumChanged((double)args.OldValue, (double)args.NewValue);
        }

        /// <summary>
        /// Keeps Minimum no lower than double.Epsilon, the smallest positive double, so zero or
        /// negative values never become the lower zoom bound, and no higher than the current
        /// Maximum.
        /// </summary>
        protected virtual double OnCoerceMinimum(double value)
        {
            return MathExtensions.AtLeast(value, double.Epsilon).AtMost(Maximum);
        }

        /// <summary>
        /// Zoom is coerced again because its allowed range moved; for example, with Zoom at 0.5,
        /// raising Minimum to 1 leaves Zoom at 1 and raises ZoomChanged.
        /// </summary>
        protected virtual void OnMinimumChanged(double oldValue, double newValue)
        {
            CoerceValue(ZoomProperty);
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        #endregion

        #region Maximum property

        public static readonly DependencyProperty MaximumProperty;

        private static object OnCoerceMaximum(DependencyObject e, object value)
        {
            var zoom = e as ZoomScrollViewer;
            return zoom != null ? zoom.OnCoerceMaximum((double)value) : value;
        }

        private static void OnMaximumChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            var zoom = e as ZoomScrollViewer;
            if (zoom != null) zoom.OnMaximumChanged((double)args.OldValue, (double)args.NewValue);
        }

        protected virtual double OnCoerceMaximum(double value)
        {
            // Caps Maximum at double.MaxValue and keeps it no lower than the current Minimum.
            return MathExtensions.AtLeast(MathExtensions.AtMost(value, double.MaxValue), Minimum);
        }

        protected virtual void OnMaximumChanged(double oldValue, double newValue)
        {
            // Lowering Maximum below the current Zoom brings Zoom down to the new bound, the same
            // way Minimum changes do from below.
            CoerceValue(ZoomProperty);
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        #endregion

        #region SmallChange property

        public static readonly DependencyProperty SmallChangeProperty;

        private static object OnCoerceSmallChange(DependencyObject e, object value)
        {
            var zoom = e as ZoomScrollViewer;
            return zoom != null ? zoom.OnCoerceSmallChange((double)value) : value;
        }

        private static void OnSmallChangeChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            var zoom = e as ZoomScrollViewer;
            if (zoom != null) zoom.OnSmallChangeChanged((double)args.OldValue, (double)args.NewValue);
        }

        /// <summary>
        /// No range is enforced; any double is stored as given.
        /// </summary>
        protected virtual double OnCoerceSmallChange(double value)
        {
            return value;
        }

        protected virtual void OnSmallChangeChanged(double oldValue, double newValue)
        {
        }

        public double SmallChange
        {
            get { return (double)GetValue(SmallChangeProperty); }
            set { SetValue(SmallChangeProperty, value); }
        }

        #endregion

        #region LargeChange property

        public static readonly DependencyProperty LargeChangeProperty;

        private static object OnCoerceLargeChange(DependencyObject e, object value)
        {
            var zoom = e as ZoomScrollViewer;
            return zoom != null ? zoom.OnCoerceLargeChange((double)value) : value;
        }

        private static void OnLargeChangeChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            var zoom = e as ZoomScrollViewer;
            if (zoom != null) zoom.OnLargeChangeChanged((double)args.OldValue, (double)args.NewValue);
        }

        /// <summary>
        /// No range is enforced, and the value feeds straight into the zoom step, whose factor is 1
        /// + LargeChange.
        /// </summary>
        protected virtual double OnCoerceLargeChange(double value)
        {
            return value;
        }

        protected virtual void OnLargeChangeChanged(double oldValue, double newValue)
        {
        }

        public double LargeChange
        {
            get { return (double)GetValue(LargeChangeProperty); }
            set { SetValue(LargeChangeProperty, value); }
        }

        #endregion

        #region WheelZoomModifier property

        /// <summary>
        /// Compared for exact equality with Keyboard.Modifiers in OnMouseWheel; the default is
        /// Control.
        /// </summary>
        public static readonly DependencyProperty WheelZoomModifierProperty;

        private static void OnWheelZoomModifierChanged(DependencyObject e, DependencyPropertyChangedEventArgs args)
        {
            var zoom = e as ZoomScrollViewer;
            if (zoom != null) zoom.OnWheelZoomModifierChanged((ModifierKeys)args.OldValue, (ModifierKeys)args.NewValue);
        }

        protected virtual void OnWheelZoomModifierChanged(ModifierKeys oldValue, ModifierKeys newValue)
        {
        }

        [Bindable(true)]
        [Category("Behavior")]
        public ModifierKeys WheelZoomModifier
        {
            get { return (ModifierKeys)GetValue(WheelZoomModifierProperty); }
            set { SetValue(WheelZoomModifierProperty, value); }
        }

        #endregion

        #region ZoomIn command

        /// <summary>
        /// Each command field is assigned once in InitializeCommands and shared by every instance.
        /// </summary>
        private static RoutedCommand zoomInCommand;

        public static RoutedCommand ZoomInCommand
        {
            get { return zoomInCommand; }
        }

        /// <summary>
        /// Public entry point that takes the same virtual path as the keyboard command.
        /// </summary>
        public void ZoomIn()
        {
            OnZoomIn();
        }

        protected virtual void OnZoomIn()
        {
            // With the default LargeChange of 0.1, Zoom goes 1.0 → 1.1 → 1.21 on repeated calls,
            // and each result is then coerced against Minimum and Maximum.
            Zoom *= 1.0 + LargeChange;
        }

        /// <summary>
        /// Class command handler; the sender is the instance the routed command reached.
        /// </summary>
        private static void OnZoomInCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var zoom = sender as ZoomScrollViewer;
            if (zoom != null) zoom.OnZoomIn();
        }

        #endregion

        #region ZoomOut command

        private static RoutedCommand zoomOutCommand;

        public static RoutedCommand ZoomOutCommand
        {
            get { return zoomOutCommand; }
        }

        public void ZoomOut()
        {
            OnZoomOut();
        }

        protected virtual void OnZoomOut()
        {
            // Dividing by the same factor that ZoomIn multiplies by means one ZoomIn followed by
            // one ZoomOut returns to the starting value, apart from rounding and any coercion in
            // between.
            Zoom /= 1.0 + LargeChange;
        }

        private static void OnZoomOutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var zoom = sender as ZoomScrollViewer;
            if (zoom != null) zoom.OnZoomOut();
        }

        #endregion

        #region ZoomToFill command

        private static RoutedCommand zoomToFillCommand;

        public static RoutedCommand ZoomToFillCommand
        {
            get { return zoomToFillCommand; }
        }

        public void ZoomToActual()
        {
            OnZoomToActual();
        }

        protected virtual void OnZoomToActual()
        {
            // Sets Zoom back to the registered default of 1.0.
            Zoom = SCALES_DEFAULT;
        }

        private static void OnZoomToFillCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var zoom = sender as ZoomScrollViewer;
            if (zoom != null) zoom.OnZoomToFill();
        }

        #endregion

        #region ZoomToActual command

        private static RoutedCommand zoomToActualCommand;

        public static RoutedCommand ZoomToActualCommand
        {
            get { return zoomToActualCommand; }
        }

        public void ZoomToFill()
        {
            OnZoomToFill();
        }

        protected virtual void OnZoomToFill()
        {
            Zoom = SCALES_DEFAULT;
        }

        private static void OnZoomToActualCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var zoom = sender as ZoomScrollViewer;
            if (zoom != null) zoom.OnZoomToActual();
        }

        #endregion

        /// <summary>
        /// Goes through the virtual OnResetZoom, which applies whatever zoom the current ZoomMode
        /// selects.
        /// </summary>
        public void ResetZoom()
        {
            OnResetZoom();
        }

        /// <summary>
        /// Defaults registered here: Zoom 1.0, ZoomMode ActualSize, Minimum 0.001, Maximum 1000,
        /// SmallChange 0.01, LargeChange 0.1, WheelZoomModifier Control.
        /// </summary>
        static ZoomScrollViewer()
        {
            {
                ZoomProperty = DependencyProperty.Register("Zoom", typeof(double), typeof(ZoomScrollViewer),
                    new FrameworkPropertyMetadata(SCALES_DEFAULT, OnZoomChanged, OnCoerceZoom));

                ZoomModeProperty = DependencyProperty.Register("ZoomMode", typeof(ZoomMode), typeof(ZoomScrollViewer),
                    new FrameworkPropertyMetadata(ZoomMode.ActualSize, OnZoomModeChanged));

                MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(ZoomScrollViewer),
                    new FrameworkPropertyMetadata(ERROR, OnMinimumChanged, OnCoerceMinimum));

                MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(ZoomScrollViewer),
                    new FrameworkPropertyMetadata(SCALES_MAXIMUM, OnMaximumChanged, OnCoerceMaximum));

                SmallChangeProperty = DependencyProperty.Register("SmallChange", typeof(double), typeof(ZoomScrollViewer),
                    new FrameworkPropertyMetadata(SCALES_MINIMUM, OnSmallChangeChanged, OnCoerceSmallChange));

                LargeChangeProperty = DependencyProperty.Register("LargeChange", typeof(double), typeof(ZoomScrollViewer),
                    new FrameworkPropertyMetadata(SCALES_SMALL_CHANGE, OnLargeChangeChanged, OnCoerceLargeChange));

                WheelZoomModifierProperty = DependencyProperty.Register("WheelZoomModifier", typeof(ModifierKeys),
                    typeof(ZoomScrollViewer), new FrameworkPropertyMetadata(ModifierKeys.Control, OnWheelZoomModifierChanged));

                // Makes the control look up a default style keyed by its own type rather than the
                // base type's style.
                DefaultStyleKeyProperty.OverrideMetadata(typeof(ZoomScrollViewer),
                    new FrameworkPropertyMetadata(typeof(ZoomScrollViewer)));

                // Runs once per type in the static constructor, so command and input bindings are
                // never registered twice.
                InitializeCommands();
            }
        }

        /// <summary>
        /// Each command field is assigned before its binding is built, because the bindings read
        /// the fields through the public getters and would otherwise receive null.
        /// </summary>
        private static void InitializeCommands()
        {
            zoomInCommand = new RoutedCommand(CommandZoomInName, typeof(ZoomScrollViewer));

            // Class command bindings apply to every ZoomScrollViewer, so no per-instance
            // CommandBindings entry is needed.
            CommandManager.RegisterClassCommandBinding(typeof(ZoomScrollViewer),
                new CommandBinding(ZoomInCommand, new ExecutedRoutedEventHandler(OnZoomInCommand)));

            // Key.Add is the keypad plus key, which zooms in without a modifier.
            CommandManager.RegisterClassInputBinding(typeof(ZoomScrollViewer),
                new InputBinding(ZoomInCommand, new KeyGesture(Key.Add)));

            zoomOutCommand = new RoutedCommand(CommandZoomOutName, typeof(ZoomScrollViewer));

            CommandManager.RegisterClassCommandBinding(typeof(ZoomScrollViewer),
                new CommandBinding(ZoomOutCommand, new ExecutedRoutedEventHandler(OnZoomOutCommand)));

            CommandManager.RegisterClassInputBinding(typeof(ZoomScrollViewer),
                new InputBinding(ZoomOutCommand, new KeyGesture(Key.Subtract)));

            zoomToActualCommand = new RoutedCommand(CommandZoomToActualName, typeof(ZoomScrollViewer));

            CommandManager.RegisterClassCommandBinding(typeof(ZoomScrollViewer),
                new CommandBinding(ZoomToActualCommand, new ExecutedRoutedEventHandler(OnZoomToActualCommand)));

            // The Control modifier separates this command from ZoomToFillCommand, which is bound
            // to the same Zoom key and middle click without a modifier.
            CommandManager.RegisterClassInputBinding(typeof(ZoomScrollViewer),
                new InputBinding(ZoomToActualCommand, new KeyGesture(Key.Zoom, ModifierKeys.Control)));

            CommandManager.RegisterClassInputBinding(typeof(ZoomScrollViewer),
                new InputBinding(ZoomToActualCommand, new MouseGesture(MouseAction.MiddleClick, ModifierKeys.Control)));

            zoomToFillCommand = new RoutedCommand(CommandZoomToFillName, typeof(ZoomScrollViewer));

            CommandManager.RegisterClassCommandBinding(typeof(ZoomScrollViewer),
                new CommandBinding(ZoomToFillCommand, new ExecutedRoutedEventHandler(OnZoomToFillCommand)));

            CommandManager.RegisterClassInputBinding(typeof(ZoomScrollViewer),
                new InputBinding(ZoomToFillCommand, new KeyGesture(Key.Zoom)));

            CommandManager.RegisterClassInputBinding(typeof(ZoomScrollViewer),
                new InputBinding(ZoomToFillCommand, new MouseGesture(MouseAction.MiddleClick)));
        }

        /// <summary>
        /// Replaces the template's presenter when it cannot act as the scrolling surface, so that
        /// ScrollInfo is never null after this method returns.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ContentPresenter = GetTemplateChild(CONTENT) as ContentPresenter;
            ScrollInfo = ContentPresenter as IScrollInfo;
            if (ScrollInfo == null)
            {
                if (ContentPresenter != null)
                {
                    // The template's presenter is removed before the replacement is added, so only
                    // one presenter stays attached as a visual child.
                    RemoveVisualChild(ContentPresenter);
                }
                ContentPresenter = new ZoomContentPresenter();
                AddVisualChild(ContentPresenter);
                ScrollInfo = ContentPresenter as IScrollInfo;
            }

            // With ScrollOwner set, the presenter can report extent and offset changes back to
            // this viewer so the scroll bars update.
            ScrollInfo.ScrollOwner = this;
        }

        #region MouseDoubleClick

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // Walks up the TemplatedParent chain while the DataContext matches this control's;
            // reaching this control means the click came from its own template parts, such as the
            // scroll bars, so it is ignored.
            var dependencyObject = e.OriginalSource as FrameworkElement;
            while (dependencyObject != null && dependencyObject.DataContext == DataContext)
            {
                dependencyObject = dependencyObject.TemplatedParent as FrameworkElement;
                if (dependencyObject == this) return;
            }

            // Button state is read from Mouse at event time: a left double-click resets the zoom
            // by mode, a right double-click sets zoom 1.0, and any other button leaves the event
            // unhandled.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                ResetZoom();
            }
            else if (Mouse.RightButton == MouseButtonState.Pressed)
            {
                ZoomToActual();
            }
            else
            {
                return;
            }

            // After the zoom changes, the view jumps to the top-left corner and the event is
            // marked handled.
            ScrollToVerticalOffset(0);
            ScrollToHorizontalOffset(0);
            e.Handled = true;
        }

        #endregion MouseDoubleClick

        #region MouseDown
        /// <summary>
        /// Uses an event-handler signature rather than an override, so it runs only when subscribed
        /// to a mouse event.
        /// </summary>
        protected void OnMouseDown(object sender, RoutedEventArgs e)
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed) return;

            // Applies the same template-part filter as the double-click handler, so presses on the
            // viewer's own parts do not start a drag.
            var dependencyObject = e.OriginalSource as FrameworkElement;
            while (dependencyObject != null && dependencyObject.DataContext == DataContext)
            {
                dependencyObject = dependencyObject.TemplatedParent as FrameworkElement;
                if (dependencyObject == this) return;
            }

            Pressed = true;
            // The starting point is stored in ContentPresenter coordinates, matching the positions
            // OnMouseMove reads.
            Pan = Mouse.GetPosition(ContentPresenter);
        }
        #endregion MouseDown

        #region MouseUp
        protected void OnMouseUp(object sender, RoutedEventArgs e)
        {
            // Reacts only once the left button is actually up, and only if a drag was started.
            if (Mouse.LeftButton != MouseButtonState.Released) return;
            if (!Pressed) return;

            Pressed = false;
            // Releases the capture taken in OnMouseMove, and ClearValue lets Cursor fall back to
            // its styled or inherited value.
            Mouse.Capture(null);
            ClearValue(CursorProperty);
        }
        #endregion MouseUp

        #region MouseMove
        protected void OnMouseMove(object sender, RoutedEventArgs e)
        {
            if (!Pressed) return;
            if (e.Source != this) return;

            PanPosition = Mouse.GetPosition(ContentPresenter);

            // Capture and the ScrollAll cursor are applied only after the pointer really moves, so
            // a plain click leaves the cursor alone.
            if (!Pan.Equals(PanPosition) && Mouse.Captured == null)
            {
                Cursor = Cursors.ScrollAll;
                Mouse.Capture(ContentPresenter);
            }

            // Example: pressing at (100,50) and moving to (90,45) gives a move of (10,5); with
            // offsets (200,0) the new offsets are (210,5), so the content follows the pointer.
            var move = Pan - PanPosition;

            move.X += ScrollInfo.HorizontalOffset;
            move.Y += ScrollInfo.VerticalOffset;

            ScrollInfo.SetHorizontalOffset(move.X);
            ScrollInfo.SetVerticalOffset(move.Y);

            // Resetting Pan makes the next move scroll only by the distance covered since this
            // one.
            Pan = PanPosition;
        }
        #endregion MouseMove

        #region KeyDown

        /// <summary>
        /// Already-handled keys are skipped, and nothing is done when the viewer sits in another
        /// control's template; HandleKeyDown is internal so other code in the assembly can call it
        /// directly.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Handled) return;

            var element = TemplatedParent as Control;
            if (element != null) return;

            HandleKeyDown(e);
        }

        internal void HandleKeyDown(KeyEventArgs e)
        {
            var modifiers = e.KeyboardDevice.Modifiers;
            // Any key combination that includes Alt is left unhandled.
            if ((modifiers & ModifierKeys.Alt) != 0) return;

            var rightToLeft = FlowDirection == FlowDirection.RightToLeft;
            switch (e.Key)
            {
                // In right-to-left layout, Left and Right are swapped so the arrows move in the
                // visual direction.
                case Key.Left: if (rightToLeft) LineRight(); else LineLeft(); break;
                case Key.Right: if (rightToLeft) LineLeft(); else LineRight(); break;
                case Key.Up: LineUp(); break;
                case Key.Down: LineDown(); break;
                case Key.Prior: PageUp(); break;
                case Key.Next: PageDown(); break;
                // Home resets the zoom by ZoomMode and returns to the top-left corner.
                case Key.Home:
                    ResetZoom();
                    ScrollToVerticalOffset(0);
                    ScrollToHorizontalOffset(0);
                    break;
                // Unlisted keys return before Handled is set, so they keep routing.
                default: return;
            }

            e.Handled = true;
        }

        #endregion KeyDown

        #region MouseWheel

        /// <summary>
        /// Only wheel events whose Source is this control are handled, and only once ScrollInfo
        /// exists.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (e.Handled) return;
            if (e.Source != this) return;
            if (ScrollInfo == null) return;

            // Modifiers must match one setting exactly; Control+Shift matches neither a Control
            // nor a Shift setting.
            var modifiers = Keyboard.Modifiers;

            // A negative Delta means the wheel turned toward the user and zooms out or scrolls
            // down or left; zero or positive zooms in or scrolls up or right.
            if (e.Delta < 0)
            {
                // The zoom modifier is tested first, so if it equals a scroll modifier the wheel
                // zooms instead of scrolling.
                if (modifiers == WheelZoomModifier)
                {
                    HandleZoomChanged = true;
                    ZoomOut();
                }
                else if (modifiers == VerticalScrollModifier)
                    ScrollInfo.MouseWheelDown();
                else if (modifiers == HorisontalScrollModifier)
                    ScrollInfo.MouseWheelLeft();
                else
                    return;
            }
            else
            {
                if (modifiers == WheelZoomModifier)
                {
                    HandleZoomChanged = true;
                    ZoomIn();
                }
                else if (modifiers == VerticalScrollModifier)
                    ScrollInfo.MouseWheelUp();
                else if (modifiers == HorisontalScrollModifier)
                    ScrollInfo.MouseWheelRight();
                else
                    return;
            }

            e.Handled = true;
        }

        #endregion MouseWheel

        /// <summary>
        /// Maps ActualSize and FillSize to their zoom methods; any other mode leaves Zoom
        /// unchanged.
        /// </summary>
        protected void UpdateZoomByMode(ZoomMode newValue)
        {
            switch (newValue)
            {
                case ZoomMode.ActualSize:
                    ZoomToActual();
                    break;
                case ZoomMode.FillSize:
                    ZoomToFill();
                    break;
            }
        }

        /// <summary>
        /// Applies the zoom that belongs to the current ZoomMode.
        /// </summary>
        protected virtual void OnResetZoom()
        {
            UpdateZoomByMode(ZoomMode);
        }
    }
}
