/*
 * Hosts content inside a scroll viewer, a Viewbox and a content presenter, which come from the
 * template parts or are built in code when a part is absent. It zooms by sizing the Viewbox to the
 * content's desired size times Zoom. Zoom is coerced through Minimum and Maximum, and each change
 * resizes the Viewbox and shifts the scroll offsets so the point under the mouse stays put. Scale
 * is a read-only fit ratio recomputed whenever the content presenter's size changes; it then
 * either reapplies ZoomMode or rescales Zoom, depending on AutoResetZoom. Zoom input arrives
 * through class-level routed commands with key and mouse gestures, the mouse wheel under a chosen
 * modifier, and Home, while left-button dragging pans through three mouse handlers sharing
 * isPanning, lastMousePosition and the saved cursor. Zoom and Scale callbacks do nothing until
 * OnApplyTemplate has set the content presenter, and that method ends by applying ZoomMode.
 */
using BraveRex.Common;
using BraveRex.Controls.Input;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace BraveRex.Controls
{
    /// <summary>
    /// 缩放内容控件
    /// </summary>
    [TemplatePart(Name = PartScrollViewerName, Type = typeof(CustomKeyScrollViewer))]
    [TemplatePart(Name = PartViewBoxName, Type = typeof(Viewbox))]
    [TemplatePart(Name = PartSliderName, Type = typeof(Slider))]
    [TemplatePart(Name = PartButtonName, Type = typeof(Button))]
    [TemplatePart(Name = PartContentPresenterName, Type = typeof(ContentPresenter))]
    [DefaultEvent("ZoomChanged")]
    [DefaultProperty("Zoom")]
    public class ZoomContentControl : ContentControl
    {
        #region 模板中的控件名称

        // 滚动条控件
        private const string PartScrollViewerName = "PART_CustomKeyScrollViewer";

        // 放大视图控件
        private const string PartViewBoxName = "PART_ViewBox";

        // 滑块控件
        private const string PartSliderName = "PART_Slider";

        // 按钮控件
        private const string PartButtonName = "PART_Button";

        // 内容控件
        private const string PartContentPresenterName = "PART_ContentPresenter";

        #endregion

        #region 路由命令名称

        // 放大命令
        private const string ZoomInCommandName = "ZoomInCommand";

        // 缩小命令
        private const string ZoomOutCommandName = "ZoomOutCommand";

        // 实际大小命令
        private const string ZoomToActualCommandName = "ZoomToActualCommand";

        // 适应命令
        private const string ZoomToFillCommandName = "ZoomToFillCommand";

        // 向上滚动命令
        private const string MouseWheelUpCommandName = "MouseWheelUpCommand";

        // 向下滚动命令
        private const string MouseWheelDownCommandName = "MouseWheelDownCommand";

        #endregion

        #region 常量

        // 缩放的最小比例
        private const double DefaultMinimum = 0.001;
        // 实际大小的缩放比例
        private const double ActualZoom = 1.0;
        // 最大的缩放比例
        private const double DefaultMaximum = 1000.0;
        // 滑块的最小变化值
        private const double DefaultSmallChange = 0.01;
        // 滑块的最大变化值
        private const double DefaultLargeChange = 0.1;
        // 滑块的变化值
        private const double DefaultScale = 1.0;

        #endregion

        #region 模板中的控件对象

        // 滚动条控件
        private CustomKeyScrollViewer scrollViewer;

        // 放大视图控件
        private Viewbox viewbox;

        // 滑块控件
        private Slider slider;

        // 按钮控件
        private Button button;

        // 内容控件
        private ContentPresenter contentPresenter;

        #endregion

        #region 公共依赖属性

        /// <summary>
        /// 缩放比例
        /// </summary>
        public static readonly DependencyProperty ZoomProperty;

        /// <summary>
        /// 是否自动重置缩放值
        /// </summary>
        public static readonly DependencyProperty AutoResetZoomProperty;

        /// <summary>
        /// 缩放模式
        /// </summary>
        public static readonly DependencyProperty ZoomModeProperty;

        /// <summary>
        /// 滑块滚动的最小值
        /// </summary>
        public static readonly DependencyProperty MinimumProperty;

        /// <summary>
        /// 滑块滚动的最大值
        /// </summary>
        public static readonly DependencyProperty MaximumProperty;

        /// <summary>
        /// 滑块滚动的变化值
        /// </summary>
        public static readonly DependencyProperty SmallChangeProperty;

        /// <summary>
        /// 滑块滚动到最大值或者滚动到最小值的变化值
        /// </summary>
        public static readonly DependencyProperty LargeChangeProperty;

        /// <summary>
        /// 缩放比例（只读）的键
        /// </summary>
        protected static readonly DependencyPropertyKey ScalePropertyKey;

        /// <summary>
        /// 缩放比例，包含长宽自适应效果
        /// </summary>
        public static readonly DependencyProperty ScaleProperty;

        /// <summary>
        /// 移动模式
        /// </summary>
        public static readonly DependencyProperty PanningModeProperty;

        /// <summary>
        /// 移动比例
        /// </summary>
        public static readonly DependencyProperty PanningRatioProperty;

        /// <summary>
        /// 移动的回弹效果
        /// </summary>
        public static readonly DependencyProperty PanningDecelerationProperty;

        /// <summary>
        /// 鼠标滚动缩放的热键
        /// </summary>
        public static readonly DependencyProperty WheelZoomKeyProperty;

        #endregion

        #region 公共属性回调

        /// <summary>
        /// 缩放比例发生变化
        /// </summary>
        public event DependencyPropertyChangedEventHandler ZoomChanged;

        #endregion

        #region 公共属性

        /// <summary>
        /// 缩放比例
        /// </summary>
        public double Zoom
        {
            // Zoom multiplies the content presenter's desired size to give the Viewbox size, so
            // 1.0 shows content at its measured size; a value set before the template is applied
            // is stored without resizing anything.
            get => (double)GetValue(ZoomProperty);
            set => SetValue(ZoomProperty, value);
        }

        /// <summary>
        /// 是否自动重置缩放值
        /// </summary>
        public bool AutoResetZoom
        {
            // When true, each recomputation of Scale reapplies ZoomMode; when false, Zoom is
            // rescaled by the ratio of the new Scale to the old one instead (see ComputeScale).
            get => (bool)GetValue(AutoResetZoomProperty);
            set => SetValue(AutoResetZoomProperty, value);
        }

        /// <summary>
        /// 缩放模式
        /// </summary>
        public ZoomMode ZoomMode
        {
            // Changing the mode applies it at once through UpdateZoomByMode, and ResetZoom
            // reapplies whatever mode is current.
            get => (ZoomMode)GetValue(ZoomModeProperty);
            set => SetValue(ZoomModeProperty, value);
        }

        /// <summary>
        /// 滑块滚动的最小值
        /// </summary>
        public double Minimum
        {
            // Read by OnCoerceZoom every time Zoom is set.
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        /// <summary>
        /// 滑块滚动的最大值
        /// </summary>
        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// 滑块滚动的变化值
        /// </summary>
        public double SmallChange
        {
            get => (double)GetValue(SmallChangeProperty);
            set => SetValue(SmallChangeProperty, value);
        }

        /// <summary>
        /// 滑块滚动到最大值或者滚动到最小值的变化值
        /// </summary>
        public double LargeChange
        {
            // LargeChange is the step that ZoomIn and ZoomOut add to or subtract from Zoom,
            // including each mouse wheel notch.
            get => (double)GetValue(LargeChangeProperty);
            set => SetValue(LargeChangeProperty, value);
        }

        #endregion

        #region 公共属性回调

        /// <summary>
        /// 缩放比例发生变化
        /// </summary>
        public event DependencyPropertyChangedEventHandler ScaleChanged;

        #endregion

        #region 公共属性

        /// <summary>
        /// 缩放比例，包含长宽自适应效果
        /// </summary>
        public double Scale => (double)GetValue(ScalePropertyKey.DependencyProperty);

        /// <summary>
        /// 移动模式
        /// </summary>
        public PanningMode PanningMode
        {
            get => (PanningMode)GetValue(PanningModeProperty);
            set => SetValue(PanningModeProperty, value);
        }

        /// <summary>
        /// 移动比例
        /// </summary>
        public double PanningRatio
        {
            get => (double)GetValue(PanningRatioProperty);
            set => SetValue(PanningRatioProperty, value);
        }

        /// <summary>
        /// 移动的回弹效果
        /// </summary>
        public double PanningDeceleration
        {
            get => (double)GetValue(PanningDecelerationProperty);
            set => SetValue(PanningDecelerationProperty, value);
        }

        /// <summary>
        /// 鼠标滚动缩放的热键
        /// </summary>
        public WheelZoomModifierKeys WheelZoomKey
        {
            // The modifier that must be held, and only that modifier, for the mouse wheel to zoom;
            // OnMouseWheel compares it numerically with Keyboard.Modifiers.
            get => (WheelZoomModifierKeys)GetValue(WheelZoomKeyProperty);
            set => SetValue(WheelZoomKeyProperty, value);
        }

        #endregion

        #region 公共路由命令

        /// <summary>
        /// 放大操作
        /// </summary>
        public static RoutedCommand ZoomInCommand => zoomInCommand;

        /// <summary>
        /// 缩小操作
        /// </summary>
        public static RoutedCommand ZoomOutCommand => zoomOutCommand;

        /// <summary>
        /// 适应大小操作
        /// </summary>
        public static RoutedCommand ZoomToFillCommand => zoomToFillCommand;

        /// <summary>
        /// 实际大小操作
        /// </summary>
        public static RoutedCommand ZoomToActualCommand => zoomToActualCommand;

        #endregion

        #region 公共方法

        /// <summary>
        /// 放大操作
        /// </summary>
        public void ZoomIn()
        {
            // Goes through the virtual hook, the same one the ZoomInCommand handler calls, so an
            // override changes both the method and the command path.
            OnZoomIn();
        }

        /// <summary>
        /// 缩小操作
        /// </summary>
        public void ZoomOut()
        {
            OnZoomOut();
        }

        /// <summary>
        /// 实际大小操作
        /// </summary>
        public void ZoomToActual()
        {
            OnZoomToActual();
        }

        /// <summary>
        /// 适应大小操作
        /// </summary>
        public void ZoomToFill()
        {
            // Forces any pending layout first; a layout pass can raise the content presenter's
            // SizeChanged, whose handler recomputes Scale, so the fill zoom is read from a current
            // Scale. The Home key and the command handler call OnZoomToFill directly and skip this
            // step.
            UpdateLayout();
            OnZoomToFill();
        }

        /// <summary>
        /// 重置缩放值
        /// </summary>
        public void ResetZoom()
        {
            OnResetZoom();
        }

        #endregion

        #region 受保护的虚方法

        /// <summary>
        /// 约束缩放比例
        /// </summary>
        /// <param name="value">需要约束比例的值</param>
        /// <returns>约束之后的值</returns>
        protected virtual double OnCoerceZoom(double value)
        {
            // WPF stores the value returned here, so OnZoomChanged and ZoomChanged see the coerced
            // Zoom rather than the requested one; the chain applies Maximum first and Minimum
            // second.
            return value.AtMost(Maximum).AtLeast(Minimum);
        }

        /// <summary>
        /// 缩放比例改变
        /// </summary>
        /// <param name="oldValue">旧的值</param>
        /// <param name="newValue">新的值</param>
        protected virtual void OnZoomChanged(double oldValue, double newValue)
        {
            // 按照新的缩放比例更新内容
            UpdateZoomPosition(oldValue, newValue);

            // 触发回调事件
            DependencyPropertyChangedEventArgs arg = new DependencyPropertyChangedEventArgs(ZoomProperty, oldValue, newValue);
            // Raised after the Viewbox has been resized and the scroll offsets moved, so handlers
            // observe the new layout.
            ZoomChanged?.Invoke(this, arg);
        }

        /// <summary>
        /// 缩放模式发生变化
        /// </summary>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        protected virtual void OnZoomModeChanged(ZoomMode oldValue, ZoomMode newValue)
        {
            // Only the new mode matters; setting ZoomMode to FillSize, for example, immediately
            // sets Zoom to the current Scale.
            UpdateZoomByMode(newValue);
        }

        /// <summary>
        /// 约束滑块滚动的最小值
        /// </summary>
        /// <param name="value">滑块滚动的最小值</param>
        /// <returns>约束之后的值</returns>
        protected virtual double OnCoerceMinimum(double value)
        {
            // Returns the value unchanged; an override can alter the lower bound that OnCoerceZoom
            // reads.
            return value;
        }

        /// <summary>
        /// 滑块滚动的最小值发生变化
        /// </summary>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        protected virtual void OnMinimumChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// 约束滑块滚动的最大值
        /// </summary>
        /// <param name="value">滑块滚动的最大值</param>
        /// <returns>约束之后的值</returns>
        protected virtual double OnCoerceMaximum(double value)
        {
            return value;
        }

        /// <summary>
        /// 滑块滚动的最大值发生变化
        /// </summary>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        protected virtual void OnMaximumChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// 约束滑块滚动的变化值
        /// </summary>
        /// <param name="value">滑块滚动的变化值</param>
        /// <returns>约束之后的值</returns>
        protected virtual double OnCoerceSmallChange(double value)
        {
            return value;
        }

        /// <summary>
        /// 滑块滚动的变化值发生变化
        /// </summary>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        protected virtual void OnSmallChangeChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// 约束滑块滚动到最大值或者滚动到最小值的变化值
        /// </summary>
        /// <param name="value">滑块滚动到最大值或者滚动到最小值的变化值</param>
        /// <returns>约束之后的值</returns>
        protected virtual double OnCoerceLargeChange(double value)
        {
            return value;
        }

        /// <summary>
        /// 滑块滚动到最大值或者滚动到最小值的变化值发生变化
        /// </summary>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        protected virtual void OnLargeChangeChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// 缩放比例发生变化
        /// </summary>
        /// <param name="oldValue">旧的值</param>
        /// <param name="newValue">新的值</param>
        protected virtual void OnScaleChanged(double oldValue, double newValue)
        {
            // 触发回调事件
            DependencyPropertyChangedEventArgs arg = new DependencyPropertyChangedEventArgs(ScaleProperty, oldValue, newValue);
            // Raised when ComputeScale stores a new fit ratio; with AutoResetZoom true this
            // happens before Zoom is reset, and with it false after Zoom has already been
            // rescaled.
            ScaleChanged?.Invoke(this, arg);
        }

        /// <summary>
        /// 鼠标滚动缩放的热键发生变化
        /// </summary>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        protected virtual void OnWheelZoomKeyChanged(WheelZoomModifierKeys oldValue, WheelZoomModifierKeys newValue)
        {
            // Reached only once the scroll viewer exists; OnApplyTemplate calls
            // SetMouseWheelZoomModifier itself to catch up on a key set earlier.
            SetMouseWheelZoomModifier(newValue);
        }

        /// <summary>
        /// 重置缩放值
        /// </summary>
        protected virtual void OnResetZoom()
        {
            // ZoomMode is read at call time, so this repeats the current mode, for example setting
            // Zoom to Scale in FillSize.
            UpdateZoomByMode(ZoomMode);
        }

        /// <summary>
        /// 放大操作
        /// </summary>
        protected virtual void OnZoomIn()
        {
            // Steps are additive, not multiplicative: from 1.0 with the default LargeChange of
            // 0.1, ten steps reach 2.0, and each result passes through OnCoerceZoom before it is
            // stored.
            Zoom += LargeChange;
        }

        /// <summary>
        /// 缩小操作
        /// </summary>
        protected virtual void OnZoomOut()
        {
            // Example: Zoom 1.0 becomes 0.9; the result passes through OnCoerceZoom before it is
            // stored.
            Zoom -= LargeChange;
        }

        /// <summary>
        /// 实际大小操作
        /// </summary>
        protected virtual void OnZoomToActual()
        {
            // 1.0 makes the Viewbox exactly the content presenter's desired size, the same value
            // as the ActualZoom constant.
            Zoom = 1.0;
        }

        /// <summary>
        /// 适应大小操作
        /// </summary>
        protected virtual void OnZoomToFill()
        {
            // Scale is the largest zoom at which the whole content fits inside the scroll viewer,
            // as computed by ComputeScale.
            Zoom = Scale;
        }

        /// <summary>
        /// 更新缩放值
        /// </summary>
        /// <param name="newScale">当前新的缩放比例</param>
        protected virtual void OnUpdateZoom(double newScale)
        {
            // Keeps the zoom proportional to the fit scale. Example: Zoom 0.8, old Scale 0.4, new
            // Scale 0.5 gives 0.8 * 0.5 / 0.4 = 1.0. ComputeScale calls it while Scale still holds
            // the old fit scale.
            Zoom = Zoom * newScale / Scale;
        }

        #endregion

        #region 公共依赖属性静态回调

        /// <summary>
        /// 约束缩放比例
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="baseValue">需要约束比例的值</param>
        /// <returns>约束之后的值</returns>
        private static object OnCoercZoomProperty(DependencyObject d, object baseValue)
        {
            // The static callbacks forward to the virtual instance hooks; for any other owner type
            // the value is returned unchanged.
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                return control.OnCoerceZoom((double)baseValue);
            }
            else
            {
                return baseValue;
            }
        }

        /// <summary>
        /// 缩放比例改变
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="e">绑定属性的参数</param>
        private static void OnZoomPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomContentControl control = d as ZoomContentControl;
            // Skips the hook until OnApplyTemplate has set contentPresenter, because
            // UpdateZoomPosition measures it and sizes the Viewbox; a Zoom set earlier is only
            // stored, and the Viewbox first gets a size from ComputeScale or a later Zoom change.
            if (control != null && control.contentPresenter != null)
            {
                control.OnZoomChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// 缩放模式发生变化
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="e">需要约束比例的值</param>
        private static void OnZoomModePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                control.OnZoomModeChanged((ZoomMode)e.OldValue, (ZoomMode)e.NewValue);
            }
        }

        /// <summary>
        /// 约束滑块滚动的最小值
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="baseValue">滑块滚动的最小值</param>
        /// <returns>约束之后的值</returns>
        private static object OnCoerceMinimumProperty(DependencyObject d, object baseValue)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                return control.OnCoerceMinimum((double)baseValue);
            }
            else
            {
                return baseValue;
            }
        }

        /// <summary>
        /// 滑块滚动的最小值发生变化
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="e">绑定属性的参数</param>
        private static void OnMinimumPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                control.OnMinimumChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// 约束滑块滚动的最大值
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="baseValue">滑块滚动的最大值</param>
        /// <returns>约束之后的值</returns>
        private static object OnCoerceMaximumProperty(DependencyObject d, object baseValue)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                return control.OnCoerceMaximum((double)baseValue);
            }
            else
            {
                return baseValue;
            }
        }

        /// <summary>
        /// 滑块滚动的最大值发生变化
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="e">绑定属性的参数</param>
        private static void OnMaximumPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                control.OnMaximumChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// 约束滑块滚动的变化值
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="baseValue">滑块滚动的变化值</param>
        /// <returns>约束之后的值</returns>
        private static object OnCoerceSmallChangeProperty(DependencyObject d, object baseValue)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                return control.OnCoerceSmallChange((double)baseValue);
            }
            else
            {
                return baseValue;
            }
        }

        /// <summary>
        /// 滑块滚动的变化值发生变化
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="e">绑定属性的参数</param>
        private static void OnSmallChangePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                control.OnSmallChangeChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// 约束滑块滚动到最大值或者滚动到最小值的变化值
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="baseValue">滑块滚动到最大值或者滚动到最小值的变化值</param>
        /// <returns>约束之后的值</returns>
        private static object OnCoerceLargeChangeProperty(DependencyObject d, object baseValue)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                return control.OnCoerceLargeChange((double)baseValue);
            }
            else
            {
                return baseValue;
            }
        }

        /// <summary>
        /// 滑块滚动到最大值或者滚动到最小值的变化值发生变化
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="e">绑定属性的参数</param>
        private static void OnLargeChangePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomContentControl control = d as ZoomContentControl;
            if (control != null)
            {
                control.OnLargeChangeChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// 缩放比例发生变化
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="e">绑定属性的参数</param>
        private static void OnScalePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomContentControl control = d as ZoomContentControl;
            // Same guard as for Zoom: ScaleChanged is raised only once the template parts exist.
            if (control != null && control.contentPresenter != null)
            {
                control.OnScaleChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// 鼠标滚动缩放的热键发生变化
        /// </summary>
        /// <param name="d">属性拥有者对象</param>
        /// <param name="e">绑定属性的参数</param>
        private static void OnWheelZoomKeyPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomContentControl control = d as ZoomContentControl;
            // SetMouseWheelZoomModifier writes to the scroll viewer, so the hook is skipped until
            // OnApplyTemplate has assigned it.
            if (control != null && control.scrollViewer != null)
            {
                control.OnWheelZoomKeyChanged((WheelZoomModifierKeys)e.OldValue, (WheelZoomModifierKeys)e.NewValue);
            }
        }

        #endregion

        #region 静态构造函数

        /// <summary>
        /// 静态构造方法
        /// </summary>
        static ZoomContentControl()
        {
            // 设置默认样式
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZoomContentControl), new FrameworkPropertyMetadata(typeof(ZoomContentControl)));

            // Every set runs OnCoercZoomProperty before OnZoomPropertyChangedCallback, and the
            // change callback only runs when the coerced value differs from the stored one.
            ZoomProperty = DependencyProperty.Register(
                nameof(Zoom), typeof(double), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(1.0, OnZoomPropertyChangedCallback, OnCoercZoomProperty));

            // Defaults to true, so by default a change in the content presenter's size reapplies
            // ZoomMode.
            AutoResetZoomProperty = DependencyProperty.Register(
                nameof(AutoResetZoom), typeof(bool), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(true));

            // With the default ActualSize, the ResetZoom at the end of OnApplyTemplate sets Zoom
            // to 1.0.
            ZoomModeProperty = DependencyProperty.Register(
                nameof(ZoomMode), typeof(ZoomMode), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(ZoomMode.ActualSize, OnZoomModePropertyChangedCallback));

            MinimumProperty = DependencyProperty.Register(
                nameof(Minimum), typeof(double), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(DefaultMinimum, OnMinimumPropertyChangedCallback, OnCoerceMinimumProperty));

            MaximumProperty = DependencyProperty.Register(
                nameof(Maximum), typeof(double), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(DefaultMaximum, OnMaximumPropertyChangedCallback, OnCoerceMaximumProperty));

            SmallChangeProperty = DependencyProperty.Register(
                nameof(SmallChange), typeof(double), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(DefaultSmallChange, OnSmallChangePropertyChangedCallback, OnCoerceSmallChangeProperty));

            LargeChangeProperty = DependencyProperty.Register(
                nameof(LargeChange), typeof(double), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(DefaultLargeChange, OnLargeChangePropertyChangedCallback, OnCoerceLargeChangeProperty));

            // Registered read-only: only code holding ScalePropertyKey, as ComputeScale does, can
            // set it, and the default 1.0 holds until the first content size change.
            ScalePropertyKey = DependencyProperty.RegisterReadOnly(
                nameof(Scale), typeof(double), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(DefaultScale, OnScalePropertyChangedCallback));

            ScaleProperty = ScalePropertyKey.DependencyProperty;

            // AddOwner reuses ScrollViewer's own property identities, so values set on this
            // control can be bound one-to-one onto the scroll viewer built in OnApplyTemplate.
            PanningModeProperty = ScrollViewer.PanningModeProperty.AddOwner(typeof(ZoomContentControl));
            PanningRatioProperty = ScrollViewer.PanningRatioProperty.AddOwner(typeof(ZoomContentControl));
            PanningDecelerationProperty = ScrollViewer.PanningDecelerationProperty.AddOwner(typeof(ZoomContentControl));

            // The default Control means wheel zooming needs Ctrl held on its own.
            WheelZoomKeyProperty = DependencyProperty.Register(
                nameof(WheelZoomKey), typeof(WheelZoomModifierKeys), typeof(ZoomContentControl),
                new FrameworkPropertyMetadata(WheelZoomModifierKeys.Control, OnWheelZoomKeyPropertyChangedCallback));

            // 注册公共的路由命令
            RegisterRoutedCommands();

            // 设置路由命令
            SetRoutedCommands();
        }

        /// <summary>
        /// 注册公共的路由命令
        /// </summary>
        private static void RegisterRoutedCommands()
        {
            // 放大操作的路由命令
            zoomInCommand = new RoutedCommand(ZoomInCommandName, typeof(ZoomContentControl));

            // 缩小操作的路由命令
            zoomOutCommand = new RoutedCommand(ZoomOutCommandName, typeof(ZoomContentControl));

            // 适应大小的路由命令
            zoomToFillCommand = new RoutedCommand(ZoomToFillCommandName, typeof(ZoomContentControl));

            // 实际大小的路由命令
            zoomToActualCommand = new RoutedCommand(ZoomToActualCommandName, typeof(ZoomContentControl));
        }

        /// <summary>
        /// 设置路由命令
        /// </summary>
        private static void SetRoutedCommands()
        {
            // 放大操作的路由命令
            CommandManager.RegisterClassCommandBinding(typeof(ZoomContentControl), new CommandBinding(zoomInCommand, new ExecutedRoutedEventHandler(OnZoomInCommandExecuted)));
            // Class bindings apply to every instance and need the command objects
            // RegisterRoutedCommands created, which is why the static constructor calls that
            // first. Key.Add and Key.Subtract are the numeric keypad plus and minus keys.
            CommandManager.RegisterClassInputBinding(typeof(ZoomContentControl), new InputBinding(zoomInCommand, new KeyGesture(Key.Add)));

            // 缩小操作
            CommandManager.RegisterClassCommandBinding(typeof(ZoomContentControl), new CommandBinding(zoomOutCommand, new ExecutedRoutedEventHandler(OnZoomOutCommandExecuted)));
            CommandManager.RegisterClassInputBinding(typeof(ZoomContentControl), new InputBinding(zoomOutCommand, new KeyGesture(Key.Subtract)));

            // 鼠标中键适应
            CommandManager.RegisterClassCommandBinding(typeof(ZoomContentControl), new CommandBinding(zoomToFillCommand, new ExecutedRoutedEventHandler(OnZoomToFillCommandExecuted)));
            // Key.Zoom and a plain middle click both fit the content; the same gestures with Ctrl
            // held reset to actual size instead.
            CommandManager.RegisterClassInputBinding(typeof(ZoomContentControl), new InputBinding(zoomToFillCommand, new KeyGesture(Key.Zoom)));
            CommandManager.RegisterClassInputBinding(typeof(ZoomContentControl), new InputBinding(zoomToFillCommand, new MouseGesture(MouseAction.MiddleClick)));

            // 实际大小操作
            CommandManager.RegisterClassCommandBinding(typeof(ZoomContentControl), new CommandBinding(zoomToActualCommand, new ExecutedRoutedEventHandler(OnZoomToActualCommandExecuted)));
            CommandManager.RegisterClassInputBinding(typeof(ZoomContentControl), new InputBinding(zoomToActualCommand, new KeyGesture(Key.Zoom, ModifierKeys.Control)));
            CommandManager.RegisterClassInputBinding(typeof(ZoomContentControl), new InputBinding(zoomToActualCommand, new MouseGesture(MouseAction.MiddleClick, ModifierKeys.Control)));
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ZoomContentControl()
        {
            // 设置默认样式
            DefaultStyleKey = typeof(ZoomContentControl);

            // 设置类的实例关联事件处理函数
            SetInstanceEventHandlers();
        }

        /// <summary>
        /// 设置类的实例关联事件处理函数
        /// </summary>
        void SetInstanceEventHandlers()
        {
            // 鼠标按下事件处理函数
            AddHandler(MouseDownEvent, new RoutedEventHandler(OnMouseDown), true);

            // 鼠标弹起事件处理函数
            AddHandler(MouseUpEvent, new RoutedEventHandler(OnMouseUp), true);

            // 鼠标移动事件处理函数
            AddHandler(MouseMoveEvent, new RoutedEventHandler(OnMouseMove), true);
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// Invoked whenever application code or internal processes call ApplyTemplate.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // 获取子控件对象
            scrollViewer = GetTemplateChild(PartScrollViewerName) as CustomKeyScrollViewer;
            // If the template lacks the scroll viewer part, one is created and added as a visual
            // child. Only this code-built instance gets its panning properties bound here, so a
            // template-supplied viewer follows PanningMode, PanningRatio and PanningDeceleration
            // only through bindings in the template.
            if (scrollViewer == null)
            {
                scrollViewer = new CustomKeyScrollViewer();
                // A binding with Source = this and the property name as its path copies this
                // control's value onto the scroll viewer, so PanningMode set on the control
                // reaches the viewer.
                scrollViewer.SetBinding(ScrollViewer.PanningModeProperty, new Binding(nameof(PanningMode)) { Source = this });

                scrollViewer.SetBinding(ScrollViewer.PanningDecelerationProperty, new Binding(nameof(PanningDeceleration)) { Source = this });

                scrollViewer.SetBinding(ScrollViewer.PanningRatioProperty, new Binding(nameof(PanningRatio)) { Source = this });

                AddVisualChild(scrollViewer);
            }

            // Applies the wheel modifier now, because OnWheelZoomKeyPropertyChangedCallback
            // ignored changes made while scrollViewer was null.
            SetMouseWheelZoomModifier(WheelZoomKey);

            // A code-built Viewbox becomes the scroll viewer's content; a templated one stays
            // where the template put it.
            viewbox = GetTemplateChild(PartViewBoxName) as Viewbox;
            if (viewbox == null)
            {
                viewbox = new Viewbox();
                scrollViewer.Content = viewbox;
            }

            // Same pattern: a code-built presenter becomes the Viewbox's child, giving the nesting
            // scroll viewer, Viewbox, presenter.
            contentPresenter = GetTemplateChild(PartContentPresenterName) as ContentPresenter;
            if (contentPresenter == null)
            {
                contentPresenter = new ContentPresenter();
                viewbox.Child = contentPresenter;
            }
            // This subscription is how Scale stays current: every change in the presenter's size
            // runs ComputeScale.
            contentPresenter.SizeChanged += OnContentSizeChanged;

            slider = GetTemplateChild(PartSliderName) as Slider;

            // 设置子控件的事件处理函数
            button = GetTemplateChild(PartButtonName) as Button;
            if (button != null)
            {
                // The template's button triggers ZoomToFillCommand, which reaches
                // OnZoomToFillCommandExecuted through the class command binding.
                button.Command = ZoomToFillCommand;
            }

            // Runs last, once every part exists, so the Zoom change callback can resize the
            // Viewbox; if Zoom already equals the mode's target, such as 1.0 in ActualSize, no
            // change callback fires and ComputeScale does the first sizing.
            ResetZoom();
        }

        /// <summary>
        /// Called before the System.Windows.UIElement.MouseWheel event occurs.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // Exact match on numeric values: this relies on WheelZoomModifierKeys members having
            // the same numbers as ModifierKeys. Holding Ctrl+Shift (Control 2 | Shift 4 = 6) does
            // not match Control (2), so the method returns without zooming.
            if ((int)Keyboard.Modifiers != (int)WheelZoomKey)
            {
                return;
            }

            // Only events not yet handled and whose Source is this control cause a zoom; marking
            // the event handled afterwards keeps it from also acting as a scroll elsewhere.
            if (e.Handled == false && e.Source == this)
            {
                // A zero delta counts as zoom in, and each event is one LargeChange step whatever
                // the size of Delta.
                if (e.Delta >= 0)
                {
                    ZoomIn();
                }
                else
                {
                    ZoomOut();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Invoked when an unhandled System.Windows.Input.Keyboard.PreviewKeyDown attached event reaches an element
        /// in its route that is derived from this class. Implement this method to add
        /// class handling for this event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Home:
                    // Calls the hook directly, so unlike ZoomToFill no UpdateLayout runs first and
                    // the current Scale is used as it stands.
                    OnZoomToFill();
                    e.Handled = true;
                    break;
                case Key.End:
                    // End is marked handled with no zoom change, so handlers that ignore handled
                    // events never see it.
                    e.Handled = true;
                    break;
                default:
                    base.OnPreviewKeyDown(e);
                    break;
            }
        }

        /// <summary>
        /// 改变大小事件触发函数
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void OnContentSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Each change in the presenter's rendered size recomputes Scale, and ComputeScale then
            // reapplies or rescales Zoom.
            ComputeScale();
        }

        #endregion

        #region 事件处理句柄

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender">时间对象</param>
        /// <param name="e">路由事件参数</param>
        protected void OnMouseDown(object sender, RoutedEventArgs e)
        {
            // Only a left-button press starts panning; the handler is registered with
            // handledEventsToo, so it runs even if the content already handled the press.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            // Walks up TemplatedParent links from the clicked element while it shares this
            // control's DataContext. Reaching this control means the click came from an element
            // generated by this control's template, and no pan starts. The walk ends at a null
            // templated parent or a different DataContext, and then panning starts.
            FrameworkElement fe = e.OriginalSource as FrameworkElement;
            while (fe != null && fe.DataContext == this.DataContext)
            {
                fe = fe.TemplatedParent as FrameworkElement;
                if (fe == this)
                {
                    return;
                }
            }

            // Records only the start point; capture and the cursor change wait for the first real
            // movement in OnMouseMove, so a plain click does not capture the mouse.
            isPanning = true;
            lastMousePosition = Mouse.GetPosition(scrollViewer);
        }

        /// <summary>
        /// 鼠标放开
        /// </summary>
        /// <param name="sender">时间对象</param>
        /// <param name="e">路由事件参数</param>
        protected void OnMouseUp(object sender, RoutedEventArgs e)
        {
            // Continues only once the left button is up, so releasing another button mid-drag
            // keeps the pan going.
            if (Mouse.LeftButton != MouseButtonState.Released)
            {
                return;
            }

            isPanning = false;
            // Releases the capture taken in OnMouseMove and restores the cursor saved there; if
            // the press never moved, Cursor gets the value saved by an earlier drag, or null if
            // none has happened.
            Mouse.Capture(null);
            Cursor = savedCursor;
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender">时间对象</param>
        /// <param name="e">路由事件参数</param>
        protected void OnMouseMove(object sender, RoutedEventArgs e)
        {
            // Moves are ignored unless a pan has started and the event comes from this control or
            // the pointer is over it.
            if (!isPanning || (e.Source != this && !IsMouseOver))
            {
                return;
            }

            currentMousePosition = Mouse.GetPosition(scrollViewer);

            // Capture is taken on the first real movement and only when nothing else holds it; the
            // Captured check also keeps later moves from overwriting savedCursor with ScrollAll.
            if (!lastMousePosition.Equals(currentMousePosition) && Mouse.Captured == null)
            {
                savedCursor = Cursor;
                Cursor = Cursors.ScrollAll;
                // Capturing the scroll viewer keeps move and up events arriving while the pointer
                // is outside the control.
                Mouse.Capture(scrollViewer);
            }

            // Offsets move opposite to the pointer so the content follows it: last.X 100,
            // current.X 130 and HorizontalOffset 200 give 170, shifting the content 30 pixels
            // right.
            double x = lastMousePosition.X - currentMousePosition.X + scrollViewer.HorizontalOffset;
            double y = lastMousePosition.Y - currentMousePosition.Y + scrollViewer.VerticalOffset;
            scrollViewer.ScrollToHorizontalOffset(x);
            scrollViewer.ScrollToVerticalOffset(y);

            // Positions are relative to the scroll viewer, and storing the current one makes each
            // move apply only the delta since the previous event.
            lastMousePosition = currentMousePosition;
        }

        #endregion

        #region 命令处理函数

        /// <summary>
        /// 处理命令ZoomInCommand的执行
        /// </summary>
        /// <param name="sender">事件对象</param>
        /// <param name="e">命令执行的参数</param>
        private static void OnZoomInCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // sender is the instance whose class binding ran; the cast skips anything that is not
            // this control type.
            ZoomContentControl zoomCtrl = sender as ZoomContentControl;
            if (zoomCtrl != null)
            {
                zoomCtrl.OnZoomIn();
            }
        }

        /// <summary>
        /// 处理命令ZoomOutCommand的执行
        /// </summary>
        /// <param name="sender">事件对象</param>
        /// <param name="e">命令执行的参数</param>
        private static void OnZoomOutCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ZoomContentControl zoomCtrl = sender as ZoomContentControl;
            if (zoomCtrl != null)
            {
                zoomCtrl.OnZoomOut();
            }
        }

        /// <summary>
        /// 处理命令ZoomToActualCommand的执行
        /// </summary>
        /// <param name="sender">事件对象</param>
        /// <param name="e">命令执行的参数</param>
        private static void OnZoomToActualCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ZoomContentControl zoomCtrl = sender as ZoomContentControl;
            if (zoomCtrl != null)
            {
                zoomCtrl.OnZoomToActual();
            }
        }

        /// <summary>
        /// 处理命令ZoomToFillCommand的执行
        /// </summary>
        /// <param name="sender">事件对象</param>
        /// <param name="e">命令执行的参数</param>
        private static void OnZoomToFillCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ZoomContentControl zoomCtrl = sender as ZoomContentControl;
            if (zoomCtrl != null)
            {
                zoomCtrl.OnZoomToFill();
            }
        }

        #endregion

        #region 辅助函数

        /// <summary>
        /// 计算当前缩放比例
        /// </summary>
        private void ComputeScale()
        {
            // DesiredSize comes from the presenter's latest measure, and the Viewbox measures its
            // child without size limits, so this is the unscaled content size.
            Size trueSize = contentPresenter.DesiredSize;
            // Example: a viewport of 800x600 and content of 1600x900 give min(0.5, 0.667) = 0.5,
            // so at Zoom 0.5 the content measures 800x450 and fits both ways. A zero content width
            // makes that ratio positive infinity, and the height ratio decides.
            double newScale = Math.Min(scrollViewer.ActualWidth / trueSize.Width, scrollViewer.ActualHeight / trueSize.Height);
            // Scale is written before ResetZoom, which reads the new fit scale in fill mode, and
            // after OnUpdateZoom, which divides by the old one.
            if (AutoResetZoom)
            {
                SetValue(ScalePropertyKey, newScale);
                ResetZoom();
            }
            else
            {
                OnUpdateZoom(newScale);
                SetValue(ScalePropertyKey, newScale);
            }

            // Scale was just set to newScale, so this holds unless newScale is NaN, which happens
            // with 0/0 from an empty viewport and empty content. It resizes the Viewbox even when
            // Zoom did not change, because OnZoomChanged only runs on an actual change while the
            // content size may be new.
            if (newScale == Scale)
            {
                ResizeViewbox(trueSize, Zoom);
            }
        }

        /// <summary>
        /// 按照新的缩放比例调整内容大小，并保持鼠标所在位置不变
        /// </summary>
        /// <param name="oldZoom">旧的缩放比例</param>
        /// <param name="newZoom">新的缩放比例</param>
        private void UpdateZoomPosition(double oldZoom, double newZoom)
        {
            // 重新布局
            contentPresenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // Measuring with unlimited space gives the content's natural size, the same basis
            // ComputeScale uses, before the Viewbox is sized to it times the new zoom.
            Size trueSize = contentPresenter.DesiredSize;

            scrollViewer.BeginInit();
            ResizeViewbox(trueSize, newZoom);

            // 计算出偏移
            Point offset = Mouse.GetPosition(scrollViewer);

            // 计算需要滚动到的位置并滚动
            if (scrollViewer.ActualHeight < viewbox.ActualHeight)
            {
                // Keeps the content point under the pointer fixed: offset 100, pointer 200 and
                // zoom 1 to 2 give (100+200)*2-200 = 400, so content point 300 moves to 600 and
                // still sits 200 pixels down. The scroll happens only when the resized Viewbox is
                // taller than the viewport; otherwise the offset is left alone.
                double y = (scrollViewer.VerticalOffset + offset.Y) * newZoom / oldZoom;
                y -= offset.Y;
                scrollViewer.ScrollToVerticalOffset(y);
            }
            // Same calculation horizontally, compared against the Viewbox width that ResizeViewbox
            // has just laid out.
            if (scrollViewer.ActualWidth < viewbox.ActualWidth)
            {
                double x = (scrollViewer.HorizontalOffset + offset.X) * newZoom / oldZoom;
                x -= offset.X;
                scrollViewer.ScrollToHorizontalOffset(x);
            }

            scrollViewer.EndInit();
        }

        /// <summary>
        /// 按照缩放比例设置放大视图控件的大小
        /// </summary>
        /// <param name="size">PART_ContentPresenter的大小</param>
        /// <param name="zoom">缩放比例</param>
        private void ResizeViewbox(Size size, double zoom)
        {
            viewbox.BeginInit();
            // Example: content of 400x300 at zoom 1.5 gives a 600x450 Viewbox, into which the
            // Viewbox scales its child.
            viewbox.Width = size.Width * zoom;
            viewbox.Height = size.Height * zoom;
            viewbox.EndInit();
            // Forces layout now so callers read current ActualWidth and ActualHeight, as
            // UpdateZoomPosition does right after.
            viewbox.UpdateLayout();
        }

        /// <summary>
        /// 根据缩放的模式，计算出当前的缩放比例
        /// </summary>
        /// <param name="newValue">当前的缩放模式</param>
        protected void UpdateZoomByMode(ZoomMode newValue)
        {
            // Any mode other than ActualSize and FillSize leaves Zoom as it is.
            switch (newValue)
            {
                case ZoomMode.ActualSize:
                    OnZoomToActual();
                    break;
                case ZoomMode.FillSize:
                    OnZoomToFill();
                    break;
            }
        }

        /// <summary>
        /// 设置鼠标滚动缩放改变时使用的热键
        /// </summary>
        /// <param name="value">操作使用的热键</param>
        private void SetMouseWheelZoomModifier(WheelZoomModifierKeys value)
        {
            // Maps the wheel-zoom key onto the scroll viewer's VerticalScrollModifier: None gives
            // Control, Alt and Control give None, and any other value leaves the current setting.
            // scrollViewer must be assigned before this runs.
            switch (value)
            {
                case WheelZoomModifierKeys.None:
                    scrollViewer.VerticalScrollModifier = ModifierKeys.Control;
                    return;

                case WheelZoomModifierKeys.Alt:
                    scrollViewer.VerticalScrollModifier = ModifierKeys.None;
                    return;

                case WheelZoomModifierKeys.Control:
                    scrollViewer.VerticalScrollModifier = ModifierKeys.None;
                    return;
            }
        }

        #endregion

        #region 私有成员

        // 放大操作的路由命令
        private static RoutedCommand zoomInCommand;

        // 缩小操作的路由命令
        private static RoutedCommand zoomOutCommand;

        // 适应大小的路由命令
        private static RoutedCommand zoomToFillCommand;

        // 实际大小的路由命令
        private static RoutedCommand zoomToActualCommand;

        // 是否使用鼠标点击平移
        private bool isPanning = false;

        // 鼠标最后一次的位置
        private Point lastMousePosition = new Point();

        // 鼠标当前的位置
        private Point currentMousePosition = new Point();

        // 平移前鼠标的样式
        private Cursor savedCursor;

        #endregion
    }
}
