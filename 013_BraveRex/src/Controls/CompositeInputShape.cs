namespace BraveRex.Controls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;
    using System.Windows.Shapes;

    using Input;
    using Primitives;

    /// <summary>
    /// Provides a base abstract class for all <see cref="Visual"/> shapes that
    /// is intended to be a container for more than one <see cref="ShapePart"/>.
    /// </summary>
    [ContentProperty(nameof(PartProviders))]
    public abstract class CompositeInputShape : Shape
    {
        #region Fields

        /// <summary>
        /// Writeable dependency property to attach widgets that provide
        /// shapes or labels.
        /// </summary>
        protected static readonly DependencyPropertyKey PartProvidersPropertyKey =
            DependencyProperty.RegisterReadOnly(
            nameof(PartProviders),
            typeof(ShapePartProviderCollection),
            typeof(CompositeInputShape),
            new UIPropertyMetadata(null,
                PartProvidersPropertyChanged, CoercePartProviders));

        /// <summary>
        /// A dependency property to attach widgets that provide shapes
        /// or labels.
        /// </summary>
        public static readonly DependencyProperty PartProvidersProperty =
            PartProvidersPropertyKey.DependencyProperty;

        protected Pen hoverPen;

        protected Pen hoveredPen;
        protected Brush hoverBrush;
        protected Brush hoveredBrush;

        protected DrawingVisual hoveredGeometry;
        protected TextBlock hoveredLabel;

        /* ...this represents the event fired on default clicks/taps on the
            CompositeInputShape... */
        public static readonly RoutedEvent ElementClickEvent =
            EventManager.RegisterRoutedEvent(nameof(ElementClick),
                RoutingStrategy.Bubble,
                    typeof(EventHandler<ShapeElementEventArgs>),
                        typeof(CompositeInputShape));

        #endregion

        #region Event Triggers

        public event EventHandler<ShapeElementEventArgs> ElementClick
        {
            add
            {
                this.AddHandler(ElementClickEvent, value);
            }

            remove
            {
                this.RemoveHandler(ElementClickEvent, value);
            }
        }

        #region Raise Events

        /// <summary>
        /// This raises the bubbling ElementClick event with this control as source. It names the
        /// part with elementName and passes the part visual as originalSource.
        /// </summary>
        protected virtual void OnClick(
            object originalSource, string elementName)
        {
            var le = new ShapeElementEventArgs(
                ElementClickEvent,
                    this, originalSource, elementName);

            this.RaiseEvent(le);
        }

        #endregion
        #endregion

        #region Public Properties

        #region PartProviders

        /// <summary>
        /// Coercion is routed to the instance so subclasses can replace or check the collection
        /// before it is stored.
        /// </summary>
        private static object CoercePartProviders(
            DependencyObject d, object value)
        {
            return d is CompositeInputShape s
                ? s.OnCoercePartProviders((ShapePartProviderCollection)value)
                : value;
        }

        private static void PartProvidersPropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CompositeInputShape s)
            {
                s.OnPartProvidersChanged(
                    (ShapePartProviderCollection)e.OldValue,
                        (ShapePartProviderCollection)e.NewValue);
            }
        }

        protected virtual ShapePartProviderCollection OnCoercePartProviders(
            ShapePartProviderCollection value)
        {
            return value;
        }

        /// <summary>
        /// Empty by default; subclasses override it to react when the collection instance is
        /// replaced.
        /// </summary>
        protected virtual void OnPartProvidersChanged(
            ShapePartProviderCollection oldValue,
                ShapePartProviderCollection newValue)
        {
        }

        /// <summary>
        /// Gets the <see cref="ShapePartProviderCollection"/> of widgets that
        /// provide shapes or labels.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Common Properties")]
        public ShapePartProviderCollection PartProviders
        {
            get
            {
                return (ShapePartProviderCollection)
                    this.GetValue(PartProvidersProperty);
            }

            protected set
            {
                this.SetValue(PartProvidersPropertyKey, value);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Reserved for internal use.
        /// </summary>
        public CompositeInputShape()
            : base()
        {
            // The collection is created with this control passed to it twice, so providers added
            // to it are tied to this shape. The read-only key means only this class and subclasses
            // can replace it.
            this.PartProviders = new ShapePartProviderCollection(this, this);

            // The hover highlight uses an orange pen one unit thick, and labels use an orange-red
            // brush. Both are shared by every part in this control.
            this.hoverPen = new Pen();

            hoverPen.Brush = Brushes.Orange;
            hoverPen.Thickness = 1;

            hoverBrush = Brushes.OrangeRed;
        }

        #region Arrangers

        /// <summary>
        /// Occurs on a <see cref="Shape"/> initialization to position the
        /// default origin used to adjust all <see cref="ShapePart"/>s.
        /// </summary>
        protected virtual Point CalculateZeroOffset(Size finalSize)
        {
            // The default origin is the centre of the arranged size. For example, 200 by 100 gives
            // (100, 50).
            return new Point(finalSize.Width / 2, finalSize.Height / 2);
        }

        #endregion

        #region Logical and visual children management

        /// <summary>
        /// See <see cref="FrameworkElement.AddLogicalChild(object)"/>.
        /// </summary>
        protected internal void AddLogicalChild(object child)
        {
            base.AddLogicalChild(child);
        }

        /// <summary>
        /// See <see cref="FrameworkElement.RemoveLogicalChild(object)"/>.
        /// </summary>
        protected internal void RemoveLogicalChild(object child)
        {
            base.RemoveLogicalChild(child);
        }

        /// <summary>
        /// The providers are the visual children, so each provider must be a Visual. The count
        /// follows the collection, so changing the collection changes the visual tree.
        /// </summary>
        protected override int VisualChildrenCount
            => PartProviders.Count;

        /// <summary>
        /// The index passes straight through to the collection; a value outside 0 to Count-1 is not
        /// checked here.
        /// </summary>
        protected override Visual GetVisualChild(int index)
            => PartProviders[index];

        #endregion

        #region On-Action Methods

        /// <summary>
        /// See <see cref="Shape.ArrangeOverride(Size)"/>.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            /* ...first, arrange our origin offset by our shape part
                providers!... */
            var offset = this
                .CalculateZeroOffset(finalSize);

            // The arrange rectangle starts at the zero offset, not at the control's top-left
            // corner, and takes its size from the bounds of DefiningGeometry rather than from
            // finalSize. Every provider gets the same rectangle, so all parts share one origin.
            var rect = new Rect(offset, this.DefiningGeometry.Bounds.Size);

            foreach (var part in PartProviders)
            {
                part.Arrange(rect);
            }

            return base.ArrangeOverride(finalSize);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // The position is read before the base handler runs and is relative to this shape, as
            // hit testing expects.
            var ms = e.GetPosition(this);

            base.OnMouseLeftButtonUp(e);

            if (e.StylusDevice != null)
            {
                return;
            }

            HitTestParts(new PointHitTestParameters(ms));
        }

        protected override void OnStylusUp(StylusEventArgs e)
        {
            base.OnStylusUp(e);

            if (e.StylusDevice.TabletDevice != null
                && e.StylusDevice.TabletDevice.Type == TabletDeviceType.Touch)
            {
                return;
            }

            var ms = e.GetPosition(this);

            HitTestParts(new PointHitTestParameters(ms));
        }

        /// <summary>
        /// Runs the hit-testing that raises clicks on the shape parts under
        /// the pointer.
        /// </summary>
        private void HitTestParts(HitTestParameters e)
        {
            // No filter is given, so every visual under the pointer reaches OnHitTestResult in
            // z-order until it returns Stop.
            VisualTreeHelper.HitTest(
                this, null, OnHitTestResult, e);
        }

        /// <summary>
        /// The hit-testing callback used by the pointer-up handlers.
        /// </summary>
        private HitTestResultBehavior
            OnHitTestResult(HitTestResult e)
        {
            // A null result carries nothing to match and just continues the walk.
            if (e == null)
            {
                return HitTestResultBehavior.Continue;
            }

            var hit = e.VisualHit;

            // A hit on the shape itself is passed over so the walk can still reach the part
            // visuals beneath it.
            if (hit == this)
            {
                return HitTestResultBehavior.Continue;
            }

            /* ...occupy all of our providers in our default, base
                recognizer...
                 */
            if (hit is DrawingVisual)
            {
                foreach (var part in PartProviders)
                {
                    if (part is DimensionableShapePartProvider p)
                    {
                        var hg = p.GetHitTestableGeometries();

                        foreach (var gp in hg.GetContainer().Children.Cast<DrawingVisual>())
                        {
                            /* ...always fire a click with the corresponding
                                part listed within the respective provider... */
                            if (gp.Equals(e.VisualHit as DrawingVisual))
                            {
                                // The first matching visual raises one click and stops the hit
                                // test, so overlapping parts lower in z-order get no click.
                                var pr = hg.FindByVisual(e.VisualHit as Visual);

                                this.OnClick(gp, pr.Name);

                                return HitTestResultBehavior.Stop;
                            }
                        }
                    }
                }
            }

            /* ...then, fire a click for the part named by the hovered
                label...
                 */
            if (hit is TextBlock)
            {
                // This branch matches on the text of the TextBlock that was hit. Every
                // provider with a part of that name raises its own click, and the walk is not
                // stopped.
                foreach (var p in PartProviders)
                {
                    if (p is DimensionableShapePartProvider)
                    {
                        var hp = p as DimensionableShapePartProvider;

                        var g = hp.GetHitTestableGeometries();

                        var gp = g.FindByName(
                            ((TextBlock)hit).Text);

                        if (gp != null)
                        {
                            // This relies on the part collection and the container's visual
                            // children sharing one order. The index of a part in g must be the
                            // index of its DrawingVisual.
                            int index = g.IndexOf(gp);

                            var gv = g.GetContainer().Children[index] as DrawingVisual;

                            this.OnClick(gv, gp.Name);
                        }
                    }
                }
            }

            return HitTestResultBehavior.Continue;
        }

        protected override void OnTouchUp(TouchEventArgs e)
        {
            base.OnTouchUp(e);

            var tp = e.GetTouchPoint(this);
            // A touch is tested as an ellipse over the contact bounds instead of a point, so a
            // fingertip can hit thin dimension lines.
            var et = new GeometryHitTestParameters(new EllipseGeometry(tp.Bounds));

            HitTestParts(et);
        }

        /// <summary>
        /// Back-end management method for underlying hover hit-testing.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            var hm = e.GetPosition(this);

            base.OnMouseEnter(e);

            // Hover highlighting is worked out from the point where the pointer enters the shape.
            UpdateHover(hm);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            ClearHover();

            UpdateHover(e.GetPosition(this));
        }

        /// <summary>
        /// Hit-tests the given point and highlights the shape part under it.
        /// </summary>
        /// <param name="e">
        /// The point to hit-test, relative to this shape</param>
        private void UpdateHover(Point e)
        {
            /* ...at this point, a point represents the hit point within
                this visual...
                 */
            var hp = VisualTreeHelper.HitTest(this, e);

            UpdateHover(hp);
        }

        private void UpdateHover(HitTestResult e)
        {
            if (e == null)
            {
                return;
            }

            // A hit on a label highlights that label and any geometry whose part name equals the
            // label text.
            if (e.VisualHit is TextBlock)
            {
                hoveredLabel = e.VisualHit as TextBlock;

                // A clone of the current label brush is kept so ClearHover can restore it after
                // hoverBrush replaces it.
                hoveredBrush = hoveredLabel.Foreground.Clone();

                foreach (var p in PartProviders)
                {
                    if (p is DimensionableShapePartProvider)
                    {
                        var hp = p as DimensionableShapePartProvider;

                        var g = hp.GetHitTestableGeometries();

                        // hoveredPen holds the provider's DimensionPen. ClearHover puts it back on
                        // the highlighted drawings, so restoring assumes the parts were drawn with
                        // that pen. When several providers are present, the last one visited sets
                        // it.
                        hoveredPen = hp.DimensionPen;

                        /* ...find our associated geometry based off known
                            label visuals... */
                        var pm = g.FindByName(
                            hoveredLabel.Text);

                        if (pm != null)
                        {
                            // Each brush or pen swap is wrapped in BeginInit and EndInit on this
                            // control.
                            this.BeginInit();

                            hoveredLabel.Foreground = hoverBrush;

                            this.EndInit();

                            /* ...this represents the basis for required
                                part checks...
                                 */
                            int index = g.IndexOf(pm);

                            hoveredGeometry = g.GetContainer()
                                .Children[index] as DrawingVisual;

                            // All GeometryDrawings in the hovered part take hoverPen. Their old
                            // pen is not stored; hoveredPen is used when restoring.
                            this.BeginInit();

                            foreach (var t in
                                hoveredGeometry.Drawing.Children
                                    .OfType<GeometryDrawing>())
                            {
                                t.Pen = hoverPen;
                            }

                            this.EndInit();
                        }
                    }
                }

                return;
            }
            else if (e.VisualHit is DrawingVisual)
            {
                foreach (var p in PartProviders)
                {
                    if (p is DimensionableShapePartProvider)
                    {
                        var hp = p as DimensionableShapePartProvider;

                        var g = hp.GetHitTestableGeometries();
                        var l = hp.GetHitTestableLabels();

                        hoveredPen = hp.DimensionPen;

                        foreach (var gp in g.GetContainer().Children.Cast<DrawingVisual>())
                        {
                            /* ...for each mutual element as the accepted
                                hit point, select it as the new hoveredGeometry...
                                 */
                            if (gp.Equals(e.VisualHit as DrawingVisual))
                            {
                                /* ...determine if we have a label, and if we should
                                    highlight it!... */
                                var hm = g.FindByVisual(e.VisualHit as Visual);

                                var j = g.IndexOf(hm);

                                hoveredGeometry = gp;

                                this.BeginInit();

                                foreach (var t
                                    in hoveredGeometry.Drawing.Children
                                        .OfType<GeometryDrawing>())
                                {
                                    t.Pen = hoverPen;
                                }

                                this.EndInit();

                                // The label container is read at the same index j as the geometry.
                                // Geometries and labels must stay paired by position, or another
                                // part's label gets highlighted.
                                var d = l.GetContainer().Children[j] as Decorator;

                                hoveredLabel = d.Child as TextBlock;

                                hoveredBrush = hoveredLabel.Foreground.Clone();

                                this.BeginInit();

                                hoveredLabel.Foreground = hoverBrush;

                                this.EndInit();
                            }
                        }
                    }
                }
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            ClearHover();
        }

        /// <summary>
        /// This restores the geometry pens and the label brush saved during hover, then drops both
        /// references. Each field is handled on its own, so a hover that set only one of them is
        /// still undone. Calling this again with nothing hovered does nothing.
        /// </summary>
        private void ClearHover()
        {
            /* ...never leave behind any hoveredLabel or hoveredGeometry fields...
                 */
            if (hoveredGeometry != null)
            {
                this.BeginInit();

                foreach (var e in hoveredGeometry.Drawing.Children
                    .OfType<GeometryDrawing>())
                {
                    e.Pen = hoveredPen;
                }

                this.EndInit();

                hoveredGeometry = null;
            }

            if (hoveredLabel != null)
            {
                this.BeginInit();

                hoveredLabel.Foreground = hoveredBrush;
                hoveredLabel = null;

                this.EndInit();
            }
        }

        #endregion
    }
}
