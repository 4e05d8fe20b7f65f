/*
 * Hosts content in a chain of scroll viewer, Viewbox and ContentPresenter, and sizes the Viewbox
 * to the content's measured size times Zoom so that the content can be magnified and scrolled. The
 * template parts are resolved or created in OnApplyTemplate, and the Zoom and WheelZoomKey change
 * callbacks do nothing until that has assigned the scroller. Scale is a read-only fit factor that
 * is recomputed whenever the content's size changes; AutoResetZoom then decides whether Zoom is
 * re-derived from ZoomMode or rescaled in proportion to Scale. Zoom can be changed through its
 * property, through class-level commands bound to keys, the middle button and the template button,
 * through the wheel with a modifier, and through the Home key. Each effective change resizes the
 * Viewbox and shifts the scroll offsets to keep the point under the pointer in place. A
 * left-button drag pans by moving those offsets.
 */
namespace BraveRex.Controls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.ComponentModel;

    using BraveRex.Controls.Input;

    /// <summary>
    /// Represents a content control which has zoom behavior and template.
    /// </summary>
    [TemplatePart(Name = PART_CustomKeyScrollViewer, Type = typeof(CustomKeyScrollViewer))]
    [TemplatePart(Name = PART_ViewBox, Type = typeof(Viewbox))]
    [TemplatePart(Name = PART_Slider, Type = typeof(Slider))]
    [TemplatePart(Name = PART_Button, Type = typeof(Button))]
    [TemplatePart(Name = PART_ContentPresenter, Type = typeof(ContentPresenter))]
    [DefaultProperty("Zoom")]
    [DefaultEvent("ZoomChanged")]
    public class ZoomContentControl : ContentControl
    {
        #region Constant Fields

        /// <summary>
        /// These names match the TemplatePart attributes; OnApplyTemplate creates a replacement
        /// when the template has no scroller, Viewbox or presenter, but not when it has no slider
        /// or button.
        /// </summary>
        private const string PART_CustomKeyScrollViewer = "PART_CustomKeyScrollViewer";
        private const string PART_ViewBox = "PART_ViewBox";
        private const string PART_Slider = "PART_Slider";
        private const string PART_Button = "PART_Button";

        private const string PART_ContentPresenter = "PART_ContentPresenter";

        /// <summary>
        /// These become the names of the four static RoutedCommands created in the static
        /// constructor.
        /// </summary>
        private const string ZoomInCommandName = "ZoomInCommand";
        private const string ZoomOutCommandName = "ZoomOutCommand";
        private const string ZoomToActualCommandName = "ZoomToActualCommand";
        private const string ZoomToFillCommandName = "ZoomToFillCommand";
        private const string MouseWheelUpCommand = "MouseWheelUpCommand";
        private const string MouseWheelDownCommand = "MouseWheelDownCommand";

        /// <summary>
        /// ZOOM_MIN and ZOOM_MAX_SAFE are registered as the defaults of Minimum and Maximum, which
        /// OnCoerceZoom applies to Zoom. ZOOM_SMALL_CHANGE and ZOOM_LARGE_CHANGE are registered as
        /// the defaults of SmallChange and LargeChange.
        /// </summary>
        private const double ZOOM_MIN = 0.001;
        private const double ZOOM_MAX = 1.0;
        private const double ZOOM_MAX_SAFE = 1000.0;
        private const double ZOOM_SMALL_CHANGE = 0.01;
        private const double ZOOM_LARGE_CHANGE = 0.1;

        /// <summary>
        /// With a Zoom of 1.0 the Viewbox is exactly the content's measured size. This is the
        /// default for Zoom and the value that zooming to actual size sets.
        /// </summary>
        private const double ScaleDefaultValue = 1.0;

        #endregion

        #region Instance Construction Logic

        /// <summary>
        /// Initializes a new instance of the ZoomContentControl class.
        /// </summary>
        public ZoomContentControl()
        {
            // GetTemplateChild returns null before a template is applied, so this only gives
            // _Content a placeholder presenter. That keeps the Zoom and Scale callbacks' _Content
            // checks passing; the Zoom callback also waits for _Scroller. OnApplyTemplate replaces
            // it.
            initialize();

            // The handlers are registered with handledEventsToo set to true, so drag tracking
            // still sees mouse events that the content or the template parts have already marked
            // handled.
            this.AddHandler(MouseDownEvent, new RoutedEventHandler(OnMouseDown), true);
            this.AddHandler(MouseMoveEvent, new RoutedEventHandler(OnMouseMove), true);
            this.AddHandler(MouseUpEvent, new RoutedEventHandler(OnMouseUp), true);
        }

        /// <summary>
        /// Executed when the apply template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _Scroller = this.GetTemplateChild(PART_CustomKeyScrollViewer) as CustomKeyScrollViewer;
            if (_Scroller == null)
            {
                // The template has no scroller, so a bare one is created and added as this
                // control's visual child.
                _Scroller = new CustomKeyScrollViewer();

                // Using this control as the binding Source lets PanningMode, PanningDeceleration
                // and PanningRatio set on the ZoomContentControl flow into the created scroller.
                _Scroller.SetBinding(ScrollViewer.PanningModeProperty, new Binding("PanningMode") { Source = this });
                _Scroller.SetBinding(ScrollViewer.PanningDecelerationProperty, new Binding("PanningDeceleration") { Source = this });
                _Scroller.SetBinding(ScrollViewer.PanningRatioProperty, new Binding("PanningRatio") { Source = this });

                this.AddVisualChild(_Scroller);
            }

            // _OnWheelZoomKeyChanged ignores changes made while _Scroller is null, so a
            // WheelZoomKey set before the template is applied, for example in XAML, only reaches
            // the scroller here.
            VerifyWheelZoomKey(this.WheelZoomKey);

            _ViewBox = this.GetTemplateChild(PART_ViewBox) as Viewbox;
            if (_ViewBox == null)
            {
                // The created Viewbox becomes the scroller's content, so the chain from scroller
                // to Viewbox to presenter exists even without those template parts.
                _ViewBox = new Viewbox();
                _Scroller.Content = _ViewBox;
            }

            _Content = this.GetTemplateChild(PART_ContentPresenter) as ContentPresenter;
            if (_Content == null)
            {
                // This replaces the placeholder from initialize(); a created presenter is placed
                // inside the Viewbox.
                _Content = new ContentPresenter();
                _ViewBox.Child = _Content;
            }

            // Every change to the content's size runs _CalculateScale, which recomputes Scale and
            // then resets or rescales Zoom.
            _Content.SizeChanged += new SizeChangedEventHandler(OnContentSizeChanged);

            _Slider = this.GetTemplateChild(PART_Slider) as Slider;
            _Button = this.GetTemplateChild(PART_Button) as Button;
            // The template's button is given ZoomToFillCommand, so clicking it reaches
            // OnZoomToFill through the class command binding.
            if (_Button != null)
            {
                _Button.Command = ZoomToFillCommand;
            }

            // Applies the Zoom chosen by ZoomMode: 1.0 for actual size, or Scale for fill. Because
            // _Scroller is now assigned, the new value reaches _UpdateContent; if the value does
            // not change, no callback runs.
            ResetZoom();
        }

        /// <summary>
        /// Initializes.
        /// </summary>
        private void initialize()
        {
            _Content = this.GetTemplateChild(PART_ContentPresenter) as ContentPresenter;
            if (_Content == null)
            {
                _Content = new ContentPresenter();
            }
        }

        #endregion

        #region Static Construction Logic

        /// <summary>
        /// Initializes the ZoomContentControl class.
        /// </summary>
        static ZoomContentControl()
        {
            // The default style key points at this type, so the theme style for ZoomContentControl
            // supplies the template that holds the PART_ elements.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZoomContentControl), new FrameworkPropertyMetadata(typeof(ZoomContentControl)));

            // Zoom multiplies the content's measured size. OnZoomCoerceValue runs before
            // OnZoomChanged sees the value, so the callback only ever receives a value already
            // bounded by Minimum and Maximum.
            ZoomProperty = DependencyProperty.Register(
            "Zoom",
            typeof(double),
            typeof(ZoomContentControl),
            new FrameworkPropertyMetadata(
                ScaleDefaultValue,
                new PropertyChangedCallback(OnZoomChanged),
                new CoerceValueCallback(OnZoomCoerceValue)
                ));

            // AutoResetZoom decides what _CalculateScale does when the fit factor changes. True
            // re-applies ZoomMode; false keeps the ratio of Zoom to Scale.
            AutoResetZoomProperty = DependencyProperty.Register(
                "AutoResetZoom",
                typeof(bool),
                typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(true));

            // ZoomMode defaults to ActualSize, and changing it applies the new mode immediately
            // through UpdateZoomByMode.
            ZoomModeProperty = DependencyProperty.Register(
                "ZoomMode",
                typeof(ZoomMode),
                typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(ZoomMode.ActualSize, new PropertyChangedCallback(OnZoomModeChanged)));

            // The coercion hooks for Minimum, Maximum, SmallChange and LargeChange return their
            // input unchanged, and their change hooks are empty. All of them are virtual so that
            // subclasses can add rules.
            MinimumProperty = DependencyProperty.Register(
                "Minimum",
                typeof(double),
                typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(
                    ZOOM_MIN,
                    new PropertyChangedCallback(OnMinimumChanged),
                    new CoerceValueCallback(OnMinimumCoerceValue)
                    ));

            MaximumProperty = DependencyProperty.Register(
                "Maximum",
                typeof(double),
                typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(
                    ZOOM_MAX_SAFE,
                    new PropertyChangedCallback(OnMaximumChanged),
                    new CoerceValueCallback(OnMaximumCoerceValue)
                    ));

            SmallChangeProperty = DependencyProperty.Register(
                "SmallChange",
                typeof(double),
                typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(
                    ZOOM_SMALL_CHANGE,
                    new PropertyChangedCallback(OnSmallChangeChanged),
                    new CoerceValueCallback(OnSmallChangeCoerceValue)
                    ));

            // LargeChange is the additive step used by OnZoomIn and OnZoomOut.
            LargeChangeProperty = DependencyProperty.Register(
                "LargeChange",
                typeof(double),
                typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(
                    ZOOM_LARGE_CHANGE,
                    new PropertyChangedCallback(OnLargeChangeChanged),
                    new CoerceValueCallback(OnLargeChangeCoerceValue)
                    ));

            // Scale is registered read-only. Only code holding the protected ScalePropertyKey can
            // set it, and _CalculateScale writes the fit-to-viewport factor through it.
            ScalePropertyKey = DependencyProperty.RegisterReadOnly(
                "Scale",
                typeof(double),
                typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(
                    1.0,
                    new PropertyChangedCallback(OnScaleChanged)
                    ));
            ScaleProperty = ScalePropertyKey.DependencyProperty;

            // AddOwner reuses ScrollViewer's own panning property identifiers. Values set on this
            // control are bound into the scroller only when OnApplyTemplate has to create that
            // scroller.
            PanningModeProperty = System.Windows.Controls.ScrollViewer.PanningModeProperty.AddOwner(typeof(ZoomContentControl));
            PanningRatioProperty = System.Windows.Controls.ScrollViewer.PanningRatioProperty.AddOwner(typeof(ZoomContentControl));
            PanningDecelerationProperty = System.Windows.Controls.ScrollViewer.PanningDecelerationProperty.AddOwner(typeof(ZoomContentControl));

            // The default is Control. OnMouseWheel zooms only when Keyboard.Modifiers equals this
            // value exactly.
            WheelZoomKeyProperty = DependencyProperty.Register(
                "WheelZoomKey",
                typeof(WheelZoomModifierKeys),
                typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(
                    WheelZoomModifierKeys.Control,
                    new PropertyChangedCallback(_OnWheelZoomKeyChanged)));

            // The static constructor creates each command once, before any instance exists, and
            // the public static properties expose them to buttons and menu items.
            _ZoomInCommand =
                new RoutedCommand(
                    ZoomContentControl.ZoomInCommandName,
                    typeof(ZoomContentControl));

            _ZoomOutCommand =
                 new RoutedCommand(
                     ZoomContentControl.ZoomOutCommandName,
                     typeof(ZoomContentControl));

            _ZoomToFillCommand =
                new RoutedCommand(
                    ZoomContentControl.ZoomToFillCommandName,
                    typeof(ZoomContentControl));

            _ZoomToActualCommand =
                new RoutedCommand(
                    ZoomContentControl.ZoomToActualCommandName,
                    typeof(ZoomContentControl));

            _RegisterInputBindings();
        }

        /// <summary>
        /// Registers the command handlers and gestures for the class as a whole, so instances need
        /// no CommandBindings of their own. Each handler receives the instance the command was
        /// routed to as its sender.
        /// </summary>
        private static void _RegisterInputBindings()
        {
            // CommandBindings
            //  - Zoom In
            CommandManager.RegisterClassCommandBinding(
                typeof(ZoomContentControl),
                new CommandBinding(ZoomInCommand, _OnCommandZoomIn));

            //  - Zoom Out
            CommandManager.RegisterClassCommandBinding(
                typeof(ZoomContentControl),
                new CommandBinding(ZoomOutCommand, _OnCommandZoomOut));

            //  - Zoom To Fill
            CommandManager.RegisterClassCommandBinding(
                typeof(ZoomContentControl),
                new CommandBinding(ZoomToFillCommand, _OnCommandZoomToFill));

            //  - Zoom To Actual
            CommandManager.RegisterClassCommandBinding(
                typeof(ZoomContentControl),
                new CommandBinding(ZoomToActualCommand, _OnCommandZoomToActual));

            // InputBindings
            //  - Zoom In
            CommandManager.RegisterClassInputBinding(
                typeof(ZoomContentControl),
                new InputBinding(ZoomInCommand, new KeyGesture(Key.Add)));

            //  - Zoom Out
            CommandManager.RegisterClassInputBinding(
                typeof(ZoomContentControl),
                new InputBinding(ZoomOutCommand, new KeyGesture(Key.Subtract)));

            //  - Zoom To Fill
            CommandManager.RegisterClassInputBinding(
                typeof(ZoomContentControl),
                new InputBinding(ZoomToFillCommand, new KeyGesture(Key.Zoom)));
            // A plain middle click fills the view, while the Control-modified middle click
            // registered below zooms to actual size. The Zoom key pairs the same way.
            CommandManager.RegisterClassInputBinding(
                typeof(ZoomContentControl),
                new InputBinding(ZoomToFillCommand, new MouseGesture(MouseAction.MiddleClick)));

            //  - Zoom To Actual
            CommandManager.RegisterClassInputBinding(
                typeof(ZoomContentControl),
                new InputBinding(ZoomToActualCommand, new KeyGesture(Key.Zoom, ModifierKeys.Control)));
            CommandManager.RegisterClassInputBinding(
                typeof(ZoomContentControl),
                new InputBinding(ZoomToActualCommand, new MouseGesture(MouseAction.MiddleClick, ModifierKeys.Control)));
        }

        #endregion

        #region Fields

        /// <summary>
        /// _Scroller is null until OnApplyTemplate runs; until then, Zoom and WheelZoomKey changes
        /// update only the stored property values.
        /// </summary>
        private CustomKeyScrollViewer _Scroller;
        private Viewbox _ViewBox;
        private Slider _Slider;
        private Button _Button;
        /// <summary>
        /// _Content is non-null from construction onwards: first as the placeholder presenter, then
        /// as the template's presenter or one created for it.
        /// </summary>
        private ContentPresenter _Content;

        private static RoutedCommand _ZoomInCommand;
        private static RoutedCommand _ZoomOutCommand;
        private static RoutedCommand _ZoomToFillCommand;
        private static RoutedCommand _ZoomToActualCommand;

        /// <summary>
        /// _IsMouseDown is set by a left-button press that does not land on a template part and
        /// cleared on release; it gates panning in OnMouseMove.
        /// </summary>
        private bool _IsMouseDown;
        /// <summary>
        /// _PreviousMousePosition holds the pointer position in _Scroller coordinates at the
        /// previous pan step.
        /// </summary>
        private Point _PreviousMousePosition;
        private Point _CurrentMousePosition;
        /// <summary>
        /// _BackupCursor holds the cursor that was in effect when a drag took mouse capture;
        /// OnMouseUp restores it.
        /// </summary>
        private Cursor _BackupCursor;

        #endregion

        #region Zoom

        /// <summary>
        /// Occurs when the zoom is changed.
        /// </summary>
        public event DependencyPropertyChangedEventHandler ZoomChanged;

        public static readonly DependencyProperty ZoomProperty;

        private static object OnZoomCoerceValue(DependencyObject d, object value)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                return z.OnCoerceZoom((double)value);
            }

            return value;
        }

        private static void OnZoomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var z = d as ZoomContentControl;
            // A Zoom set before _Scroller exists is stored, but it neither resizes the Viewbox nor
            // raises ZoomChanged.
            if (z != null && z._Content != null && z._Scroller != null)
            {
                z.OnZoomChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual double OnCoerceZoom(double value)
        {
            // Passes the value through AtMost with Maximum and then through AtLeast with Minimum,
            // so the Minimum step runs last.
            return MathExtensions.AtLeast(MathExtensions.AtMost(value, this.Maximum), this.Minimum);
        }

        protected virtual void OnZoomChanged(double oldValue, double newValue)
        {
            // The Viewbox size and the scroll offsets are updated before ZoomChanged fires, so
            // handlers see the new layout.
            _UpdateContent(oldValue, newValue);

            if (ZoomChanged != null)
            {
                ZoomChanged(this, new DependencyPropertyChangedEventArgs(ZoomProperty, oldValue, newValue));
            }
        }

        public double Zoom
        {
            get { return (double)GetValue(ZoomProperty); }
            set { SetValue(ZoomProperty, value); }
        }

        #endregion

        #region AutoResetZoom

        public static readonly DependencyProperty AutoResetZoomProperty;

        public bool AutoResetZoom
        {
            get { return (bool)GetValue(AutoResetZoomProperty); }
            set { SetValue(AutoResetZoomProperty, value); }
        }

        #endregion

        #region ZoomMode

        public static readonly DependencyProperty ZoomModeProperty;

        private static void OnZoomModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                z.OnZoomModeChanged((ZoomMode)e.OldValue, (ZoomMode)e.NewValue);
            }
        }

        protected virtual void OnZoomModeChanged(ZoomMode oldValue, ZoomMode newValue)
        {
            // The new mode is applied straight away, whatever the value of AutoResetZoom.
            UpdateZoomByMode(newValue);
        }

        public ZoomMode ZoomMode
        {
            get { return (ZoomMode)GetValue(ZoomModeProperty); }
            set { SetValue(ZoomModeProperty, value); }
        }

        #endregion

        #region Minimum

        public static readonly DependencyProperty MinimumProperty;

        private static object OnMinimumCoerceValue(DependencyObject d, object value)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                return z.OnCoerceMinimum((double)value);
            }

            return value;
        }

        private static void OnMinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                z.OnMinimumChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual double OnCoerceMinimum(double value)
        {
            return value;
        }

        /// <summary>
        /// The hook is empty, so a new Minimum does not re-coerce the current Zoom; the new bound
        /// applies the next time Zoom is set. Maximum behaves the same way below.
        /// </summary>
        protected virtual void OnMinimumChanged(double oldValue, double newValue)
        {
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        #endregion

        #region Maximum

        public static readonly DependencyProperty MaximumProperty;

        private static object OnMaximumCoerceValue(DependencyObject d, object value)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                return z.OnCoerceMaximum((double)value);
            }

            return value;
        }

        private static void OnMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                z.OnMaximumChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual double OnCoerceMaximum(double value)
        {
            return value;
        }

        protected virtual void OnMaximumChanged(double oldValue, double newValue)
        {
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        #endregion

        #region SmallChange

        public static readonly DependencyProperty SmallChangeProperty;

        private static object OnSmallChangeCoerceValue(DependencyObject d, object value)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                return z.OnCoerceSmallChange((double)value);
            }

            return value;
        }

        private static void OnSmallChangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                z.OnSmallChangeChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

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

        #region LargeChange

        public static readonly DependencyProperty LargeChangeProperty;

        private static object OnLargeChangeCoerceValue(DependencyObject d, object value)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                return z.OnCoerceLargeChange((double)value);
            }

            return value;
        }

        private static void OnLargeChangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var z = d as ZoomContentControl;
            if (z != null)
            {
                z.OnLargeChangeChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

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

        #region Scale

        /// <summary>
        /// Occurs when the scale is changed.
        /// </summary>
        public event DependencyPropertyChangedEventHandler ScaleChanged;

        protected static readonly DependencyPropertyKey ScalePropertyKey;
        public static readonly DependencyProperty ScaleProperty;

        private static void OnScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var z = d as ZoomContentControl;
            // The constructor always assigns _Content, so this check passes and ScaleChanged is
            // raised for each write that changes Scale.
            if (z != null && z._Content != null)
            {
                z.OnScaleChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual void OnScaleChanged(double oldValue, double newValue)
        {
            if (ScaleChanged != null)
            {
                ScaleChanged(this, new DependencyPropertyChangedEventArgs(ScaleProperty, oldValue, newValue));
            }
        }

        public double Scale
        {
            get { return (double)GetValue(ScaleProperty); }
        }

        #endregion

        #region Panning

        public static readonly DependencyProperty PanningModeProperty;
        public static readonly DependencyProperty PanningRatioProperty;
        public static readonly DependencyProperty PanningDecelerationProperty;

        public PanningMode PanningMode
        {
            get { return (PanningMode)GetValue(PanningModeProperty); }
            set { SetValue(PanningModeProperty, value); }
        }

        public double PanningRatio
        {
            get { return (double)GetValue(PanningRatioProperty); }
            set { SetValue(PanningRatioProperty, value); }
        }

        public double PanningDeceleration
        {
            get { return (double)GetValue(PanningDecelerationProperty); }
            set { SetValue(PanningDecelerationProperty, value); }
        }

        #endregion

        #region WheelZoomKey

        public static readonly DependencyProperty WheelZoomKeyProperty;

        private static void _OnWheelZoomKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var z = d as ZoomContentControl;
            // Changes made before the template is applied are skipped here; OnApplyTemplate calls
            // VerifyWheelZoomKey itself to catch up.
            if (z != null && z._Scroller != null)
            {
                z.OnWheelZoomKeyChanged((WheelZoomModifierKeys)e.OldValue, (WheelZoomModifierKeys)e.NewValue);
            }
        }

        protected virtual void OnWheelZoomKeyChanged(WheelZoomModifierKeys oldValue, WheelZoomModifierKeys newValue)
        {
            VerifyWheelZoomKey(newValue);
        }

        public WheelZoomModifierKeys WheelZoomKey
        {
            get { return (WheelZoomModifierKeys)GetValue(WheelZoomKeyProperty); }
            set { SetValue(WheelZoomKeyProperty, value); }
        }

        #endregion

        #region MouseDown / MouseMove / MouseUp

        /// <summary>
        /// Executed when the PART_Contents is MouseDown.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs of the event.</param>
        protected void OnMouseDown(object sender, RoutedEventArgs e)
        {
            // The handler sees every MouseDown, including right and middle presses, but only a
            // left press can start a drag.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            // Walks up the TemplatedParent links from the clicked element while its DataContext is
            // the same reference as this control's. Reaching this control means the click hit part
            // of its own template, such as an element inside the slider's template whose chain
            // leads to the slider and then here, so no drag starts. Leaving the loop because of a
            // different DataContext or a null parent starts the drag.
            FrameworkElement elem = e.OriginalSource as FrameworkElement;
            while (elem != null)
            {
                if (elem.DataContext != this.DataContext)
                {
                    break;
                }

                elem = elem.TemplatedParent as FrameworkElement;
                if (elem == this)
                {
                    return;
                }
            }

            _IsMouseDown = true;
            // The position is taken relative to _Scroller, the same frame OnMouseMove uses, so
            // their difference is the drag distance.
            _PreviousMousePosition = Mouse.GetPosition(_Scroller);
        }

        /// <summary>
        /// Executed when the PART_Contents is MouseUp.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs of the event.</param>
        protected void OnMouseUp(object sender, RoutedEventArgs e)
        {
            // The drag ends only when the left button is up, so releasing another button while the
            // left one is held keeps panning.
            if (Mouse.LeftButton != MouseButtonState.Released)
            {
                return;
            }

            _IsMouseDown = false;
            // Releases mouse capture and restores the cursor saved when the drag took capture.
            Mouse.Capture(null);
            this.Cursor = _BackupCursor;
        }

        /// <summary>
        /// Executed when the PART_Contents is MouseMove.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs of the event.</param>
        protected void OnMouseMove(object sender, RoutedEventArgs e)
        {
            if (!_IsMouseDown)
            {
                return;
            }

            // Only moves whose Source is this control, or that occur over it, pan the view.
            if (e.Source != this && !this.IsMouseOver)
            {
                return;
            }

            _CurrentMousePosition = Mouse.GetPosition(_Scroller);
            // On the first real movement while nothing holds capture, the cursor switches to
            // ScrollAll and _Scroller captures the mouse so that the drag keeps receiving moves. A
            // press without movement never captures.
            if (!_PreviousMousePosition.Equals(_CurrentMousePosition) && Mouse.Captured == null)
            {
                _BackupCursor = this.Cursor;
                this.Cursor = Cursors.ScrollAll;
                Mouse.Capture(_Scroller);
            }

            // Moving the pointer scrolls the opposite way. For example, with previous position
            // (100,50), current position (90,60) and offsets (200,30), the result is (10,-10) +
            // (200,30) = (210,20): dragging left 10 scrolls right 10, and dragging down 10 scrolls
            // up 10.
            var delta = _PreviousMousePosition - _CurrentMousePosition + new Vector(_Scroller.HorizontalOffset, _Scroller.VerticalOffset);

            _Scroller.ScrollToHorizontalOffset(delta.X);
            _Scroller.ScrollToVerticalOffset(delta.Y);

            // This simplifies to the current position, so the next move measures its distance from
            // here.
            _PreviousMousePosition = _PreviousMousePosition + (_CurrentMousePosition - _PreviousMousePosition);
        }

        #endregion

        #region MouseWheel

        /// <summary>
        /// Executed when the PART_Contents is MouseWheel.
        /// </summary>
        /// <param name="e">The EventArgs of the event.</param>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // Skips wheel events that something else already handled, such as the scroller after
            // scrolling, and events whose Source is another element.
            if (e.Handled || e.Source != this)
            {
                return;
            }

            // A negative delta zooms out; a zero or positive delta zooms in.
            if (e.Delta < 0)
            {
                // The comparison requires an exact match, so with Control set, Ctrl+Shift with the
                // wheel does nothing. The cast treats the WheelZoomModifierKeys value as a
                // ModifierKeys value.
                if (Keyboard.Modifiers != (ModifierKeys)this.WheelZoomKey)
                {
                    return;
                }

                this.ZoomOut();
            }
            else
            {
                if (Keyboard.Modifiers != (ModifierKeys)this.WheelZoomKey)
                {
                    return;
                }

                this.ZoomIn();
            }

            // The event is marked handled only when a zoom actually ran.
            e.Handled = true;
        }

        #endregion

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                // Home zooms to fill whatever ZoomMode is. End is swallowed without a zoom action.
                // Handling the preview event keeps the scroll viewer's own Home and End scrolling
                // from running.
                case Key.Home: // Reset Zoom
                    e.Handled = true;
                    this.OnZoomToFill();
                    break;
                case Key.End:
                    e.Handled = true;
                    break;
                default:
                    base.OnPreviewKeyDown(e);
                    break;
            }
        }

        /// <summary>
        /// Executed when the ContentSize is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs of the event.</param>
        private void OnContentSizeChanged(object sender, SizeChangedEventArgs e)
        {
            _CalculateScale();
        }

        private void _CalculateScale()
        {
            var size = _Content.DesiredSize;
            // This is the largest factor at which the whole content fits the scroller with its
            // aspect ratio kept. For a 800×600 scroller and 1600×900 content, min(0.5, 0.667) =
            // 0.5. A zero content dimension gives infinity, and 0/0 gives NaN.
            var newScale = Math.Min(_Scroller.ActualWidth / size.Width, _Scroller.ActualHeight / size.Height);

            // Scale is stored before the reset so that FillSize mode reads the new fit factor, and
            // after the rescale so that OnUpdateZoom divides by the old one.
            if (AutoResetZoom)
            {
                SetValue(ScalePropertyKey, newScale);
                OnResetZoom();
            }
            else
            {
                OnUpdateZoom(newScale);
                SetValue(ScalePropertyKey, newScale);
            }

            // Scale was just set to newScale, so this holds for every value except NaN. It resizes
            // the Viewbox even when Zoom did not change and therefore no OnZoomChanged callback
            // ran.
            if (newScale == Scale)
            {
                _UpdateViewBox(size, Zoom);
            }
        }

        /// <summary>
        /// Both parameters are Zoom values; their ratio scales the scroll offsets.
        /// </summary>
        private void _UpdateContent(double prevScale, double newScale)
        {
            // Measuring with unlimited space gives the content's natural size, independent of the
            // Viewbox's current size.
            _Content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Size size = _Content.DesiredSize;

            // The Viewbox resize and the offset changes are bracketed in an initialization block
            // on the scroller.
            _Scroller.BeginInit();
            _UpdateViewBox(size, newScale);

            // scroll offset
            Point mousePosition = Mouse.GetPosition(_Scroller);
            // Keeps the content point under the pointer fixed, and only on an axis that can
            // scroll. For example, with offset 100, pointer at 50 and Zoom going from 1 to 2, the
            // result is (100+50)×2−50 = 250: the point that sat at 150 is now at 300, which is 50
            // past the new offset. The pointer position is used even when the zoom came from a key
            // or a command.
            if (_Scroller.ActualHeight < _ViewBox.ActualHeight)
            {
                var offsetY = (_Scroller.VerticalOffset + mousePosition.Y) * newScale / prevScale;
                offsetY -= mousePosition.Y;
                _Scroller.ScrollToVerticalOffset(offsetY);
            }

            // This is the same calculation for the horizontal axis.
            if (_Scroller.ActualWidth < _ViewBox.ActualWidth)
            {
                var offsetX = (_Scroller.HorizontalOffset + mousePosition.X) * newScale / prevScale;
                offsetX -= mousePosition.X;
                _Scroller.ScrollToHorizontalOffset(offsetX);
            }

            _Scroller.EndInit();
        }

        /// <summary>
        /// Gives the Viewbox an explicit size of the content size times scale; for example, 400×300
        /// at 1.5 becomes 600×450. UpdateLayout runs layout synchronously so that _UpdateContent
        /// reads the new ActualWidth and ActualHeight straight away.
        /// </summary>
        private void _UpdateViewBox(Size size, double scale)
        {
            _ViewBox.BeginInit();
            _ViewBox.Width = size.Width * scale;
            _ViewBox.Height = size.Height * scale;
            _ViewBox.EndInit();
            _ViewBox.UpdateLayout();
        }

        #region Update Functions

        protected void UpdateZoomByMode(ZoomMode newValue)
        {
            var mode = newValue;
            // A mode value without a case here leaves Zoom unchanged.
            switch (mode)
            {
                case ZoomMode.ActualSize:
                    OnZoomToActual();
                    break;
                case ZoomMode.FillSize:
                    OnZoomToFill();
                    break;
            }
        }

        private void VerifyWheelZoomKey(WheelZoomModifierKeys wheelZoomKey)
        {
            // Pairs the wheel-zoom modifier with the scroller's VerticalScrollModifier: None pairs
            // with Control, and Alt and Control both pair with None. Any other value leaves the
            // scroller's setting as it was.
            switch (wheelZoomKey)
            {
                case WheelZoomModifierKeys.None: // no hold
                    _Scroller.VerticalScrollModifier = ModifierKeys.Control;
                    break;
                case WheelZoomModifierKeys.Alt: // alt hold
                    _Scroller.VerticalScrollModifier = ModifierKeys.None;
                    break;
                case WheelZoomModifierKeys.Control: // ctrl hold
                    _Scroller.VerticalScrollModifier = ModifierKeys.None;
                    break;
            }
        }

        /// <summary>
        /// Executed when the zoom is reset.
        /// </summary>
        protected virtual void OnResetZoom()
        {
            // This is called from OnApplyTemplate, from _CalculateScale when AutoResetZoom is
            // true, and through ResetZoom.
            UpdateZoomByMode(this.ZoomMode);
        }

        /// <summary>
        /// Executed when the zoom is updated by the new scale.
        /// </summary>
        /// <param name="newScale">The new scale.</param>
        protected virtual void OnUpdateZoom(double newScale)
        {
            // This runs before Scale is updated, so this.Scale still holds the old factor. For
            // example, a Zoom of 0.5 with the old Scale 0.5 and a new Scale of 0.25 becomes 0.25,
            // which keeps Zoom at the same multiple of the fit factor.
            this.Zoom = this.Zoom * newScale / this.Scale;
        }

        #endregion

        #region Zoom Command

        public static RoutedCommand ZoomInCommand
        {
            get { return _ZoomInCommand; }
        }

        public static RoutedCommand ZoomOutCommand
        {
            get { return _ZoomOutCommand; }
        }

        public static RoutedCommand ZoomToFillCommand
        {
            get { return _ZoomToFillCommand; }
        }

        public static RoutedCommand ZoomToActualCommand
        {
            get { return _ZoomToActualCommand; }
        }

        #region Zoom Functions

        /// <summary>
        /// Zooms the content in.
        /// </summary>
        public void ZoomIn()
        {
            OnZoomIn();
        }

        /// <summary>
        /// Zooms the content out.
        /// </summary>
        public void ZoomOut()
        {
            OnZoomOut();
        }

        /// <summary>
        /// Zooms the content to the actual size.
        /// </summary>
        public void ZoomToActual()
        {
            OnZoomToActual();
        }

        /// <summary>
        /// Zooms the content to fill.
        /// </summary>
        public void ZoomToFill()
        {
            // Running layout first lets a pending content size change recompute Scale before Zoom
            // copies it. The command path calls OnZoomToFill directly and skips this step.
            this.UpdateLayout();
            OnZoomToFill();
        }

        /// <summary>
        /// Resets the zoom according to the zoom mode.
        /// </summary>
        public void ResetZoom()
        {
            OnResetZoom();
        }

        /// <summary>
        /// Executed when the content is zoomed in.
        /// </summary>
        protected virtual void OnZoomIn()
        {
            // The step is additive, so ten zoom-ins from 1.0 with the default LargeChange reach
            // 2.0. The result is still passed through OnCoerceZoom.
            this.Zoom = this.Zoom + this.LargeChange;
        }

        /// <summary>
        /// Executed when the content is zoomed out.
        /// </summary>
        protected virtual void OnZoomOut()
        {
            // Zooming out from 0.05 asks for −0.05, which OnCoerceZoom then bounds with Minimum.
            this.Zoom = this.Zoom - this.LargeChange;
        }

        /// <summary>
        /// Executed when the content is zoomed to the actual.
        /// </summary>
        protected virtual void OnZoomToActual()
        {
            this.Zoom = ScaleDefaultValue;
        }

        /// <summary>
        /// Executed when the content is zoomed to dofill.
        /// </summary>
        protected virtual void OnZoomToFill()
        {
            // Zoom equal to Scale makes the Viewbox fit the scroller. When Zoom already equals
            // Scale, no change callback runs.
            this.Zoom = this.Scale;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Class command handler: the sender is the instance the command was routed to. It calls
        /// the virtual hook directly rather than the public wrapper; the other three handlers below
        /// follow the same pattern.
        /// </summary>
        private static void _OnCommandZoomIn(object e, ExecutedRoutedEventArgs i)
        {
            var z = e as ZoomContentControl;
            if (z != null)
            {
                z.OnZoomIn();
            }
        }

        private static void _OnCommandZoomOut(object e, ExecutedRoutedEventArgs i)
        {
            var z = e as ZoomContentControl;
            if (z != null)
            {
                z.OnZoomOut();
            }
        }

        private static void _OnCommandZoomToFill(object e, ExecutedRoutedEventArgs i)
        {
            var z = e as ZoomContentControl;
            if (z != null)
            {
                z.OnZoomToFill();
            }
        }

        private static void _OnCommandZoomToActual(object e, ExecutedRoutedEventArgs i)
        {
            var z = e as ZoomContentControl;
            if (z != null)
            {
                z.OnZoomToActual();
            }
        }
        #endregion

        #endregion
    }
}
