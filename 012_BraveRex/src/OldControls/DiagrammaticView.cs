/*
 * Provides WPF base controls that show a diagram inside a zoom viewer and switch between keyed
 * drawers. DiagrammaticViewBase picks up its zoom viewer and panel template parts in
 * OnApplyTemplate. When the template lacks them, it creates a ZoomViewer as its own visual child,
 * with WheelZoomKey bound back to this control, and places a Grid in that viewer as content. Its
 * visual-child and measure/arrange overrides then expose and lay out that created viewer next to
 * the template root. DiagrammaticView adds a Drawers dictionary and a read-only CurrentDrawer, and
 * ChooseDrawer moves the layer event handlers from the previous drawer to the chosen one.
 */
namespace BraveRex.OldControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media;
    using BraveRex.OldControls.Input;
    using BraveRex.OldControls.Primitives;

    /// <summary>
    /// <para>Represents a base class for control that displays diagrammatic view.</para>
    /// <para>当前文件已经过时，请使用 <see cref="BraveRex.Controls.Viewers.DiagrammaticView"/> 类。</para>
    /// </summary>
    [TemplatePart(Name = "PART_Panel", Type = typeof(System.Windows.Controls.Panel))]
    [TemplatePart(Name = "PART_ZoomViewer", Type = typeof(ZoomViewer))]
    public abstract class DiagrammaticViewBase : Control, IVisualisable
    {
        #region 内嵌类 ***************************************************************************

        #endregion 内嵌类 ***********************************************************************

        #region 常量 *****************************************************************************

        /// <summary>
        /// 变焦浏览器元素
        /// </summary>
        protected const string ElementZoomViewer = "PART_ZoomViewer";
        /// <summary>
        /// 容器元素
        /// </summary>
        protected const string ElementPanel = "PART_Panel";

        #endregion 常量 *************************************************************************

        #region 字段 *****************************************************************************

        /// <summary>
        /// 当前绘制器
        /// </summary>
        protected Drawer _currentDrawer = null;

        /// <summary>
        /// 变焦浏览器
        /// </summary>
        protected ZoomViewer _zoomViewer = null;

        /// <summary>
        /// 容器
        /// </summary>
        protected System.Windows.Controls.Panel _panel = null;

        #endregion 字段 *************************************************************************

        #region 公共属性 *************************************************************************

#pragma warning disable 1591

        /// <summary>
        /// Registered with a default Duration of 0.5 seconds through UIPropertyMetadata.
        /// </summary>
        public static readonly DependencyProperty AnimationDurationProperty =
            DependencyProperty.Register("AnimationDuration", typeof(Duration), typeof(DiagrammaticViewBase),
            new UIPropertyMetadata(new Duration(TimeSpan.FromSeconds(0.5))));

        [System.ComponentModel.Category("Appearance")]
        public Duration AnimationDuration
        {
            get
            {
                return (Duration)GetValue(AnimationDurationProperty);
            }
            set
            {
                SetValue(AnimationDurationProperty, value);
            }
        }

        /// <summary>
        /// <para>Identifies the <see cref="WheelZoomKey"/> dependency property.</para>
        /// </summary>
        public static readonly DependencyProperty WheelZoomKeyProperty =
            ZoomViewer.WheelZoomKeyProperty.AddOwner(typeof(DiagrammaticViewBase),
            new FrameworkPropertyMetadata(WheelZoomModifierKeys.None));

        /// <summary>
        /// Gets or sets a modifier key for wheel zooming.
        /// </summary>
        public WheelZoomModifierKeys WheelZoomKey
        {
            get
            {
                // The value comes from ZoomViewer.WheelZoomKeyProperty shared through AddOwner, so
                // the same property identity works on both types, and on this control it defaults
                // to WheelZoomModifierKeys.None.
                return (WheelZoomModifierKeys)GetValue(WheelZoomKeyProperty);
            }
            set
            {
                SetValue(WheelZoomKeyProperty, value);
            }
        }

        #endregion 公共属性 *********************************************************************

        #region 安全属性 *************************************************************************

        #endregion 安全属性 *********************************************************************

#pragma warning restore 1591

        #region 受保护属性 ************************************************************************

        #endregion 受保护属性 **********************************************************************

        #region 构造函数 *************************************************************************

        /// <summary>
        /// Overrides the default style key so the theme style keyed by DiagrammaticViewBase is
        /// applied, and derived classes that do not override DefaultStyleKey inherit that metadata
        /// and use the same style.
        /// </summary>
        static DiagrammaticViewBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DiagrammaticViewBase),
                new FrameworkPropertyMetadata(typeof(DiagrammaticViewBase)));
        }

        #endregion 构造函数 *********************************************************************

        #region 公共方法 *************************************************************************

        /// <summary>
        /// Gets an image.
        /// </summary>
        /// <returns>The <see cref="ImageSource"/> object.</returns>
        public abstract ImageSource ToImage();

        #endregion 公共方法 *********************************************************************

        #region 安全方法 *************************************************************************

        #endregion 安全方法 *********************************************************************

        #region 受保护方法 ************************************************************************

        /// <summary>
        /// 模版已经被应用。
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The "as" cast yields null both when the part is absent and when it is not a
            // ZoomViewer, and either case leads to the created fallback below.
            _zoomViewer = GetTemplateChild(ElementZoomViewer) as ZoomViewer;

            if (_zoomViewer == null)
            {
                // A fallback viewer is not in the template tree, so it must be added with
                // AddVisualChild and reported through VisualChildrenCount and GetVisualChild, or
                // it would never render or take input.
                _zoomViewer = new ZoomViewer();
                // The Binding takes this control as its source, not the DataContext.
                _zoomViewer.SetBinding(ZoomViewer.WheelZoomKeyProperty, new Binding("WheelZoomKey") { Source = this });
                // After this call VisualTreeHelper.GetParent returns this control, which is the
                // test VisualChildrenCount uses to tell a created viewer from a template one.
                AddVisualChild(_zoomViewer);
            }

            // The panel is resolved after the zoom viewer because a fallback Grid is assigned to
            // _zoomViewer.Content, which needs a non-null viewer.
            _panel = GetTemplateChild(ElementPanel) as System.Windows.Controls.Panel;

            if (_panel == null)
            {
                // This also runs when the template supplies a ZoomViewer but no panel, in which
                // case the Grid replaces that template viewer's content.
                _panel = new Grid();
                _zoomViewer.Content = _panel;
            }
        }

        /// <summary>
        /// A zoom viewer created in <see cref="OnApplyTemplate"/> is this control's own visual
        /// child and is counted after the template's root.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // Example: with a template root the base count is 1, and a created viewer parented
                // to this control makes it 2, while a viewer taken from the template has another
                // parent and adds 0.
                return base.VisualChildrenCount + (_zoomViewer != null && VisualTreeHelper.GetParent(_zoomViewer) == this ? 1 : 0);
            }
        }

        /// <summary>
        /// The index after the template's root returns the created zoom viewer.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            // Example: with base count 1 and total 2, index 1 returns _zoomViewer and index 0 goes
            // to the template root, but with no created viewer index 1 is not below the total, so
            // base handles and range-checks it.
            return index == base.VisualChildrenCount && index < VisualChildrenCount ? _zoomViewer : base.GetVisualChild(index);
        }

        /// <summary>
        /// Control measures and arranges only the template's root, so a created zoom viewer is
        /// measured and arranged here over the same area.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            // The base call measures only the template root.
            Size size = base.MeasureOverride(constraint);

            if (VisualChildrenCount > base.VisualChildrenCount)
            {
                _zoomViewer.Measure(constraint);
                // The result takes the larger size in each dimension, so a root wanting 100x40 and
                // a viewer wanting 80x60 give 100x60.
                size = new Size(Math.Max(size.Width, _zoomViewer.DesiredSize.Width), Math.Max(size.Height, _zoomViewer.DesiredSize.Height));
            }
            return size;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (VisualChildrenCount > base.VisualChildrenCount)
            {
                // The created viewer gets the full arrange bounds, the same rectangle the base
                // call gives the template root, so the two overlap.
                _zoomViewer.Arrange(new Rect(arrangeBounds));
            }
            // The arranged size comes from the base call alone, and the viewer's arrangement does
            // not change it.
            return base.ArrangeOverride(arrangeBounds);
        }

        #endregion 受保护方法 **********************************************************************

        #region 私有方法 *************************************************************************

        #endregion 私有方法 *********************************************************************
    }

    /// <summary>
    /// <para>Represents a control that displays a diagrammatic view.</para>
    /// <para>当前类已经过时，请使用 <see cref="BraveRex.Controls.Viewers.DiagrammaticView"/> 类。</para>
    /// </summary>
    [ContentProperty("Drawers")]
    [TemplatePart(Name = "PART_LayerCompositionPanel", Type = typeof(System.Windows.Controls.Panel))]
    public abstract class DiagrammaticView : DiagrammaticViewBase
    {
        #region 内嵌类 ***************************************************************************

        #endregion 内嵌类 ***********************************************************************

        #region 常量 *****************************************************************************

        /// <summary>
        /// 图层组合绘制器元素
        /// </summary>
        protected const string ElementLayerCompositionPanel = "PART_LayerCompositionPanel";

        #endregion 常量 *************************************************************************

        #region 字段 *****************************************************************************

        #endregion 字段 *************************************************************************

        #region 公共属性 *************************************************************************

        #endregion 公共属性 *********************************************************************

        #region 安全属性 *************************************************************************

        #endregion 安全属性 *********************************************************************

        #region 受保护属性 ************************************************************************

        #endregion 受保护属性 **********************************************************************

#pragma warning disable 1591

        /// <summary>
        /// <para>Identifies the <see cref="Drawers"/> dependency property.</para>
        /// </summary>
        public static readonly DependencyProperty DrawersProperty =
            DependencyProperty.Register("Drawers", typeof(DrawerDictionary),
            typeof(DiagrammaticView), new UIPropertyMetadata());

        /// <summary>
        /// 绘制器集合。
        /// </summary>
        [System.ComponentModel.Category("Common Properties")]
        public DrawerDictionary Drawers
        {
            get
            {
                // No default value is registered, so this is null until set, for example as XAML
                // content since Drawers is the ContentProperty, and ChooseDrawer calls TryGetValue
                // on it without a null check.
                return (DrawerDictionary)GetValue(DrawersProperty);
            }
            set
            {
                SetValue(DrawersProperty, value);
            }
        }

        /// <summary>
        /// <para>Identifies the <see cref="CurrentDrawer"/> dependency property key.</para>
        /// </summary>
        private static readonly DependencyPropertyKey CurrentDrawerPropertyKey =
            DependencyProperty.RegisterReadOnly("CurrentDrawer",
            typeof(Drawer), typeof(DiagrammaticView), new UIPropertyMetadata());

        /// <summary>
        /// <para>Identifies the <see cref="CurrentDrawer"/> dependency property.</para>
        /// </summary>
        public static readonly DependencyProperty CurrentDrawerProperty =
            CurrentDrawerPropertyKey.DependencyProperty;

        /// <summary>
        /// 当前绘制器。
        /// </summary>
        public Drawer CurrentDrawer
        {
            get
            {
                // Only ChooseDrawer writes this, through the private property key, so outside code
                // can read or bind to it but not set it.
                return (Drawer)GetValue(CurrentDrawerProperty);
            }
            private set
            {
                SetValue(CurrentDrawerPropertyKey, value);
            }
        }

#pragma warning restore 1591

        #region 构造函数 *************************************************************************

        #endregion 构造函数 *********************************************************************

        #region 公共方法 *************************************************************************

        #endregion 公共方法 *********************************************************************

        #region 公共事件 *************************************************************************

        #endregion 公共事件 *********************************************************************

        #region 私有方法 *************************************************************************

        #endregion 私有方法 *********************************************************************

        #region 受保护方法 ************************************************************************

        /// <summary>
        /// 选择绘制器。
        /// </summary>
        /// <param name="key">绘制器的关键字。</param>
        /// <returns>如果存在给定的关键字，并且该关键字指示绘制器则为 <see langword="true"/>，否则为 <see langword="false"/>。</returns>
        protected virtual bool ChooseDrawer(object key)
        {
            Drawer drawer = null;

            // The drawer lookup goes through the Drawers dictionary, so a null Drawers makes this
            // line throw rather than return false.
            bool result = Drawers.TryGetValue(key, out drawer);

            // For an unknown key the current drawer, the CurrentDrawer property and the event
            // subscriptions all stay as they were.
            if (!result)
            {
                return false;
            }

            // Handlers are detached from the previous drawer first so its layer events stop
            // reaching this view. If the same drawer is chosen again, the removal and re-add leave
            // it with one subscription per event.
            if (_currentDrawer != null)
            {
                try
                {
                    _currentDrawer.LayerInvalidated -= LayerInvalidated;
                    _currentDrawer.LayerUpdated -= LayerUpdated;
                }
                catch (NullReferenceException)
                {
                }
            }

            // The handlers are virtual methods, so the delegates dispatch to a subclass's
            // overrides of LayerInvalidated and LayerUpdated.
            drawer.LayerInvalidated += LayerInvalidated;
            drawer.LayerUpdated += LayerUpdated;
            // Both the protected field declared in the base class and the read-only dependency
            // property are updated, so code reading either one sees the same drawer.
            _currentDrawer = drawer;
            CurrentDrawer = drawer;

            // The result is true only after the new drawer is subscribed and stored.
            return true;
        }

        /// <summary>
        /// 当绘制图层发生变化时发生。
        /// </summary>
        protected virtual void LayerInvalidated(object sender, LayerChangedEventArgs e)
        {
        }

        /// <summary>
        /// 当绘制图层被更新时发生。
        /// </summary>
        protected virtual void LayerUpdated(object sender, LayerChangedEventArgs e)
        {
        }

        #endregion 受保护方法 **********************************************************************
    }
}
