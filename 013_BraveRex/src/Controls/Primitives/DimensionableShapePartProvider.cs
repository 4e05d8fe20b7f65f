using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using PropMD = System.Windows.PropertyMetadata;
using UIPropMD = System.Windows.UIPropertyMetadata;
using FwPropMD = System.Windows.FrameworkPropertyMetadata;
using PropChgCb = System.Windows.PropertyChangedCallback;
using CoerceCb = System.Windows.CoerceValueCallback;

namespace BraveRex.Controls.Primitives
{
    /// <summary>
    /// A base class that provides functionality for supporting <see cref="ScalableShape"/> dimensions and their labels.
    /// </summary>
    public abstract class DimensionableShapePartProvider : ScalableShapePartProvider
    {
        private const double DefaultExtensionLinePadding = 4;
        private const double DefaultDimensionProtuberance = 20;
        private const double MinDimensionProtuberance = 0;

        protected readonly ShapePartContainer<GeometryShapePart> dimensions;
        protected readonly ShapePartContainer<LabelShapePart> dimensionLabels;
        protected readonly DimensionDrawer dimensionDrawer;
        /// <summary>
        /// The pen is cloned so the field holds an unfrozen instance that the change handlers below
        /// can mutate in place. Everything handed out is a clone of this instance, so it is never
        /// shared directly.
        /// </summary>
        readonly Pen dimensionPen = new Pen().Clone();


        #region DependencyProperties

        /// <summary>
        /// Identifies the <see cref="DimensionStroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionStrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeThicknessProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionStrokeStartLineCap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeStartLineCapProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionStrokeEndLineCap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeEndLineCapProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionStrokeLineJoin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeLineJoinProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionStrokeMiterLimit"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeMiterLimitProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionStrokeDashCap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeDashCapProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionStrokeDashArray"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeDashArrayProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionStrokeDashOffset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeDashOffsetProperty;

        /// <summary>
        /// Identifies the <see cref="DimensionProtuberance"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DimensionProtuberanceProperty;

        /// <summary>
        /// Identifies the <see cref="ExtensionLinePadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ExtensionLinePaddingProperty;
        #endregion


        #region Properties

        /// <summary>
        /// Gets a pen for drawing dimension lines.
        /// </summary>
        public Pen DimensionPen { get { return dimensionPen.Clone(); } }

        /// <summary>
        /// Gets or sets a brush that specifies how the dimension lines are painted.
        /// </summary>
        public Brush DimensionStroke
        {
            // The value comes from the dependency property system and may be null.
            get { return (Brush)GetValue(DimensionStrokeProperty); }
            set { SetValue(DimensionStrokeProperty, value); }
        }

