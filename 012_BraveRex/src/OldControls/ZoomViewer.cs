using System;
using System.Windows.Input;

namespace BraveRex.OldControls
{


    [System.Windows.TemplatePart(Name = "PART_ViewBox", Type = typeof(System.Windows.Controls.Viewbox))]
    [System.ComponentModel.DefaultProperty("Zoom")]
    [System.Windows.TemplatePart(Name = "PART_Button", Type = typeof(System.Windows.Controls.Button))]
    [System.Windows.TemplatePart(Name = "PART_Slider", Type = typeof(System.Windows.Controls.Slider))]
    [System.ComponentModel.DefaultEvent("ZoomChanged")]
    [System.Windows.TemplatePart(Name = "PART_CustomKeyScrollViewer", Type = typeof(CustomKeyScrollViewer))]
    [System.Windows.TemplatePart(Name = "PART_ContentPresenter", Type = typeof(System.Windows.Controls.ContentPresenter))]
    public class ZoomViewer : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// Template part name of the CustomKeyScrollViewer.
        /// </summary>
        private const string CUSTOMKEYSCROLLVIEWER_PART = "PART_CustomKeyScrollViewer";

        /// <summary>
        /// Template part name of the Viewbox.
        /// </summary>
        private const string VIEWBOX_PART = "PART_ViewBox";
        /// <summary>
        /// Template part name of the Slider.
        /// </summary>
        private const string SLIDER_PART = "PART_Slider";
        /// <summary>
        /// Template part name of the Button.
        /// </summary>
        private const string BUTTON_PART = "PART_Button";
        /// <summary>
        /// Template part name of the ContentPresenter.
        /// </summary>
        private const string CONTENTPRESENTER_PART = "PART_ContentPresenter";

        /// <summary>
        /// Name of the command raised when the zoom in.
        /// </summary>
        private const string ZOOMINCOMMAND_NAME = "ZoomInCommand";
        /// <summary>
        /// Name of the command raised when the zoom out.
        /// </summary>
        private const string ZOOMOUTCOMMAND_NAME = "ZoomOutCommand";
        /// <summary>
        /// Name of the command raised when the zoom to actual.
        /// </summary>
        private const string ZOOMTOACTUALCOMMAND_NAME = "ZoomToActualCommand";
        /// <summary>
        /// Name of the command raised when the zoom to fill.
        /// </summary>
        private const string ZOOMTOFILLCOMMAND_NAME = "ZoomToFillCommand";

        /// <summary>
        /// Name of the command raised when the mouse wheel up.
        /// </summary>
        private const string MOUSEWHEELUPCOMMAND_NAME = "MouseWheelUpCommand";
        /// <summary>
        /// Name of the command raised when the mouse wheel down.
        /// </summary>
        private const string MOUSEWHEELDOWNCOMMAND_NAME = "MouseWheelDownCommand";

        /// <summary>
        /// Minimum value of the Zoom that can be reached.
        /// </summary>
        private const double MINIMUMZOOM = 0.001;
        /// <summary>
        /// Maximum value of the Zoom that can be reached.
        /// </summary>
        private const double MAXIMUMZOOM = 1000;
        /// <summary>
        /// ActualSize value of the Zoom.
        /// </summary>
        private const double ACTUALSIZEZOOM = 1;

        /// <summary>
        /// Provides the value of the small change used to increase or decrease the zoom.
        /// </summary>
        private const double SMALLCHANGE_DEFAULTVALUE = 0.01;
        /// <summary>
        /// Provides the value of the large change used to increase or decrease the zoom.
        /// </summary>
        private const double LARGECHANGE_DEFAULTVALUE = 0.1;

        /// <summary>
        /// Provides the value of the minimum change used to increase or decrease the zoom.
        /// </summary>
        private const double MINIMUMCHANGE_DEFAULTVALUE = 1;

        /// <summary>
        /// Provides access to the CustomKeyScrollViewer.
        /// </summary>
        private CustomKeyScrollViewer customKeyScrollViewer;
        /// <summary>
        /// Provides access to the Viewbox.
        /// </summary>
        private System.Windows.Controls.Viewbox viewBox;
        /// <summary>
        /// Provides access to the Slider.
        /// </summary>
        private System.Windows.Controls.Slider slider;
        /// <summary>
        /// Provides access to the Button.
        /// </summary>
        private System.Windows.Controls.Button button;
        /// <summary>
        /// Provides access to the ContentPresenter.
        /// </summary>
        private System.Windows.Controls.ContentPresenter contentPresenter;

        // ContentChanged Event handler.
        private System.Windows.DependencyPropertyChangedEventHandler ContentChangedInvocationList;

        // Mouse drag state.
        private bool _isMouseDown = false;
        private System.Windows.Point _mouseDragStartPosition;
        private System.Windows.Point _mouseDragCurrentPosition;
        private System.Windows.Input.Cursor _previousCursor;

        #region Dependency Properties
        /// <summary>
        /// Identifies the <see cref="Zoom"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ZoomProperty;
        /// <summary>
        /// Identifies the <see cref="AutoResetZoom"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AutoResetZoomProperty;
        /// <summary>
        /// Identifies the <see cref="ZoomMode"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ZoomModeProperty;
        /// <summary>
        /// Identifies the <see cref="Minimum"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MinimumProperty;
        /// <summary>
        /// Identifies the <see cref="Maximum"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MaximumProperty;
        /// <summary>
        /// Identifies the <see cref="SmallChange"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SmallChangeProperty;
        /// <summary>
        /// Identifies the <see cref="LargeChange"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty LargeChangeProperty;

        /// <summary>
        /// Occurs when the Zoom dependency property value changes. 
        /// </summary>
        public event System.Windows.DependencyPropertyChangedEventHandler ZoomChanged
        {
            // This adds the handler lock-free. It combines against a snapshot and retries with
            // CompareExchange until no other thread has changed the list in between, so that no
            // add or remove is lost.
            add
            {
                System.Windows.DependencyPropertyChangedEventHandler preContentChangedInvocationList;
                System.Windows.DependencyPropertyChangedEventHandler contentChangedInvocationList = this.ContentChangedInvocationList;
                do
                {
                    preContentChangedInvocationList = contentChangedInvocationList;
                    var contentChangedInvocationList2 = (System.Windows.DependencyPropertyChangedEventHandler)System.Delegate.Combine(preContentChangedInvocationList, value);
                    // CompareExchange returns the value it found. If that is not the snapshot,
                    // another thread won the race and the loop retries with the newer list.
                    contentChangedInvocationList = System.Threading.Interlocked.CompareExchange(ref this.ContentChangedInvocationList, contentChangedInvocationList2, preContentChangedInvocationList);
                } while (contentChangedInvocationList != preContentChangedInvocationList);
            }
            // This is the lock-free remove: the same retry loop as add, using Delegate.Remove.
            remove
            {
                System.Windows.DependencyPropertyChangedEventHandler preContentChangedInvocationList;
                System.Windows.DependencyPropertyChangedEventHandler contentChangedInvocationList = this.ContentChangedInvocationList;
                do
                {
                    preContentChangedInvocationList = contentChangedInvocationList;
                    var contentChangedInvocationList2 = (System.Windows.DependencyPropertyChangedEventHandler)System.Delegate.Remove(preContentChangedInvocationList, value);
                    contentChangedInvocationList = System.Threading.Interlocked.CompareExchange(ref this.ContentChangedInvocationList, contentChangedInvocationList2, preContentChangedInvocationList);
                } while (contentChangedInvocationList != preContentChangedInvocationList);
            }
        }

        /// <summary>
        /// This only calls the instance coercion when the object is a ZoomViewer. Otherwise the
        /// value passes through unchanged.
        /// </summary>
        private static object CoerceZoom(System.Windows.DependencyObject d, object value)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            var result = value;

            if (zoomViewer != null)
            {
                result = zoomViewer.OnCoerceZoom((double)value);
            }