        /// <summary>
        /// Specifies the thickness of the of the dimension lines.
        /// </summary>
        public double DimensionStrokeThickness
        {
            get { return (double)GetValue(DimensionStrokeThicknessProperty); }
            set { SetValue(DimensionStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Describes the shape at the start of a dimension drawn with a <see cref="DimensionableShapePartProvider"/>.
        /// </summary>
        public PenLineCap DimensionStrokeStartLineCap
        {
            get { return (PenLineCap)GetValue(DimensionStrokeStartLineCapProperty); }
            set { SetValue(DimensionStrokeStartLineCapProperty, value); }
        }

        /// <summary>
        /// Describes the shape at the end of a dimension drawn with a <see cref="DimensionableShapePartProvider"/>.
        /// </summary>
        public PenLineCap DimensionStrokeEndLineCap
        {
            get { return (PenLineCap)GetValue(DimensionStrokeEndLineCapProperty); }
            set { SetValue(DimensionStrokeEndLineCapProperty, value); }
        }

        /// <summary>
        /// Describes the shape at the side of a dimension drawn with a <see cref="DimensionableShapePartProvider"/>.
        /// </summary>
        public PenLineJoin DimensionStrokeLineJoin
        {
            get { return (PenLineJoin)GetValue(DimensionStrokeLineJoinProperty); }
            set { SetValue(DimensionStrokeLineJoinProperty, value); }
        }

        /// <summary>
        /// Gets or sets a limit on the ratio of the miter length to half the dimension thickness of a dimension line.
        /// </summary>
        public double DimensionStrokeMiterLimit
        {
            get { return (double)GetValue(DimensionStrokeMiterLimitProperty); }
            set { SetValue(DimensionStrokeMiterLimitProperty, value); }
        }

        /// <summary>
        /// Describes the shape at the side of a dashed dimension line.
        /// </summary>
        public PenLineCap DimensionStrokeDashCap
        {
            get { return (PenLineCap)GetValue(DimensionStrokeDashCapProperty); }
            set { SetValue(DimensionStrokeDashCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets the collection of values that indicate where dashes and gaps occur along a dimension line.
        /// </summary>
        public DoubleCollection DimensionStrokeDashArray
        {
            get { return (DoubleCollection)GetValue(DimensionStrokeDashArrayProperty); }
            set { SetValue(DimensionStrokeDashArrayProperty, value); }
        }

        /// <summary>
        /// Gets or sets the distance within the dash pattern where a dimension line's dash begins.
        /// </summary>
        public double DimensionStrokeDashOffset
        {
            get { return (double)GetValue(DimensionStrokeDashOffsetProperty); }
            set { SetValue(DimensionStrokeDashOffsetProperty, value); }
        }

        /// <summary>
        /// The protuberance of dimension lines in [model unit].
        /// </summary>
        public double DimensionProtuberance
        {
            get { return (double)GetValue(DimensionProtuberanceProperty); }
            set { SetValue(DimensionProtuberanceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the signed distance of overshoot of an extension line past its dimension line.
        /// </summary>
        public double ExtensionLinePadding
        {
            get { return (double)GetValue(ExtensionLinePaddingProperty); }
            set { SetValue(ExtensionLinePaddingProperty, value); }
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Initializes the <see cref="DimensionableShapePartProvider"/> class.
        /// </summary>
        static DimensionableShapePartProvider()
        {
            // Overriding the Stroke metadata for this type routes changes of the shape's own
            // Stroke into the same handler as DimensionStroke. Whichever of the two was set last
            // decides the dimension pen's brush.
            Shape.StrokeProperty.OverrideMetadata(typeof(DimensionableShapePartProvider), new FwPropMD(
                new PropChgCb((d, e) =>
                {
                    // The cast guards against the callback running on an object that is not a
                    // provider. In that case the change is ignored.
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeChanged((Brush)e.OldValue, (Brush)e.NewValue);
                })));

            // DimensionStroke defaults to null, so the pen has no brush until a stroke is set here
            // or through Stroke.
            DimensionStrokeProperty = DependencyProperty.Register("DimensionStroke", typeof(Brush), typeof(DimensionableShapePartProvider), new UIPropMD(null,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeChanged((Brush)e.OldValue, (Brush)e.NewValue);
                })));

            // The Shape default thickness is passed again here because this overload replaces the
            // whole metadata. This adds the change and coerce callbacks without changing the
            // inherited default.
            Shape.StrokeThicknessProperty.OverrideMetadata(typeof(DimensionableShapePartProvider),
                new FwPropMD(Shape.StrokeThicknessProperty.DefaultMetadata.DefaultValue,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeThicknessChanged((double)e.OldValue, (double)e.NewValue);
                }), (d, v) =>
                {
                    // The inherited StrokeThickness goes through the same coercion as
                    // DimensionStrokeThickness. A negative value set on either property ends up
                    // positive on the pen.
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        return p.OnCoerceDimensionStrokeThikness((double)v);
                    return v;
                }));

            // DimensionStrokeThickness defaults to 0, and the coercion keeps it non-negative.
            DimensionStrokeThicknessProperty = DependencyProperty.Register("DimensionStrokeThickness", typeof(double), typeof(DimensionableShapePartProvider), new UIPropMD(0.0,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeThicknessChanged((double)e.OldValue, (double)e.NewValue);
                }), (d, v) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        return p.OnCoerceDimensionStrokeThikness((double)v);
                    return v;
                }));

            Shape.StrokeStartLineCapProperty.OverrideMetadata(typeof(DimensionableShapePartProvider), new FwPropMD(
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeStartLineCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
                })));

            // Start cap, end cap and dash cap all default to Flat.
            DimensionStrokeStartLineCapProperty = DependencyProperty.Register("DimensionStrokeStartLineCap", typeof(PenLineCap), typeof(DimensionableShapePartProvider), new UIPropMD(PenLineCap.Flat,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeStartLineCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
                })));