            return result;
        }

        private static void OnZoomPropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            // The zoom can be set before the template is applied. At that point UpdateCenter has
            // no presenter to measure, so both the change and the ZoomChanged event are skipped
            // until the template exists.
            if (zoomViewer == null || zoomViewer.contentPresenter == null)
            {
                return;
            }

            zoomViewer.OnZoomChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Coerce the <see cref="Zoom"/> dependency property value.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected virtual double OnCoerceZoom(double value)
        {
            // The zoom is clamped to the range Minimum to Maximum, which defaults to 0.001 to
            // 1000. Minimum and Maximum are not coerced against each other. If Minimum is greater
            // than Maximum, Max wins and the zoom always equals Minimum.
            return System.Math.Max(System.Math.Min(value, this.Maximum), this.Minimum);
        }

        /// <summary>
        /// Raises when the <see cref="Zoom"/> dependency property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="Zoom"/> dependency property.</param>
        /// <param name="newValue">The new value of the <see cref="Zoom"/> dependency property.</param>
        protected virtual void OnZoomChanged(double oldValue, double newValue)
        {
            // The view is resized and re-centered before the listeners are told, so a ZoomChanged
            // handler sees the new layout.
            this.UpdateCenter(oldValue, newValue);

            if (this.ContentChangedInvocationList == null)
            {
                return;
            }

            System.Windows.DependencyPropertyChangedEventArgs e = new System.Windows.DependencyPropertyChangedEventArgs(ZoomViewer.ZoomProperty, oldValue, newValue);
            this.ContentChangedInvocationList(this, e);
        }

        /// <summary>
        /// Gets or sets a value that indicates the ratio of zoom.
        /// </summary>
        public double Zoom
        {
            get { return (double)this.GetValue(ZoomProperty); }
            set { this.SetValue(ZoomProperty, value); }
        }

        /// <summary>
        /// Gets or sets an value that indicates whether the zoom should be
        /// automatically reset according to the <see cref="ZoomMode"/> when the 
        /// available size has changed (so that zoom fill mode will never change when
        /// extending the available area by example).
        /// </summary>
        public bool AutoResetZoom
        {
            get { return (bool)this.GetValue(AutoResetZoomProperty); }
            set { this.SetValue(AutoResetZoomProperty, value); }
        }

        private static void OnZoomModePropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnZoomModeChanged((ZoomMode)e.OldValue, (ZoomMode)e.NewValue);
        }

        /// <summary>
        /// Raises when the <see cref="ZoomMode"/> dependency property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="ZoomMode"/> dependency property.</param>
        /// <param name="newValue">The new value of the <see cref="ZoomMode"/> dependency property.</param>
        protected virtual void OnZoomModeChanged(ZoomMode oldValue, ZoomMode newValue)
        {
            this.UpdateZoomByMode(newValue);
        }

        /// <summary>
        /// Gets or sets the standard zoom mode the control uses to compute the zoom value when the content (or the control) has changed.
        /// </summary>
        public ZoomMode ZoomMode
        {
            get { return (ZoomMode)this.GetValue(ZoomModeProperty); }
            set { this.SetValue(ZoomModeProperty, value); }
        }

        private static object CoerceMinimum(System.Windows.DependencyObject d, object value)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            var result = value;

            if (zoomViewer != null)
            {
                result = zoomViewer.OnCoerceMinimum((double)value);
            }

            return result;
        }

        private static void OnMinimumPropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnMinimumChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Coerce the <see cref="Minimum"/> dependency property value.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected virtual double OnCoerceMinimum(double value)
        {
            return value;
        }

        /// <summary>
        /// Raises when the <see cref="Minimum"/> dependency property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="Minimum"/> dependency property.</param>
        /// <param name="newValue">The new value of the <see cref="Minimum"/> dependency property.</param>
        protected virtual void OnMinimumChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        public double Minimum
        {
            get { return (double)this.GetValue(MinimumProperty); }
            set { this.SetValue(MinimumProperty, value); }
        }

        private static object CoerceMaximum(System.Windows.DependencyObject d, object value)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            var result = value;

            if (zoomViewer != null)
            {
                result = zoomViewer.OnCoerceMaximum((double)value);
            }

            return result;
        }

        private static void OnMaximumPropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnMaximumChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Coerce the <see cref="Maximum"/> dependency property value.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected virtual double OnCoerceMaximum(double value)
        {
            return value;
        }

        /// <summary>
        /// Raises when the <see cref="Maximum"/> dependency property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="Maximum"/> dependency property.</param>
        /// <param name="newValue">The new value of the <see cref="Maximum"/> dependency property.</param>
        protected virtual void OnMaximumChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        public double Maximum
        {
            get { return (double)this.GetValue(MaximumProperty); }
            set { this.SetValue(MaximumProperty, value); }
        }

        private static object CoerceSmallChange(System.Windows.DependencyObject d, object value)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            var result = value;

            if (zoomViewer != null)
            {
                result = zoomViewer.OnCoerceSmallChange((double)value);
            }

            return result;
        }

        private static void OnSmallChangePropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnSmallChangeChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Coerce the <see cref="SmallChange"/> dependency property value.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected virtual double OnCoerceSmallChange(double value)
        {
            return value;
        }

        /// <summary>
        /// Raises when the <see cref="SmallChange"/> dependency property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="SmallChange"/> dependency property.</param>
        /// <param name="newValue">The new value of the <see cref="SmallChange"/> dependency property.</param>
        protected virtual void OnSmallChangeChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// Gets or sets the small change to incrase/decrease the zoom.
        /// </summary>
        public double SmallChange
        {
            get { return (double)this.GetValue(SmallChangeProperty); }
            set { this.SetValue(SmallChangeProperty, value); }
        }

        private static object CoerceLargeChange(System.Windows.DependencyObject d, object value)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            var result = value;

            if (zoomViewer != null)
            {
                result = zoomViewer.OnCoerceLargeChange((double)value);
            }

            return result;
        }

        private static void OnLargeChangePropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnLargeChangeChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Coerce the <see cref="LargeChange"/> dependency property value.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected virtual double OnCoerceLargeChange(double value)
        {
            return value;
        }

        /// <summary>
        /// Raises when the <see cref="LargeChange"/> dependency property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="LargeChange"/> dependency property.</param>
        /// <param name="newValue">The new value of the <see cref="LargeChange"/> dependency property.</param>
        protected virtual void OnLargeChangeChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// Gets or sets the large change to incrase/decrease the zoom.
        /// </summary>
        public double LargeChange
        {
            get { return (double)this.GetValue(LargeChangeProperty); }
            set { this.SetValue(LargeChangeProperty, value); }
        }
        #endregion

        #region ScaleChanged Event
        // ScaleChanged Event handler.
        private System.Windows.DependencyPropertyChangedEventHandler ScaleChangedInvocationList;

        /// <summary>
        /// Occurs when the Scale dependency property value changes. 
        /// </summary>
        public event System.Windows.DependencyPropertyChangedEventHandler ScaleChanged
        {
            // Same lock-free add pattern as ZoomChanged, here for the ScaleChanged list.
            add
            {
                System.Windows.DependencyPropertyChangedEventHandler preScaleChangedInvocationList;
                System.Windows.DependencyPropertyChangedEventHandler scaleChangedInvocationList = this.ScaleChangedInvocationList;
                do
                {
                    preScaleChangedInvocationList = scaleChangedInvocationList;
                    var scaleChangedInvocationList2 = (System.Windows.DependencyPropertyChangedEventHandler)System.Delegate.Combine(preScaleChangedInvocationList, value);
                    scaleChangedInvocationList = System.Threading.Interlocked.CompareExchange(ref this.ScaleChangedInvocationList, scaleChangedInvocationList2, preScaleChangedInvocationList);
                } while (scaleChangedInvocationList != preScaleChangedInvocationList);
            }
            // Same lock-free remove pattern as ZoomChanged, here for the ScaleChanged list.
            remove
            {
                System.Windows.DependencyPropertyChangedEventHandler preScaleChangedInvocationList;
                System.Windows.DependencyPropertyChangedEventHandler scaleChangedInvocationList = this.ScaleChangedInvocationList;
                do
                {
                    preScaleChangedInvocationList = scaleChangedInvocationList;
                    var scaleChangedInvocationList2 = (System.Windows.DependencyPropertyChangedEventHandler)System.Delegate.Remove(preScaleChangedInvocationList, value);
                    scaleChangedInvocationList = System.Threading.Interlocked.CompareExchange(ref this.ScaleChangedInvocationList, scaleChangedInvocationList2, preScaleChangedInvocationList);
                } while (scaleChangedInvocationList != preScaleChangedInvocationList);
            }
        }

        // Implement also a dependency property to facilitate data binding.

        /// <summary>
        /// Identifies the <see cref="Scale"/> dependency property key.
        /// </summary>
        protected static readonly System.Windows.DependencyPropertyKey ScalePropertyKey;
        /// <summary>
        /// Identifies the <see cref="Scale"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ScaleProperty;
        private static void OnScaleChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            // Scale changes that happen before the template is applied raise no ScaleChanged
            // event.
            if (zoomViewer == null || zoomViewer.contentPresenter == null)
            {
                return;
            }

            zoomViewer.OnScaleChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Raises when the <see cref="Scale"/> dependency property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="Scale"/> dependency property.</param>
        /// <param name="newValue">The new value of the <see cref="Scale"/> dependency property.</param>
        protected virtual void OnScaleChanged(double oldValue, double newValue)
        {
            if (this.ScaleChangedInvocationList == null)
            {
                return;
            }

            System.Windows.DependencyPropertyChangedEventArgs e = new System.Windows.DependencyPropertyChangedEventArgs(ZoomViewer.ScaleProperty, oldValue, newValue);
            this.ScaleChangedInvocationList(this, e);
        }

        /// <summary>
        /// Gets the value that determines the scale to use to fit the content and the viewer.
        /// </summary>
        public double Scale
        {
            get { return (double)this.GetValue(ScaleProperty); }
        }

        /// <summary>
        /// Gets or sets a value that indicates how panning is handled.
        /// </summary>
        public System.Windows.Controls.PanningMode PanningMode
        {
            get { return (System.Windows.Controls.PanningMode)this.GetValue(PanningModeProperty); }
            set { this.SetValue(PanningModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that allows the user to specify how quickly the viewport
        /// moves away from the boundaries when the user is panning.
        /// </summary>
        public double PanningRatio
        {
            get { return (double)this.GetValue(PanningRatioProperty); }
            set { this.SetValue(PanningRatioProperty, value); }
        }

        public double PanningDeceleration
        {
            get { return (double)this.GetValue(PanningDecelerationProperty); }
            set { this.SetValue(PanningDecelerationProperty, value); }
        }

        private static void OnWheelZoomKeyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ZoomViewer zoomViewer = d as ZoomViewer;
            // The wheel key is also applied in OnApplyTemplate, so changes made before the scroll
            // viewer exists are not lost.
            if (zoomViewer == null || zoomViewer.customKeyScrollViewer == null)
            {
                return;
            }

            zoomViewer.OnWheelZoomKeyChanged((BraveRex.OldControls.Input.WheelZoomModifierKeys)e.OldValue, (BraveRex.OldControls.Input.WheelZoomModifierKeys)e.NewValue);
        }

        /// <summary>
        /// Raises when the <see cref="WheelZoomKey"/> dependency property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="WheelZoomKey"/> dependency property.</param>
        /// <param name="newValue">The new value of the <see cref="WheelZoomKey"/> dependency property.</param>
        protected virtual void OnWheelZoomKeyChanged(BraveRex.OldControls.Input.WheelZoomModifierKeys oldValue, BraveRex.OldControls.Input.WheelZoomModifierKeys newValue)
        {
            this.UpdateWheelZoomKey(newValue);
        }

        /// <summary>
        /// Gets or sets an value that controls the modifier key to use to zoom in or out when using the mouse wheel.
        /// </summary>
        public BraveRex.OldControls.Input.WheelZoomModifierKeys WheelZoomKey
        {
            get { return (BraveRex.OldControls.Input.WheelZoomModifierKeys)this.GetValue(WheelZoomKeyProperty); }
            set { this.SetValue(WheelZoomKeyProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PanningMode.  This enables animation, styling, binding, etc...
        public static readonly System.Windows.DependencyProperty PanningModeProperty;
        // Using a DependencyProperty as the backing store for PanningRatio.  This enables animation, styling, binding, etc...
        public static readonly System.Windows.DependencyProperty PanningRatioProperty;
        // Using a DependencyProperty as the backing store for PanningDeceleration.  This enables animation, styling, binding, etc...
        public static readonly System.Windows.DependencyProperty PanningDecelerationProperty;
        // Using a DependencyProperty as the backing store for WheelZoomKey.  This enables animation, styling, binding, etc...
        public static readonly System.Windows.DependencyProperty WheelZoomKeyProperty;
        #endregion

        #region RoutedCommand
        private static System.Windows.Input.RoutedCommand ZoomInClassCommand { get; set; }
        private static System.Windows.Input.RoutedCommand ZoomOutClassCommand { get; set; }
        private static System.Windows.Input.RoutedCommand ZoomToActualClassCommand { get; set; }
        private static System.Windows.Input.RoutedCommand ZoomToFillClassCommand { get; set; }

        /// <summary>
        /// Gets the command raised when the zoom in
        /// </summary>
        public static System.Windows.Input.RoutedCommand ZoomInCommand { get { return ZoomInClassCommand; } }
        /// <summary>
        /// Gets the command raised when the zoom out
        /// </summary>
        public static System.Windows.Input.RoutedCommand ZoomOutCommand { get { return ZoomOutClassCommand; } }
        /// <summary>
        /// Gets the command raised when the zoom to fill
        /// </summary>
        public static System.Windows.Input.RoutedCommand ZoomToFillCommand { get { return ZoomToFillClassCommand; } }
        /// <summary>
        /// Gets the command raised when the zoom to actual
        /// </summary>
        public static System.Windows.Input.RoutedCommand ZoomToActualCommand { get { return ZoomToActualClassCommand; } }
        #endregion

        #region Default API

        /// <summary>
        /// Raises the <see cref="ZoomInCommand"/> command.
        /// </summary>
        protected virtual void OnZoomIn()
        {
            // The zoom changes by the same additive step at every level. Example: 0.1 changes 0.2
            // to 0.3, which is +50%, but changes 5 to 5.1, which is +2%.
            this.Zoom += this.LargeChange;
        }

        /// <summary>
        /// Raises the <see cref="ZoomOutCommand"/> command.
        /// </summary>
        protected virtual void OnZoomOut()
        {
            this.Zoom -= this.LargeChange;
        }

        /// <summary>
        /// Raises the <see cref="ZoomToActualCommand"/> command.
        /// </summary>
        protected virtual void OnZoomToActual()
        {
            this.Zoom = ZoomViewer.ACTUALSIZEZOOM;
        }

        /// <summary>
        /// Raises the <see cref="ZoomToFillCommand"/> command.
        /// </summary>
        protected virtual void OnZoomToFill()
        {
            // If Scale is outside the range Minimum to Maximum, the zoom coercion clamps it.
            this.Zoom = this.Scale;
        }

        private static void ZoomInCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ZoomViewer zoomViewer = sender as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnZoomIn();
        }

        private static void ZoomOutCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ZoomViewer zoomViewer = sender as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnZoomOut();
        }

        private static void ZoomToActualCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ZoomViewer zoomViewer = sender as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnZoomToActual();
        }

        private static void ZoomToFillCommandExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ZoomViewer zoomViewer = sender as ZoomViewer;
            if (zoomViewer == null)
            {
                return;
            }

            zoomViewer.OnZoomToFill();
        }

        /// <summary>
        /// Zoom in with the center of the viewer as reference point.
        /// </summary>
        public void ZoomIn()
        {
            this.OnZoomIn();
        }

        /// <summary>
        /// Zoom out with the center of the viewer as reference point.
        /// </summary>
        public void ZoomOut()
        {
            this.OnZoomOut();
        }

        /// <summary>
        /// Set the Zoom factor to 100%.
        /// </summary>
        public void ZoomToActual()
        {
            this.OnZoomToActual();
        }

        /// <summary>
        /// Zoom in or out the content so it fit the viewer size.
        /// </summary>
        public void ZoomToFill()
        {
            // The layout is run first so that Scale, which is computed from sizes after the layout
            // pass, is current before the zoom is set to it.
            this.UpdateLayout();
            this.OnZoomToFill();
        }

        /// <summary>
        /// Resets the zoom regarding to the current <see cref="ZoomMode"/> value.
        /// </summary>
        public void ResetZoom()
        {
            this.OnResetZoom();
        }
        #endregion

        static ZoomViewer()
        {
            // Raise the zoom ratio.
            ZoomProperty = System.Windows.DependencyProperty.Register("Zoom",
                                                                      typeof(double),
                                                                      typeof(ZoomViewer),
                                                                      new System.Windows.UIPropertyMetadata(ZoomViewer.ACTUALSIZEZOOM,
                                                                                                            OnZoomPropertyChanged,
                                                                                                            CoerceZoom));

            // Specify the auto reset zoom feature by default.
            AutoResetZoomProperty = System.Windows.DependencyProperty.Register("AutoResetZoom",
                                                                                typeof(bool),
                                                                                typeof(ZoomViewer),
                                                                                new System.Windows.UIPropertyMetadata(true));

            // Raise the default zoom mode preference.
            ZoomModeProperty = System.Windows.DependencyProperty.Register("ZoomMode",
                                                                          typeof(ZoomMode),
                                                                          typeof(ZoomViewer),
                                                                          new System.Windows.UIPropertyMetadata(ZoomMode.ActualSize, OnZoomModePropertyChanged));

            // Define minimum and maximum values.
            MinimumProperty = System.Windows.DependencyProperty.Register("Minimum",
                                                                         typeof(double),
                                                                         typeof(ZoomViewer),
                                                                         new System.Windows.UIPropertyMetadata(ZoomViewer.MINIMUMZOOM, OnMinimumPropertyChanged, CoerceMinimum));
            MaximumProperty = System.Windows.DependencyProperty.Register("Maximum",
                                                                         typeof(double),
                                                                         typeof(ZoomViewer),
                                                                         new System.Windows.UIPropertyMetadata(ZoomViewer.MAXIMUMZOOM, OnMaximumPropertyChanged, CoerceMaximum));

            // Define the zoom changes.
            SmallChangeProperty = System.Windows.DependencyProperty.Register("SmallChange",
                                                                             typeof(double),
                                                                             typeof(ZoomViewer),
                                                                             new System.Windows.UIPropertyMetadata(ZoomViewer.SMALLCHANGE_DEFAULTVALUE, OnSmallChangePropertyChanged, CoerceSmallChange));

            LargeChangeProperty = System.Windows.DependencyProperty.Register("LargeChange",
                                                                             typeof(double),
                                                                             typeof(ZoomViewer),
                                                                             new System.Windows.UIPropertyMetadata(ZoomViewer.LARGECHANGE_DEFAULTVALUE, OnLargeChangePropertyChanged, CoerceLargeChange));

            // Scale starts at 1 until the first size change computes the fit ratio.
            ScalePropertyKey = System.Windows.DependencyProperty.RegisterReadOnly("Scale",
                                                                              typeof(double),
                                                                              typeof(ZoomViewer),
                                                                              new System.Windows.UIPropertyMetadata(ZoomViewer.MINIMUMCHANGE_DEFAULTVALUE, OnScaleChanged));
            // Register the scale dependency property.
            ScaleProperty = ScalePropertyKey.DependencyProperty;

            // The default style key is this type, so the theme style for ZoomViewer supplies the
            // template.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ZoomViewer), new System.Windows.FrameworkPropertyMetadata(typeof(ZoomViewer)));

            // The panning properties are shared with ScrollViewer through AddOwner. A created
            // scroll viewer binds to them in OnApplyTemplate.
            PanningModeProperty = System.Windows.Controls.ScrollViewer.PanningModeProperty.AddOwner(typeof(ZoomViewer));
            PanningRatioProperty = System.Windows.Controls.ScrollViewer.PanningRatioProperty.AddOwner(typeof(ZoomViewer));
            PanningDecelerationProperty = System.Windows.Controls.ScrollViewer.PanningDecelerationProperty.AddOwner(typeof(ZoomViewer));
            WheelZoomKeyProperty = System.Windows.DependencyProperty.Register("WheelZoomKey",
                                                                              typeof(BraveRex.OldControls.Input.WheelZoomModifierKeys),
                                                                              typeof(ZoomViewer),
                                                                              new System.Windows.UIPropertyMetadata(BraveRex.OldControls.Input.WheelZoomModifierKeys.Control, OnWheelZoomKeyChanged));

            // Create zoom visual commands.
            OverrideCommands();
        }

        private static void OverrideCommands()
        {
            // zoom in command.
            ZoomInClassCommand = new System.Windows.Input.RoutedCommand(ZOOMINCOMMAND_NAME, typeof(ZoomViewer));
            // These class bindings run the zoom commands for every ZoomViewer without a
            // per-instance setup.
            System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(ZoomViewer),
                                                                            new System.Windows.Input.CommandBinding(ZoomInClassCommand,
                                                                                                                    new System.Windows.Input.ExecutedRoutedEventHandler(ZoomViewer.ZoomInCommandExecuted)));

            // zoom out command.
            ZoomOutClassCommand = new System.Windows.Input.RoutedCommand(ZOOMOUTCOMMAND_NAME, typeof(ZoomViewer));
            System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(ZoomViewer),
                                                                            new System.Windows.Input.CommandBinding(ZoomOutClassCommand,
                                                                                                                    new System.Windows.Input.ExecutedRoutedEventHandler(ZoomViewer.ZoomOutCommandExecuted)));

            // zoom to actual command.
            ZoomToActualClassCommand = new System.Windows.Input.RoutedCommand(ZOOMTOACTUALCOMMAND_NAME, typeof(ZoomViewer));
            System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(ZoomViewer),
                                                                            new System.Windows.Input.CommandBinding(ZoomToActualClassCommand,
                                                                                                                    new System.Windows.Input.ExecutedRoutedEventHandler(ZoomViewer.ZoomToActualCommandExecuted)));

            // zoom to fit command.
            ZoomToFillClassCommand = new System.Windows.Input.RoutedCommand(ZOOMTOFILLCOMMAND_NAME, typeof(ZoomViewer));
            System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(ZoomViewer),
                                                                            new System.Windows.Input.CommandBinding(ZoomToFillClassCommand,
                                                                                                                    new System.Windows.Input.ExecutedRoutedEventHandler(ZoomViewer.ZoomToFillCommandExecuted)));

            // Specify the key bindings for the class.
            System.Windows.Input.CommandManager.RegisterClassInputBinding(typeof(ZoomViewer),
                                                                          new System.Windows.Input.InputBinding(ZoomInClassCommand, new System.Windows.Input.KeyGesture(System.Windows.Input.Key.Add)));

            System.Windows.Input.CommandManager.RegisterClassInputBinding(typeof(ZoomViewer),
                                                                          new System.Windows.Input.InputBinding(ZoomOutClassCommand, new System.Windows.Input.KeyGesture(System.Windows.Input.Key.Subtract)));

            System.Windows.Input.CommandManager.RegisterClassInputBinding(typeof(ZoomViewer),
                                                                          new System.Windows.Input.InputBinding(ZoomToActualClassCommand,
                                                                                                                new System.Windows.Input.KeyGesture(System.Windows.Input.Key.Zoom, System.Windows.Input.ModifierKeys.Control)));

            // Key.Zoom alone fills the view, and Control with Key.Zoom shows the actual size.
            System.Windows.Input.CommandManager.RegisterClassInputBinding(typeof(ZoomViewer),
                                                                         new System.Windows.Input.InputBinding(ZoomToFillClassCommand, new System.Windows.Input.KeyGesture(System.Windows.Input.Key.Zoom)));

            // bindings.
            System.Windows.Input.CommandManager.RegisterClassInputBinding(typeof(ZoomViewer),
                                                                          new System.Windows.Input.InputBinding(ZoomToActualClassCommand,
                                                                                                                new System.Windows.Input.MouseGesture(System.Windows.Input.MouseAction.MiddleClick, System.Windows.Input.ModifierKeys.Control)));

            // A middle click fills the view, and Control with a middle click shows the actual
            // size.
            System.Windows.Input.CommandManager.RegisterClassInputBinding(typeof(ZoomViewer),
                                                                          new System.Windows.Input.InputBinding(ZoomToFillClassCommand,
                                                                                                                new System.Windows.Input.MouseGesture(System.Windows.Input.MouseAction.MiddleClick)));
        }

        #region ctor implementation
        /// <summary>
        /// Initializes a new instance of <see cref="ZoomViewer"/> class.
        /// </summary>
        public ZoomViewer()
        {
            // Specify the mouse down event behavior to support zoom view feature.
            this.AddHandler(System.Windows.UIElement.MouseDownEvent, new System.Windows.RoutedEventHandler(OnMouseDown), true); // Handle events already handles.
            // The true argument makes these handlers run even when a child has already handled the
            // event, so drags that start on interactive content still pan.
            this.AddHandler(System.Windows.UIElement.MouseUpEvent, new System.Windows.RoutedEventHandler(OnMouseUp), true); // Handle events already handles.

            // Report the mouse moves.
            this.AddHandler(System.Windows.UIElement.MouseMoveEvent, new System.Windows.RoutedEventHandler(OnMouseMove), true);
        }
        #endregion

        #region Template parts
        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding
        /// layout pass) call <see cref="ApplyTemplate"/>. In simplest terms, this means the method is
        /// called just before a UI element displays in an application. For more information,
        /// see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each template part is optional. A missing part is created in code, so the control
            // still works with a template that lacks it.
            this.customKeyScrollViewer = this.GetTemplateChild(CUSTOMKEYSCROLLVIEWER_PART) as CustomKeyScrollViewer;
            if (this.customKeyScrollViewer == null)
            {
                this.customKeyScrollViewer = new CustomKeyScrollViewer();

                System.Windows.Data.Binding panningModeBinding = new System.Windows.Data.Binding("PanningMode");
                panningModeBinding.Source = this;
                this.customKeyScrollViewer.SetBinding(System.Windows.Controls.ScrollViewer.PanningModeProperty, panningModeBinding);

                System.Windows.Data.Binding panningDecelerationBinding = new System.Windows.Data.Binding("PanningDeceleration");
                panningDecelerationBinding.Source = this;
                this.customKeyScrollViewer.SetBinding(System.Windows.Controls.ScrollViewer.PanningDecelerationProperty, panningDecelerationBinding);

                System.Windows.Data.Binding panningRatioBinding = new System.Windows.Data.Binding("PanningRatio");
                panningRatioBinding.Source = this;
                this.customKeyScrollViewer.SetBinding(System.Windows.Controls.ScrollViewer.PanningRatioProperty, panningRatioBinding);

                // The created scroll viewer is added as a visual child of this control.
                this.AddVisualChild(this.customKeyScrollViewer);
            }

            // This must run after the scroll viewer is known, because UpdateWheelZoomKey writes to
            // it.
            this.UpdateWheelZoomKey(this.WheelZoomKey);

            this.viewBox = this.GetTemplateChild(VIEWBOX_PART) as System.Windows.Controls.Viewbox;
            if (this.viewBox == null)
            {
                this.viewBox = new System.Windows.Controls.Viewbox();
                // The created view box goes into the scroll viewer, whether that viewer came from
                // the template or was created above.
                this.customKeyScrollViewer.Content = this.viewBox;
            }

            this.contentPresenter = this.GetTemplateChild(CONTENTPRESENTER_PART) as System.Windows.Controls.ContentPresenter;
            if (this.contentPresenter == null)
            {
                this.contentPresenter = new System.Windows.Controls.ContentPresenter();
                this.viewBox.Child = this.contentPresenter;
            }

            // UpdateZooming reads the scroll viewer and the view box, so the handler is only
            // attached once both are set.
            this.contentPresenter.SizeChanged += this.OnContentPresenterSizeChanged;

            this.slider = this.GetTemplateChild(SLIDER_PART) as System.Windows.Controls.Slider;
            this.button = this.GetTemplateChild(BUTTON_PART) as System.Windows.Controls.Button;

            if (this.button != null)
            {
                this.button.Command = ZoomViewer.ZoomToFillCommand;
            }

            // The zoom mode is applied once the parts exist, because earlier zoom changes skipped
            // the re-centering.
            this.ResetZoom();
        }

        private void OnContentPresenterSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            this.UpdateZooming();
        }
        #endregion

        #region Mouse Wheel and Drag events and default API support
        /// <summary>
        /// Called when the mouse wheel is moved.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnMouseWheel(System.Windows.Input.MouseWheelEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // A zero delta counts as zoom in.
            if (e.Delta >= 0)
            {
                // Zooming only happens when the held modifiers exactly match WheelZoomKey. Any
                // other combination leaves the event unhandled, so the scroll viewer can scroll
                // normally. The two enums are compared by their integer values.
                if ((int)Keyboard.Modifiers != (int)WheelZoomKey)
                {
                    return;
                }

                this.OnZoomIn();
            }
            else
            {
                if ((int)Keyboard.Modifiers != (int)WheelZoomKey)
                {
                    return;
                }

                this.OnZoomOut();
            }

            // The event is marked handled only after a zoom, so the scroll viewer does not also
            // scroll for the same wheel notch.
            e.Handled = true;
        }

        /// <summary>
        /// Called before the MouseDown event occurs.
        /// </summary>
        /// <param name="sender">The initiator of this event.</param>
        /// <param name="e">The event data.</param>
        protected void OnMouseDown(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only a left-button press starts a drag. Other buttons, such as the middle click
            // bound to the zoom commands, leave the drag state alone.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            _isMouseDown = true;
            // The start position is taken relative to the scroll viewer, so it stays in the same
            // coordinate space as the scroll offsets used in OnMouseMove.
            _mouseDragStartPosition = Mouse.GetPosition(this.customKeyScrollViewer);
        }

        /// <summary>
        /// Called before the MouseUp event occurs.
        /// </summary>
        /// <param name="sender">The initiator of this event.</param>
        /// <param name="e">The event data.</param>
        protected void OnMouseUp(object sender, System.Windows.RoutedEventArgs e)
        {
            // The drag ends only once the left button is up, so releasing another button does not
            // stop the pan.
            if (Mouse.LeftButton != MouseButtonState.Released)
            {
                return;
            }

            _isMouseDown = false;
            Mouse.Capture(null);

            // The cursor saved when the capture started is restored. If no capture happened, this
            // sets the cursor to a value saved by an earlier drag, or to null.
            this.Cursor = _previousCursor;
        }

        /// <summary>
        /// Called before the MouseMove event occurs.
        /// </summary>
        /// <param name="sender">The initiator of this event.</param>
        /// <param name="e">The event data.</param>
        protected void OnMouseMove(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!_isMouseDown)
            {
                return;
            }

            _mouseDragCurrentPosition = Mouse.GetPosition(this.customKeyScrollViewer);

            // The mouse is captured and the cursor switched only on the first real movement with
            // no current capture. A plain click therefore does not change the cursor.
            if (!_mouseDragStartPosition.Equals(_mouseDragCurrentPosition) && Mouse.Captured == null)
            {
                _previousCursor = this.Cursor;
                this.Cursor = Cursors.ScrollAll;
                Mouse.Capture(this.customKeyScrollViewer);
            }

            // Dragging moves the content opposite to the scroll direction. Moving the mouse 10
            // pixels right lowers the horizontal offset by 10.
            double horizontalDelta = _mouseDragStartPosition.X - _mouseDragCurrentPosition.X + this.customKeyScrollViewer.HorizontalOffset;
            double verticalDelta = _mouseDragStartPosition.Y - _mouseDragCurrentPosition.Y + this.customKeyScrollViewer.VerticalOffset;

            this.customKeyScrollViewer.ScrollToHorizontalOffset(horizontalDelta);
            this.customKeyScrollViewer.ScrollToVerticalOffset(verticalDelta);

            // The start point is moved forward on every move, so each step scrolls only by the
            // distance since the last event, not since the press.
            _mouseDragStartPosition = _mouseDragCurrentPosition;
        }

        /// <summary>
        /// Called when the content viewer preview a key down event.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Home fills the view, and End is swallowed without any action. All other keys go to
            // the base class.
            if (e.Key == Key.Home)
            {
                this.OnZoomToFill();
            }
            else if (e.Key != Key.End)
            {
                base.OnPreviewKeyDown(e);
                return;
            }

            e.Handled = true;
        }

        private void UpdateZooming()
        {
            System.Windows.Size presenterSize = this.contentPresenter.DesiredSize;
            // Scale is the fit ratio: the smaller of the viewer-to-content ratios on each axis, so
            // the whole content fits. Example: a 400x300 viewer and an 800x400 content give
            // Min(0.5, 0.75) = 0.5. A content with zero width or height makes that axis divide by
            // zero, which gives infinity, so the other axis decides.
            double newScale = System.Math.Min(this.customKeyScrollViewer.ActualWidth / presenterSize.Width, this.customKeyScrollViewer.ActualHeight / presenterSize.Height);

            // Scale is read-only, so it can only be written through the key. It is set before the
            // reset so that FillSize reads the new fit ratio, and after the rescale so that
            // OnUpdateZoom divides by the old fit ratio through this.Scale.

            // With AutoResetZoom on, a size change applies the zoom mode again. Otherwise the
            // current zoom is scaled along with the fit ratio.
            if (this.AutoResetZoom)
            {
                this.SetValue(ScalePropertyKey, newScale);
                this.OnResetZoom();
            }
            else
            {
                this.OnUpdateZoom(newScale);
                this.SetValue(ScalePropertyKey, newScale);
            }

            // Scale was set to newScale just above, so this only returns early if a handler run
            // during the reset or rescale has changed Scale again. In the normal case the view box
            // is resized with the zoom that results.
            if (newScale != this.Scale)
            {
                return;
            }

            this.UpdateViewBoxDimension(presenterSize, this.Zoom);
        }

        // Updates the view box dimension according to the other template parts.
        private void UpdateViewBoxDimension(System.Windows.Size presenterSize, double newScale)
        {
            // Update the visual part.
            double width = presenterSize.Width * newScale;
            double height = presenterSize.Height * newScale;

            // Register update
            this.viewBox.BeginInit();

            // Set the view box element according to the presenter size and the current zoom factor.
            this.viewBox.Width = width;
            this.viewBox.Height = height;

            this.viewBox.EndInit();

            // Update
            this.viewBox.UpdateLayout();
        }

        // Keeps the point under the mouse in place when the zoom changes.
        private void UpdateCenter(double oldValue, double newValue)
        {
            // The presenter is measured with infinite space so that DesiredSize is the natural
            // size of the content, not the size limited by the current zoom or viewer.
            this.contentPresenter.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            System.Windows.Size presenterSize = this.contentPresenter.DesiredSize;

            // BeginInit and EndInit group the resize and both scrolls into one update on the
            // scroll viewer.
            this.customKeyScrollViewer.BeginInit();

            // The view box must be resized before the offsets are computed, because the checks
            // below read its new actual size.
            this.UpdateViewBoxDimension(presenterSize, newValue);

            System.Windows.Point mousePosition = Mouse.GetPosition(this.customKeyScrollViewer);

            // The view box was resized just above, so its actual height here is compared after the
            // new zoom is applied. Scrolling only happens when the content is taller than the
            // viewer.
            if (this.customKeyScrollViewer.ActualHeight < this.viewBox.ActualHeight)
            {
                // The offset plus the mouse Y is the content point under the cursor at the old
                // zoom. Multiplying by newValue / oldValue moves that point to the new zoom, and
                // subtracting the mouse Y keeps it under the cursor. Example: offset 100, mouse 50
                // and zoom going from 1 to 2 give (150 * 2) - 50 = 250. If oldValue is 0 the
                // division gives infinity or NaN.
                double verticalDelta = (this.customKeyScrollViewer.VerticalOffset + mousePosition.Y) * newValue / oldValue;
                verticalDelta -= mousePosition.Y;
                this.customKeyScrollViewer.ScrollToVerticalOffset(verticalDelta);
            }

            // Same rule as the vertical axis: the horizontal offset is only adjusted when the
            // zoomed content is wider than the viewer.
            if (this.customKeyScrollViewer.ActualWidth < this.viewBox.ActualWidth)
            {
                double horizontalDelta = (this.customKeyScrollViewer.HorizontalOffset + mousePosition.X) * newValue / oldValue;
                horizontalDelta -= mousePosition.X;
                this.customKeyScrollViewer.ScrollToHorizontalOffset(horizontalDelta);
            }

            this.customKeyScrollViewer.EndInit();
        }

        /// <summary>
        /// Updates the zoom according to the specified zoom mode.
        /// </summary>
        protected void UpdateZoomByMode(ZoomMode newValue)
        {
            ZoomMode mode = newValue;
            switch (mode)
            {
                // Modes other than ActualSize and FillSize leave the zoom unchanged.
                case ZoomMode.ActualSize:
                    this.OnZoomToActual();
                    break;
                case ZoomMode.FillSize:
                    this.OnZoomToFill();
                    break;
            }
        }

        /// <summary>
        /// Updates the wheel zoom according to the provided wheel key.
        /// </summary>
        /// <param name="newValue">The logical wheel modifier keys.</param>
        private void UpdateWheelZoomKey(BraveRex.OldControls.Input.WheelZoomModifierKeys newValue)
        {
            switch (newValue)
            {
                case BraveRex.OldControls.Input.WheelZoomModifierKeys.Alt:
                case BraveRex.OldControls.Input.WheelZoomModifierKeys.Control:
                    // When wheel zooming uses a modifier, the plain wheel scrolls vertically. When
                    // wheel zooming needs no modifier, vertical wheel scrolling needs Control, so
                    // the two do not compete.
                    this.customKeyScrollViewer.VerticalScrollModifier = ModifierKeys.None;
                    break;

                case BraveRex.OldControls.Input.WheelZoomModifierKeys.None:
                    this.customKeyScrollViewer.VerticalScrollModifier = ModifierKeys.Control;
                    break;
            }
        }

        /// <summary>
        /// Raises when the zoom is reset.
        /// </summary>
        protected virtual void OnResetZoom()
        {
            this.UpdateZoomByMode(this.ZoomMode);
        }

        /// <summary>
        /// Raises when the zoom value has changed.
        /// </summary>
        protected virtual void OnUpdateZoom(double newScale)
        {
            // This keeps the zoom in the same ratio to the fit scale. Example: with Zoom 2, an old
            // Scale of 0.5 and a new scale of 0.25, the result is 2 * 0.25 / 0.5 = 1. It divides
            // by this.Scale, so it must run while Scale still holds the old value. If
            // UpdateZooming has already stored the new scale, the ratio is 1 and the zoom does not
            // change.
            this.Zoom = this.Zoom * newScale / this.Scale;
        }
        #endregion

    }
}