            Shape.StrokeEndLineCapProperty.OverrideMetadata(typeof(DimensionableShapePartProvider), new FwPropMD(
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeEndLineCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
                })));

            DimensionStrokeEndLineCapProperty = DependencyProperty.Register("DimensionStrokeEndLineCap", typeof(PenLineCap), typeof(DimensionableShapePartProvider), new UIPropMD(PenLineCap.Flat,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeEndLineCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
                })));

            Shape.StrokeLineJoinProperty.OverrideMetadata(typeof(DimensionableShapePartProvider), new FwPropMD(
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeLineJoinChanged((PenLineJoin)e.OldValue, (PenLineJoin)e.NewValue);
                })));

            // LineJoin defaults to Miter, which matches the Pen default.
            DimensionStrokeLineJoinProperty = DependencyProperty.Register("DimensionStrokeLineJoin", typeof(PenLineJoin), typeof(DimensionableShapePartProvider), new UIPropMD(PenLineJoin.Miter,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeLineJoinChanged((PenLineJoin)e.OldValue, (PenLineJoin)e.NewValue);
                })));

            Shape.StrokeMiterLimitProperty.OverrideMetadata(typeof(DimensionableShapePartProvider), new FwPropMD(
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeMiterLimitChanged((double)e.OldValue, (double)e.NewValue);
                })));

            DimensionStrokeMiterLimitProperty = DependencyProperty.Register("DimensionStrokeMiterLimit", typeof(double), typeof(DimensionableShapePartProvider), new UIPropMD(DefaultExtensionLinePadding,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeMiterLimitChanged((double)e.OldValue, (double)e.NewValue);
                })));

            Shape.StrokeDashCapProperty.OverrideMetadata(typeof(DimensionableShapePartProvider), new FwPropMD(
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeDashCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
                })));

            DimensionStrokeDashCapProperty = DependencyProperty.Register("DimensionStrokeDashCap", typeof(PenLineCap), typeof(DimensionableShapePartProvider), new UIPropMD(PenLineCap.Flat,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeDashCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
                })));

            Shape.StrokeDashArrayProperty.OverrideMetadata(typeof(DimensionableShapePartProvider), new FwPropMD(
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeDashArrayChanged((DoubleCollection)e.OldValue, (DoubleCollection)e.NewValue);
                })));

            // A null default means dimension lines are solid until a dash array is assigned.
            DimensionStrokeDashArrayProperty = DependencyProperty.Register("DimensionStrokeDashArray", typeof(DoubleCollection), typeof(DimensionableShapePartProvider), new UIPropMD(null,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeDashArrayChanged((DoubleCollection)e.OldValue, (DoubleCollection)e.NewValue);
                })));

            Shape.StrokeDashOffsetProperty.OverrideMetadata(typeof(DimensionableShapePartProvider), new FwPropMD(
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeDashOffsetChanged((double)e.OldValue, (double)e.NewValue);
                })));

            DimensionStrokeDashOffsetProperty = DependencyProperty.Register("DimensionStrokeDashOffset", typeof(double), typeof(DimensionableShapePartProvider), new UIPropMD(0.0,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionStrokeDashOffsetChanged((double)e.OldValue, (double)e.NewValue);
                })));

            // The coerce callback passes the value through unchanged when the object is not a
            // provider.
            DimensionProtuberanceProperty = DependencyProperty.Register("DimensionProtuberance", typeof(double), typeof(DimensionableShapePartProvider), new UIPropMD(4.0,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnDimensionProtuberanceChanged((double)e.OldValue, (double)e.NewValue);
                }), (d, v) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        return p.OnCoerceDimensionProtuberance((double)v);
                    return v;
                }));

            // Extension line padding starts at zero.
            ExtensionLinePaddingProperty = DependencyProperty.Register("ExtensionLinePadding", typeof(double), typeof(DimensionableShapePartProvider), new UIPropMD(0.0,
                new PropChgCb((d, e) =>
                {
                    var p = d as DimensionableShapePartProvider;
                    if (p != null)
                        p.OnExtensionLinePaddingChanged((double)e.OldValue, (double)e.NewValue);
                })));

            // Stretch defaults to None for this type, so the geometry is not scaled to the layout
            // slot unless a caller sets Stretch explicitly.
            Shape.StretchProperty.OverrideMetadata(typeof(DimensionableShapePartProvider),
                new FwPropMD(Stretch.None));
        }
        #endregion


        #region Event Handler
        /// <summary>
        /// Called when the <see cref="DimensionStroke"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension stroke brush.</param>
        /// <param name="newValue">New dimension stroke brush.</param>
        protected virtual void OnDimensionStrokeChanged(Brush oldValue, Brush newValue)
        {
            // The brush is assigned without cloning. The pen clones later handed out follow WPF's
            // Clone rules for the brush.
            dimensionPen.Brush = newValue;
            OnDimensionPenChanged();
        }

        /// <summary>
        /// Coerce callback method for the <see cref="DimensionStrokeThickness"/> property.
        /// </summary>
        /// <param name="value">Value to be coerced.</param>
        /// <returns>Absolute value.</returns>
        protected virtual object OnCoerceDimensionStrokeThikness(double value)
        {
            // A negative thickness is turned into its magnitude, so -3 becomes 3. Because of this
            // the pen never receives a negative Thickness from this path.
            return Math.Abs(value.GetValueOrDefault());
        }

        /// <summary>
        /// Called when the <see cref="DimensionStrokeThickness"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension stroke thickness.</param>
        /// <param name="newValue">New dimension stroke thickness.</param>
        protected virtual void OnDimensionStrokeThicknessChanged(double oldValue, double newValue)
        {
            dimensionPen.Thickness = newValue;
            OnDimensionPenChanged();
        }

        /// <summary>
        /// Called when the <see cref="DimensionStrokeStartLineCap"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension start line cap.</param>
        /// <param name="newValue">New dimension start line cap.</param>
        protected virtual void OnDimensionStrokeStartLineCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            dimensionPen.StartLineCap = newValue;
            OnDimensionPenChanged();
        }

        /// <summary>
        /// Called when the <see cref="DimensionStrokeEndLineCap"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension end line cap.</param>
        /// <param name="newValue">New dimension end line cap.</param>
        protected virtual void OnDimensionStrokeEndLineCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            dimensionPen.EndLineCap = newValue;
            OnDimensionPenChanged();
        }

        /// <summary>
        /// Called when the <see cref="DimensionStrokeLineJoin"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension line joined style.</param>
        /// <param name="newValue">New dimension line joined style.</param>
        protected virtual void OnDimensionStrokeLineJoinChanged(PenLineJoin oldValue, PenLineJoin newValue)
        {
            dimensionPen.LineJoin = newValue;
            OnDimensionPenChanged();
        }

        /// <summary>
        /// Called when the <see cref="DimensionStrokeMiterLimit"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension miter limit.</param>
        /// <param name="newValue">New dimension miter limit.</param>
        protected virtual void OnDimensionStrokeMiterLimitChanged(double oldValue, double newValue)
        {
            dimensionPen.MiterLimit = newValue;
            OnDimensionPenChanged();
        }

        /// <summary>
        /// Called when the <see cref="DimensionStrokeDashCap"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension dash cap.</param>
        /// <param name="newValue">New dimension dash cap.</param>
        protected virtual void OnDimensionStrokeDashCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            dimensionPen.DashCap = newValue;
            OnDimensionPenChanged();
        }

        /// <summary>
        /// Called when the <see cref="DimensionStrokeDashArray"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension dash array.</param>
        /// <param name="newValue">New dimension dash array.</param>
        protected virtual void OnDimensionStrokeDashArrayChanged(DoubleCollection oldValue, DoubleCollection newValue)
        {
            // A null dash array removes the dash style, so dimension lines draw solid. A non-null
            // array builds a fresh DashStyle from the current DimensionStrokeDashOffset, so the
            // offset may be set before or after the array. For example, offset 2 then array {4, 2}
            // gives DashStyle({4, 2}, 2).
            if (newValue == null)
                dimensionPen.DashStyle = null;
            else
                dimensionPen.DashStyle = new DashStyle(newValue, DimensionStrokeDashOffset);

            OnDimensionPenChanged();
        }

        /// <summary>
        /// Called when the <see cref="DimensionStrokeDashOffset"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension dash offset.</param>
        /// <param name="newValue">New dimension dash offset.</param>
        protected virtual void OnDimensionStrokeDashOffsetChanged(double oldValue, double newValue)
        {
            // With no dash style the offset is only stored in the property. It takes effect when a
            // dash array is set later and the DashStyle is built with it.
            var dashStyle = dimensionPen.DashStyle;
            if (dashStyle != null)
                dashStyle.Offset = newValue;

            OnDimensionPenChanged();
        }

        /// <summary>
        /// Coerce callback method for the <see cref="DimensionProtuberance"/> property.
        /// </summary>
        /// <param name="value">Value to be coerced.</param>
        /// <returns>Absolute value.</returns>
        protected virtual double OnCoerceDimensionProtuberance(double value)
        {
            // Protuberance is forced to its magnitude, so -20 becomes 20. The drawer therefore
            // only sees non-negative values from this property.
            return Math.Abs(value.GetValueOrDefault());
        }

        /// <summary>
        /// Called when the <see cref="DimensionProtuberance"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old dimension protuberance.</param>
        /// <param name="newValue">New dimension protuberance.</param>
        protected virtual void OnDimensionProtuberanceChanged(double oldValue, double newValue)
        {
            // Only the drawer is updated here; the pen loop in OnDimensionPenChanged is not run.
            // The protuberance belongs to the drawer rather than to the per-dimension pen.
            dimensionDrawer.Protuberance = newValue;
        }

        /// <summary>
        /// Called when the <see cref="ExtensionLinePadding"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old padding value.</param>
        /// <param name="newValue">New padding value.</param>
        protected virtual void OnExtensionLinePaddingChanged(double oldValue, double newValue)
        {
            // The padding is signed and is passed through without coercion, unlike protuberance. A
            // negative value reaches the drawer as it is.
            dimensionDrawer.ExPadding = newValue;
        }

        /// <summary>
        /// Called when the dimension pen properties are changed.
        /// </summary>
        protected void OnDimensionPenChanged()
        {
            // Each dimension receives its own clone, which reflects every pen setting at this
            // moment. A change to one dimension's pen cannot leak into the others or into the
            // shared pen. With no dimensions this does nothing.
            foreach (var item in dimensions)
                item.Pen = DimensionPen;
        }
        #endregion


        #region Protected Methods

        /// <summary>
        /// Creates and initializes a dimension.
        /// </summary>
        /// <typeparam name="T">The type of the dimension.</typeparam>
        /// <param name="createDimension">Function for creating the dimension.</param>
        /// <param name="initializeLabel">Function for initializing the label.</param>
        /// <param name="dimensions">Dimension collection.</param>
        /// <param name="labels">Label collection.</param>
        /// <param name="name">The dimension name.</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="orientation">Orientation of the dimension.</param>
        /// <returns>The new dimension.</returns>
        protected static T CreateDimension<T>(Func<string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension,
            Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels,
            string name, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
        {
            // The label gets the dimension's name and is registered before the dimension exists.
            // If createDimension throws, the label stays in labels with no dimension attached to
            // it.
            var label = new LabelShapePart(name);
            labels.Add(label);

            // initializeLabel runs before the dimension is built, so the dimension starts with an
            // already styled label. A null delegate leaves the label with its defaults.
            if (initializeLabel != null)
                initializeLabel(label);

            var dimension = createDimension(name, label, pinPoint1, pinPoint2, orientation);
            // Add on an ISet leaves the set unchanged when an equal item is already present. The
            // new dimension is returned either way, so the caller can hold a dimension the set
            // does not contain.
            dimensions.Add(dimension);

            return dimension;
        }

        /// <summary>
        /// Creates and initializes a rotateable dimension.
        /// </summary>
        /// <typeparam name="T">The type of the dimension.</typeparam>
        /// <param name="createDimension">Function for creating the dimension.</param>
        /// <param name="initializeLabel">Function for initializing the label.</param>
        /// <param name="dimensions">Dimension collection.</param>
        /// <param name="labels">Label collection.</param>
        /// <param name="name">The dimension name.</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <returns>The new dimension.</returns>
        protected static T CreateRotateableDimension<T>(Func<string, ILabel, PinPoint, PinPoint, bool, T> createDimension,
            Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels,
            string name, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
        {
            // The label is registered before the dimension is created, with the same ordering as
            // CreateDimension.
            var label = new LabelShapePart(name);
            labels.Add(label);

            if (initializeLabel != null)
                initializeLabel(label);

            // The rotateable helpers always pass true, so a dimension made here follows
            // orientation changes of the underlying shape.
            var dimension = createDimension(name, label, pinPoint1, pinPoint2, true);
            dimensions.Add(dimension);

            return dimension;
        }

        /// <summary>
        /// Creates and initializes a dimension.
        /// </summary>
        /// <typeparam name="T">The type of the dimension.</typeparam>
        /// <param name="createDimension">Function for creating the dimension.</param>
        /// <param name="initializeLabel">Function for initializing the label.</param>
        /// <param name="dimensions">Dimension collection.</param>
        /// <param name="labels">Label collection.</param>
        /// <param name="name">The dimension name.</param>
        /// <param name="text">The specific text used instead of the default dimension value.</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="orientation">Orientation of the dimension.</param>
        /// <returns>The new dimension.</returns>
        protected static T CreateDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension,
            Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels,
            string name, string text, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
        {
            // Same order as the overload without text: the label is registered, then initialized,
            // then the dimension is built with the given text.
            var label = new LabelShapePart(name);
            labels.Add(label);

            if (initializeLabel != null)
                initializeLabel(label);

            var dimension = createDimension(name, text, label, pinPoint1, pinPoint2, orientation);
            dimensions.Add(dimension);

            return dimension;
        }

        /// <summary>
        /// Creates and initializes a rotateable dimension.
        /// </summary>
        /// <typeparam name="T">The type of the dimension.</typeparam>
        /// <param name="createDimension">Function for creating the dimension.</param>
        /// <param name="dimensions">Dimension collection.</param>
        /// <param name="name">The dimension name.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <returns>The new dimension.</returns>
        protected static T CreateRotateableDimension<T>(Func<string, ILabel, PinPoint, PinPoint, bool, T> createDimension,
            ISet<DimensionBase> dimensions, string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
        {
            // The caller supplies the label, so nothing is added to a label container here. The
            // caller keeps responsibility for registering it.
            var dimension = createDimension(name, label, pinPoint1, pinPoint2, true);
            dimensions.Add(dimension);

            return dimension;
        }

        /// <summary>
        /// Creates and initializes a rotateable dimension.
        /// </summary>
        /// <typeparam name="T">The type of the dimension.</typeparam>
        /// <param name="createDimension">Function for creating the dimension.</param>
        /// <param name="dimensions">Dimension collection.</param>
        /// <param name="name">The dimension name.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="text">The specific text used instead of the default dimension value.</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <returns>The new dimension.</returns>
        protected static T CreateRotateableDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, bool, T> createDimension,
            ISet<DimensionBase> dimensions, string name, ILabel label, string text, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
        {
            // The text replaces the default dimension value, and the rotate flag is always true.
            var dimension = createDimension(name, text, label, pinPoint1, pinPoint2, true);
            dimensions.Add(dimension);

            return dimension;
        }

        /// <summary>
        /// Creates and initializes a dimension.
        /// </summary>
        /// <typeparam name="T">The type of the dimension.</typeparam>
        /// <param name="createDimension">Function for creating the dimension.</param>
        /// <param name="dimensions">Dimension collection.</param>
        /// <param name="name">The dimension name.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="orientation">Orientation of the dimension.</param>
        /// <returns>The new dimension.</returns>
        protected static T CreateDimension<T>(Func<string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension,
            ISet<DimensionBase> dimensions, string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null)
            where T : DimensionBase
        {
            // The label is not registered here and the orientation is passed through unchanged. A
            // null orientation lets the dimension type choose its own direction.
            var dimension = createDimension(name, label, pinPoint1, pinPoint2, orientation);
            dimensions.Add(dimension);

            return dimension;
        }

        /// <summary>
        /// Creates and initializes a dimension.
        /// </summary>
        /// <typeparam name="T">The type of the dimension.</typeparam>
        /// <param name="createDimension">Function for creating the dimension.</param>
        /// <param name="dimensions">Dimension collection.</param>
        /// <param name="name">The dimension name.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="text">The specific text used instead of the default dimension value.</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="orientation">Orientation of the dimension.</param>
        /// <returns>The new dimension.</returns>
        protected static T CreateDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension,
            ISet<DimensionBase> dimensions, string name, ILabel label, string text, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null)
            where T : DimensionBase
        {
            // The caller owns the label registration. Only the dimension is added to the set.
            var dimension = createDimension(name, text, label, pinPoint1, pinPoint2, orientation);
            dimensions.Add(dimension);

            return dimension;
        }

        /// <summary>
        /// Creates a dimension.
        /// </summary>
        /// <param name="name">The dimension name.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="isRotateable">Whether the dimension is automatically rotated if the orientation of the underlying shape changes.</param>
        /// <returns>The new dimension.</returns>
        protected static Dimension CreateDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
        {
            // This factory matches the delegate shape expected by CreateRotateableDimension.
            return new Dimension(name, label, pinPoint1, pinPoint2, isRotateable);
        }

        /// <summary>
        /// Creates a direct dimension.
        /// </summary>
        /// <param name="name">The dimension name.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="isRotateable">Whether the dimension is automatically rotated if the orientation of the underlying shape changes.</param>
        /// <returns>The new dimension.</returns>
        protected static DirectDimension CreateDirectDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
        {
            // This factory matches the delegate shape expected by CreateRotateableDimension,
            // producing a DirectDimension.
            return new DirectDimension(name, label, pinPoint1, pinPoint2, isRotateable);
        }

        /// <summary>
        /// Creates a dimension.
        /// </summary>
        /// <param name="name">The dimension name.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="orientation">Orientation of the dimension.</param>
        /// <returns>The new dimension.</returns>
        protected static Dimension CreateDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            // This factory matches the delegate shape expected by the orientation-based
            // CreateDimension helpers.
            return new Dimension(name, label, pinPoint1, pinPoint2, orientation);
        }

        /// <summary>
        /// Creates a direct dimension.
        /// </summary>
        /// <param name="name">The dimension name.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="orientation">Orientation of the dimension.</param>
        /// <returns>The new dimension.</returns>
        protected static DirectDimension CreateDirectDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            return new DirectDimension(name, label, pinPoint1, pinPoint2, orientation);
        }

        /// <summary>
        /// Creates a dimension.
        /// </summary>
        /// <param name="name">The dimension name.</param>
        /// <param name="text">The specific text used instead of the default dimension value.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="orientation">Orientation of the dimension.</param>
        /// <returns>The new dimension.</returns>
        protected static Dimension CreateDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            return new Dimension(name, text, label, pinPoint1, pinPoint2, orientation);
        }

        /// <summary>
        /// Creates a direct dimension.
        /// </summary>
        /// <param name="name">The dimension name.</param>
        /// <param name="text">The specific text used instead of the default dimension value.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="orientation">Orientation of the dimension.</param>
        /// <returns>The new dimension.</returns>
        protected static DirectDimension CreateDirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            return new DirectDimension(name, text, label, pinPoint1, pinPoint2, orientation);
        }

        /// <summary>
        /// Creates a dimension.
        /// </summary>
        /// <param name="name">The dimension name.</param>
        /// <param name="text">The specific text used instead of the default dimension value.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="isRotateable">Whether the dimension is automatically rotated if the orientation of the underlying shape changes.</param>
        /// <returns>The new dimension.</returns>
        protected static Dimension CreateDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
        {
            return new Dimension(name, text, label, pinPoint1, pinPoint2, isRotateable);
        }

        /// <summary>
        /// Creates a direct dimension.
        /// </summary>
        /// <param name="name">The dimension name.</param>
        /// <param name="text">The specific text used instead of the default dimension value.</param>
        /// <param name="label">The dimension label</param>
        /// <param name="pinPoint1">First model point (the initial point of the dimension line).</param>
        /// <param name="pinPoint2">Second model point (the final point of the dimension line).</param>
        /// <param name="isRotateable">Whether the dimension is automatically rotated if the orientation of the underlying shape changes.</param>
        /// <returns>The new dimension.</returns>
        protected static DirectDimension CreateDirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
        {
            return new DirectDimension(name, text, label, pinPoint1, pinPoint2, isRotateable);
        }

        /// <summary>
        /// Gets the hit testalbe geometry shape parts.
        /// </summary>
        /// <returns>A collection of the hit testable geometry shape parts.</returns>
        public ShapePartContainer<GeometryShapePart> GetHitTestableGeometries()
        {
            // The live container is returned, not a copy, so changes made by the caller affect
            // this provider's dimensions.
            return this.dimensions;
        }

        /// <summary>
        /// Gets the hit testalbe label shape parts.
        /// </summary>
        /// <returns>A collection of the hit testable label shape parts.</returns>
        public ShapePartContainer<LabelShapePart> GetHitTestableLabels()
        {
            // The live label container is returned, so callers see later additions.
            return this.dimensionLabels;
        }
        #endregion
    }
}
