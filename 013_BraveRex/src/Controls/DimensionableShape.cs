/*
 * Gives shapes a set of dimension-line styling properties and a way to export their drawing into a
 * DXF document. Each dimension stroke property, when changed, is copied into one private pen, and
 * OnDimensionPenChanged then hands a fresh clone of that pen to every part in the dimensions
 * container. The protuberance and extension padding properties are passed to the dimension drawer
 * instead. Static overloads create a label, register it, build a dimension through a passed
 * factory and add it to a set. On export, GetGeometriesToDXF walks the geometry and label
 * containers and turns each WPF geometry into DXF lines, circles or polylines and each label into
 * a text entity, with every coordinate shifted, scaled by coeff and Y-flipped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BraveRex.Controls.Primitives;
using netDxf.Entities;
using netDxf.Tables;
using netDxf;

namespace BraveRex.Controls
{
    public abstract partial class DimensionableShape : ScalableShape
    {
        /// <summary>
        /// Scale factor multiplied into every exported X and Y coordinate and into circle radii in
        /// the DXF helpers below; pen thickness and text height are written unscaled. A coeff of
        /// zero puts every exported point on the origin.
        /// </summary>
        protected double coeff;
        /// <summary>
        /// Used as the default value of DimensionProtuberanceProperty, so a shape that never sets
        /// DimensionProtuberance passes 4.0 to the drawer once that default takes effect.
        /// </summary>
        private const double ExDistance = 4.0;
        private const double Protuberance = 20.0;
        private const double ExtensionPadding = 0.0;
        /// <summary>
        /// Geometry parts that draw the dimension lines; OnDimensionPenChanged replaces the Pen of
        /// each part here, and GetGeometriesToDXF writes them to the "Dimensions" layer.
        /// </summary>
        protected readonly ShapePartContainer<GeometryShapePart> dimensions;
        /// <summary>
        /// Labels belonging to dimensions, exported as text on the "DimensionLabels" layer,
        /// separate from the shape's ordinary labels.
        /// </summary>
        protected readonly ShapePartContainer<LabelShapePart> dimensionLabels;
        /// <summary>
        /// Receives the coerced DimensionProtuberance and the raw ExtensionLinePadding whenever
        /// those properties change.
        /// </summary>
        protected readonly DimensionDrawer dimensionDrawer;

        /// <summary>
        /// Every property below follows one pattern: a static callback casts the sender to
        /// DimensionableShape and forwards the old and new values to a protected virtual method, so
        /// subclasses can override the reaction without touching the registration. A null brush is
        /// the default here, so dimension lines stay unpainted until a stroke is set.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeProperty = DependencyProperty.Register("DimensionStroke", typeof(Brush), typeof(DimensionableShape), new UIPropertyMetadata(null, OnDimensionStrokeChanged));
        /// <summary>
        /// The coerce callback runs before the change callback, so the pen only ever receives the
        /// absolute value; setting -2 stores and applies 2.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeThicknessProperty = DependencyProperty.Register("DimensionStrokeThickness", typeof(double), typeof(DimensionableShape), new UIPropertyMetadata(0.0, OnDimensionStrokeThicknessChanged, CoerceDimensionStrokeThikness));
        public static readonly DependencyProperty DimensionStrokeStartLineCapProperty = DependencyProperty.Register("DimensionStrokeStartLineCap", typeof(PenLineCap), typeof(DimensionableShape), new UIPropertyMetadata(PenLineCap.Flat, OnDimensionStrokeStartLineCapChanged));
        public static readonly DependencyProperty DimensionStrokeEndLineCapProperty = DependencyProperty.Register("DimensionStrokeEndLineCap", typeof(PenLineCap), typeof(DimensionableShape), new UIPropertyMetadata(PenLineCap.Flat, OnDimensionStrokeEndLineCapChanged));
        public static readonly DependencyProperty DimensionStrokeLineJoinProperty = DependencyProperty.Register("DimensionStrokeLineJoin", typeof(PenLineJoin), typeof(DimensionableShape), new UIPropertyMetadata(PenLineJoin.Miter, OnDimensionStrokeLineJoinChanged));
        /// <summary>
        /// Defaults to 4.0, which matches the WPF Pen default, so the private pen and the property
        /// agree before either is changed.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeMiterLimitProperty = DependencyProperty.Register("DimensionStrokeMiterLimit", typeof(double), typeof(DimensionableShape), new UIPropertyMetadata(4.0, OnDimensionStrokeMiterLimitChanged));
        public static readonly DependencyProperty DimensionStrokeDashCapProperty = DependencyProperty.Register("DimensionStrokeDashCap", typeof(PenLineCap), typeof(DimensionableShape), new UIPropertyMetadata(PenLineCap.Flat, OnDimensionStrokeDashCapChanged));
        /// <summary>
        /// Null means a solid line; a non-null collection is turned into a DashStyle together with
        /// the current DimensionStrokeDashOffset.
        /// </summary>
        public static readonly DependencyProperty DimensionStrokeDashArrayProperty = DependencyProperty.Register("DimensionStrokeDashArray", typeof(DoubleCollection), typeof(DimensionableShape), new UIPropertyMetadata(null, OnDimensionStrokeDashArrayChanged));
        public static readonly DependencyProperty DimensionStrokeDashOffsetProperty = DependencyProperty.Register("DimensionStrokeDashOffset", typeof(double), typeof(DimensionableShape), new UIPropertyMetadata(0.0, OnDimensionStrokeDashOffsetChanged));
        /// <summary>
        /// Defaults to ExDistance and is coerced to its absolute value, so a negative protuberance
        /// reaches the drawer as a positive one.
        /// </summary>
        public static readonly DependencyProperty DimensionProtuberanceProperty = DependencyProperty.Register("DimensionProtuberance", typeof(double), typeof(DimensionableShape), new UIPropertyMetadata(ExDistance, OnProtuberanceChanged, CoerceProtuberance));
        /// <summary>
        /// No coercion is registered, so any value, negative included, is passed unchanged to the
        /// drawer's ExPadding.
        /// </summary>
        public static readonly DependencyProperty ExtensionLinePaddingProperty = DependencyProperty.Register("ExtensionLinePadding", typeof(double), typeof(DimensionableShape), new UIPropertyMetadata(0.0, OnExtensionLinePaddingChanged));
        /// <summary>
        /// Single pen that accumulates all dimension stroke settings; parts never hold it directly,
        /// only clones taken through DimensionPen.
        /// </summary>
        private readonly Pen dimensionPen;

        /// <summary>
        /// Returns a new copy on each read, so every dimension part owns its own pen and a later
        /// change to one part's pen does not leak into the others or into this template.
        /// </summary>
        protected Pen DimensionPen
        {
            get
            {
                return dimensionPen.Clone();
            }
        }

        /// <summary>
        /// Guards with a type check and ignores senders that are not a DimensionableShape; for a
        /// real shape it hands typed old and new brushes to the virtual handler.
        /// </summary>
        private static void OnDimensionStrokeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeChanged((Brush)e.OldValue, (Brush)e.NewValue);
            }
        }

        /// <summary>
        /// Updates the template pen first and only then redistributes it; reversing the two steps
        /// would hand the parts clones that still carry the old brush.
        /// </summary>
        protected virtual void OnDimensionStrokeChanged(Brush oldValue, Brush newValue)
        {
            dimensionPen.Brush = newValue;
            OnDimensionPenChanged();
        }

        public Brush DimensionStroke
        {
            get
            {
                return (Brush)GetValue(DimensionStrokeProperty);
            }
            set
            {
                SetValue(DimensionStrokeProperty, value);
            }
        }

        /// <summary>
        /// Lets a subclass change the thickness rule by overriding OnCoerceDimensionStrokeThikness;
        /// senders of another type keep their base value.
        /// </summary>
        private static object CoerceDimensionStrokeThikness(DependencyObject d, object baseValue)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                return shape.OnCoerceDimensionStrokeThikness((double)baseValue);
            }
            return baseValue;
        }

        private static void OnDimensionStrokeThicknessChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeThicknessChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// Folds negative thickness to positive: -1.5 becomes 1.5, 0 stays 0.
        /// </summary>
        protected virtual object OnCoerceDimensionStrokeThikness(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// The new value is already coerced, so the pen never receives a negative thickness through
        /// this path.
        /// </summary>
        protected virtual void OnDimensionStrokeThicknessChanged(double oldValue, double newValue)
        {
            dimensionPen.Thickness = newValue;
            OnDimensionPenChanged();
        }

        public double DimensionStrokeThickness
        {
            get
            {
                return (double)GetValue(DimensionStrokeThicknessProperty);
            }
            set
            {
                SetValue(DimensionStrokeThicknessProperty, value);
            }
        }

        private static void OnDimensionStrokeStartLineCapChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeStartLineCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
            }
        }

        /// <summary>
        /// Like the other stroke handlers, this copies one setting into the template pen and then
        /// pushes fresh clones to all dimension parts.
        /// </summary>
        protected virtual void OnDimensionStrokeStartLineCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            dimensionPen.StartLineCap = newValue;
            OnDimensionPenChanged();
        }

        public PenLineCap DimensionStrokeStartLineCap
        {
            get
            {
                return (PenLineCap)GetValue(DimensionStrokeStartLineCapProperty);
            }
            set
            {
                SetValue(DimensionStrokeStartLineCapProperty, value);
            }
        }

        private static void OnDimensionStrokeEndLineCapChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeEndLineCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
            }
        }

        protected virtual void OnDimensionStrokeEndLineCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            dimensionPen.EndLineCap = newValue;
            OnDimensionPenChanged();
        }

        public PenLineCap DimensionStrokeEndLineCap
        {
            get
            {
                return (PenLineCap)GetValue(DimensionStrokeEndLineCapProperty);
            }
            set
            {
                SetValue(DimensionStrokeEndLineCapProperty, value);
            }
        }

        private static void OnDimensionStrokeLineJoinChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeLineJoinChanged((PenLineJoin)e.OldValue, (PenLineJoin)e.NewValue);
            }
        }

        protected virtual void OnDimensionStrokeLineJoinChanged(PenLineJoin oldValue, PenLineJoin newValue)
        {
            dimensionPen.LineJoin = newValue;
            OnDimensionPenChanged();
        }

        public PenLineJoin DimensionStrokeLineJoin
        {
            get
            {
                return (PenLineJoin)GetValue(DimensionStrokeLineJoinProperty);
            }
            set
            {
                SetValue(DimensionStrokeLineJoinProperty, value);
            }
        }

        private static void OnDimensionStrokeMiterLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeMiterLimitChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        protected virtual void OnDimensionStrokeMiterLimitChanged(double oldValue, double newValue)
        {
            dimensionPen.MiterLimit = newValue;
            OnDimensionPenChanged();
        }

        public double DimensionStrokeMiterLimit
        {
            get
            {
                return (double)GetValue(DimensionStrokeMiterLimitProperty);
            }
            set
            {
                SetValue(DimensionStrokeMiterLimitProperty, value);
            }
        }

        private static void OnDimensionStrokeDashCapChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeDashCapChanged((PenLineCap)e.OldValue, (PenLineCap)e.NewValue);
            }
        }

        protected virtual void OnDimensionStrokeDashCapChanged(PenLineCap oldValue, PenLineCap newValue)
        {
            dimensionPen.DashCap = newValue;
            OnDimensionPenChanged();
        }

        public PenLineCap DimensionStrokeDashCap
        {
            get
            {
                return (PenLineCap)GetValue(DimensionStrokeDashCapProperty);
            }
            set
            {
                SetValue(DimensionStrokeDashCapProperty, value);
            }
        }

        private static void OnDimensionStrokeDashArrayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeDashArrayChanged((DoubleCollection)e.OldValue, (DoubleCollection)e.NewValue);
            }
        }

        /// <summary>
        /// A dash array always rebuilds the whole DashStyle rather than editing the existing one,
        /// and it takes the offset from the current DimensionStrokeDashOffset property.
        /// </summary>
        protected virtual void OnDimensionStrokeDashArrayChanged(DoubleCollection oldValue, DoubleCollection newValue)
        {
            if (newValue != null)
            {
                // Reading DimensionStrokeDashOffset here matters because an offset set while no
                // dash array existed was only stored in the property; this is where it finally
                // reaches the pen.
                dimensionPen.DashStyle = new DashStyle(newValue, DimensionStrokeDashOffset);
            }
            else
            {
                // Clearing the array returns the dimension lines to solid strokes.
                dimensionPen.DashStyle = null;
            }
            OnDimensionPenChanged();
        }

        public DoubleCollection DimensionStrokeDashArray
        {
            get
            {
                return (DoubleCollection)GetValue(DimensionStrokeDashArrayProperty);
            }
            set
            {
                SetValue(DimensionStrokeDashArrayProperty, value);
            }
        }

        private static void OnDimensionStrokeDashOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionStrokeDashOffsetChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// When no dash style exists the offset is only kept in the property and is applied later
        /// by OnDimensionStrokeDashArrayChanged; the parts are refreshed either way.
        /// </summary>
        protected virtual void OnDimensionStrokeDashOffsetChanged(double oldValue, double newValue)
        {
            if (dimensionPen.DashStyle != null)
            {
                dimensionPen.DashStyle.Offset = newValue;
            }
            OnDimensionPenChanged();
        }

        public double DimensionStrokeDashOffset
        {
            get
            {
                return (double)GetValue(DimensionStrokeDashOffsetProperty);
            }
            set
            {
                SetValue(DimensionStrokeDashOffsetProperty, value);
            }
        }

        private static object CoerceProtuberance(DependencyObject d, object baseValue)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                return shape.OnCoerceDimensionProtuberance((double)baseValue);
            }
            return baseValue;
        }

        private static void OnProtuberanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnDimensionProtuberanceChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// Same absolute-value rule as the stroke thickness: -20 becomes 20.
        /// </summary>
        protected virtual double OnCoerceDimensionProtuberance(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Only the drawer is updated; unlike the stroke handlers this does not call
        /// OnDimensionPenChanged, so the dimension parts' pens are left as they are.
        /// </summary>
        protected virtual void OnDimensionProtuberanceChanged(double oldValue, double newValue)
        {
            dimensionDrawer.Protuberance = newValue;
        }

        public double DimensionProtuberance
        {
            get
            {
                return (double)GetValue(DimensionProtuberanceProperty);
            }
            set
            {
                SetValue(DimensionProtuberanceProperty, value);
            }
        }

        private static void OnExtensionLinePaddingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DimensionableShape shape = (d as DimensionableShape);
            if (shape != null)
            {
                shape.OnExtensionLinePaddingChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// Passes the value straight through, with no coercion, to the drawer's ExPadding.
        /// </summary>
        protected virtual void OnExtensionLinePaddingChanged(double oldValue, double newValue)
        {
            dimensionDrawer.ExPadding = newValue;
        }

        public double ExtensionLinePadding
        {
            get
            {
                return (double)GetValue(ExtensionLinePaddingProperty);
            }
            set
            {
                SetValue(ExtensionLinePaddingProperty, value);
            }
        }

        /// <summary>
        /// Called after every change to the template pen; each part in the dimensions container
        /// gets its pen replaced, so parts added later will only pick up current settings when the
        /// next change runs or when they are given DimensionPen themselves.
        /// </summary>
        protected virtual void OnDimensionPenChanged()
        {
            foreach (GeometryShapePart part in dimensions)
            {
                // Each iteration reads DimensionPen again and so gets its own clone.
                part.Pen = DimensionPen;
            }
        }

        /// <summary>
        /// Writes the four containers in a fixed order, each to its own named layer: shape
        /// geometry, dimension lines, ordinary labels, dimension labels. None of them use dash-dot
        /// lines, and all share the same horizontal offset.
        /// </summary>
        public virtual void GetGeometriesToDXF(DxfDocument dxf, double horizontalOffset = 0.0)
        {
            ContainerToDxf(geometries, dxf, "Geometries", false, horizontalOffset);
            ContainerToDxf(dimensions, dxf, "Dimensions", false, horizontalOffset);
            TextContainerToDxf(labels, dxf, "Labels", horizontalOffset);
            TextContainerToDxf(dimensionLabels, dxf, "DimensionLabels", horizontalOffset);
        }

        /// <summary>
        /// Creates the label, adds it to the label container, lets the caller style it, then builds
        /// the dimension through the passed factory and adds it to the set. Because the label is
        /// registered first, it stays in the container even if the factory throws.
        /// </summary>
        protected static T CreateDimension<T>(Func<string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension, Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels, string name, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
        {
            LabelShapePart label = new LabelShapePart(name);
            labels.Add(label);
            if (initializeLabel != null)
            {
                // Runs before the dimension exists, so the initializer sees a label that is still
                // unattached; a null initializer is skipped.
                initializeLabel(label);
            }
            T dim = createDimension(name, label, pinPoint1, pinPoint2, orientation);
            // ISet.Add ignores a dimension equal to one already in the set, but the new instance
            // is still returned to the caller.
            dimensions.Add(dim);
            return dim;
        }

        /// <summary>
        /// Same sequence as CreateDimension, except the factory receives true for its boolean
        /// argument instead of an orientation, so it fits factories such as CreateDimension(string,
        /// ILabel, PinPoint, PinPoint, bool).
        /// </summary>
        protected static T CreateRotateableDimension<T>(Func<string, ILabel, PinPoint, PinPoint, bool, T> createDimension, Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels, string name, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
        {
            LabelShapePart label = new LabelShapePart(name);
            labels.Add(label);
            if (initializeLabel != null)
            {
                initializeLabel(label);
            }
            T dim = createDimension(name, label, pinPoint1, pinPoint2, true);
            dimensions.Add(dim);
            return dim;
        }

        /// <summary>
        /// Variant that also passes an explicit display text to the factory alongside the label;
        /// orientation defaults to null.
        /// </summary>
        protected static T CreateDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension, Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels, string name, string text, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
        {
            LabelShapePart label = new LabelShapePart(name);
            labels.Add(label);
            if (initializeLabel != null)
            {
                initializeLabel(label);
            }
            T dim = createDimension(name, text, label, pinPoint1, pinPoint2, orientation);
            dimensions.Add(dim);
            return dim;
        }

        /// <summary>
        /// Widest variant, forwarding orientation, a rotateable flag and a direct flag unchanged;
        /// it matches the signature of the eight-argument CreateDirectDimension.
        /// </summary>
        protected static T CreateDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, Vector?, bool, bool, T> createDimension, Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels, string name, string text, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation, bool isRotateable, bool isDirect) where T : DimensionBase
        {
            LabelShapePart label = new LabelShapePart(name);
            labels.Add(label);
            if (initializeLabel != null)
            {
                initializeLabel(label);
            }
            T dim = createDimension(name, text, label, pinPoint1, pinPoint2, orientation, isRotateable, isDirect);
            dimensions.Add(dim);
            return dim;
        }

        /// <summary>
        /// This and the following overloads take an existing label instead of creating one, so
        /// nothing is added to a label container; only the dimension is built and added to the set.
        /// </summary>
        protected static T CreateRotateableDimension<T>(Func<string, ILabel, PinPoint, PinPoint, bool, T> createDimension, ISet<DimensionBase> dimensions, string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
        {
            T dim = createDimension(name, label, pinPoint1, pinPoint2, true);
            dimensions.Add(dim);
            return dim;
        }

        protected static T CreateDimension<T>(Func<string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension, ISet<DimensionBase> dimensions, string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
        {
            T dim = createDimension(name, label, pinPoint1, pinPoint2, orientation);
            dimensions.Add(dim);
            return dim;
        }

        protected static T CreateRotateableDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, bool, T> createDimension, ISet<DimensionBase> dimensions, string name, ILabel label, string text, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
        {
            T dim = createDimension(name, text, label, pinPoint1, pinPoint2, true);
            dimensions.Add(dim);
            return dim;
        }

        protected static T CreateDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension, ISet<DimensionBase> dimensions, string name, ILabel label, string text, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
        {
            T dim = createDimension(name, text, label, pinPoint1, pinPoint2, orientation);
            dimensions.Add(dim);
            return dim;
        }

        /// <summary>
        /// The factory methods below match the Func signatures the generic helpers expect, so they
        /// can be passed as method groups, for example CreateDimension(CreateDirectDimension, ...).
        /// </summary>
        protected static Dimension CreateDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
        {
            return new Dimension(name, label, pinPoint1, pinPoint2, isRotateable);
        }

        protected static DirectDimension CreateDirectDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
        {
            return new DirectDimension(name, label, pinPoint1, pinPoint2, isRotateable);
        }

        /// <summary>
        /// Overload resolution between this and the bool variant depends on the argument type: a
        /// bool picks the rotateable constructor, a Vector? picks the oriented one.
        /// </summary>
        protected static Dimension CreateDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            return new Dimension(name, label, pinPoint1, pinPoint2, orientation);
        }

        protected static DirectDimension CreateDirectDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            return new DirectDimension(name, label, pinPoint1, pinPoint2, orientation);
        }

        protected static Dimension CreateDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            return new Dimension(name, text, label, pinPoint1, pinPoint2, orientation);
        }

        protected static DirectDimension CreateDirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            return new DirectDimension(name, text, label, pinPoint1, pinPoint2, orientation);
        }

        /// <summary>
        /// Only DirectDimension has a constructor taking both an orientation and the rotateable and
        /// direct flags.
        /// </summary>
        protected static DirectDimension CreateDirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation, bool isRotateable, bool isDirect)
        {
            return new DirectDimension(name, text, label, pinPoint1, pinPoint2, orientation, isRotateable, isDirect);
        }

        protected static Dimension CreateDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
        {
            return new Dimension(name, text, label, pinPoint1, pinPoint2, isRotateable);
        }

        protected static DirectDimension CreateDirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
        {
            return new DirectDimension(name, text, label, pinPoint1, pinPoint2, isRotateable);
        }

        /// <summary>
        /// Writes every drawing of every geometry part, each with its own pen, through
        /// AddGeometryToDxf.
        /// </summary>
        protected void ContainerToDxf(ShapePartContainer<GeometryShapePart> container, DxfDocument dxf, string layerName, bool isDashDot = false, double horizontalOffset = 0.0)
        {
            foreach (GeometryShapePart part in container)
            {
                foreach (GeometryDrawing drawing in part.Drawings)
                {
                    AddGeometryToDxf(drawing.Geometry, drawing.Pen, dxf, layerName, isDashDot, horizontalOffset);
                }
            }
        }

        /// <summary>
        /// Mixed-container variant that sends each part to the exporter for its concrete type.
        /// </summary>
        protected void ContainerToDxf(ShapePartContainer<IShapePart> container, DxfDocument dxf, string layerName, bool isDashDot = false, double horizontalOffset = 0.0)
        {
            foreach (IShapePart part in container)
            {
                // Parts that are neither GeometryShapePart nor VisualShapePart are skipped without
                // error.
                if (part is GeometryShapePart)
                {
                    GeometryShapePartToDXF(part as GeometryShapePart, dxf, layerName, isDashDot, horizontalOffset);
                }
                else if (part is VisualShapePart)
                {
                    VisualShapePartToDXF(part as VisualShapePart, dxf, layerName, horizontalOffset);
                }
            }
        }

        /// <summary>
        /// A null part writes nothing; otherwise each drawing is exported with its own pen, as in
        /// the typed ContainerToDxf.
        /// </summary>
        protected void GeometryShapePartToDXF(GeometryShapePart shapePart, DxfDocument dxf, string layerName, bool isDashDot, double horizontalOffset)
        {
            if (shapePart == null)
            {
                return;
            }
            foreach (GeometryDrawing drawing in shapePart.Drawings)
            {
                AddGeometryToDxf(drawing.Geometry, drawing.Pen, dxf, layerName, isDashDot, horizontalOffset);
            }
        }

        /// <summary>
        /// A visual part is exported as its two labels only, as text on the given layer.
        /// </summary>
        protected void VisualShapePartToDXF(VisualShapePart shapePart, DxfDocument dxf, string layerName, double horizontalOffset)
        {
            if (shapePart == null)
            {
                return;
            }
            // Label text height is fixed at 6.0 here, the same value the text containers use.
            AddTextToDxf(shapePart.Label1, dxf, layerName, 6.0, horizontalOffset);
            AddTextToDxf(shapePart.Label2, dxf, layerName, 6.0, horizontalOffset);
        }

        /// <summary>
        /// Converts one WPF geometry into DXF entities on the named layer, mapping each point (x,
        /// y) to ((x + horizontalOffset) * coeff, -coeff * (y - verticalOffset)). Lines, ellipses,
        /// groups and stream geometries have their own branches; any other geometry falls through
        /// to a generic outline.
        /// </summary>
        protected void AddGeometryToDxf(Geometry geometry, Pen pen, DxfDocument dxf, string layerName, bool isDashDot = false, double horizontalOffset = 0.0, double verticalOffset = 0.0)
        {
            // Without a pen there is no colour or thickness to export, so the drawing is dropped,
            // as is a null geometry.
            if (pen == null) return;
            if (geometry == null) return;

            // The colour is read from the pen's brush as a solid colour and copied channel by
            // channel into the entity's colour. A missing or non-solid brush exports as black.
            SolidColorBrush solidBrush = pen.Brush as SolidColorBrush;
            Color color = solidBrush != null ? solidBrush.Color : Colors.Black;

            // A new Layer object with the given name is created for each call and attached to
            // every entity this call adds.
            Layer layer = new Layer(layerName);
            // Dash-dot is set on the layer here and again on line entities below; the other entity
            // types rely on the layer alone.
            if (isDashDot)
                layer.LineType = LineType.DashDot;

            if (geometry is LineGeometry)
            {
                LineGeometry line = geometry as LineGeometry;
                // Y is negated because WPF's Y axis points down and DXF's points up. Example:
                // start point (20, 30), horizontalOffset 10, verticalOffset 0, coeff 0.5 gives
                // ((20 + 10) * 0.5, -0.5 * 30) = (15, -15).
                Line l = new Line(new Vector3f((line.StartPoint.X + horizontalOffset) * coeff, -1.0 * coeff * (line.StartPoint.Y - verticalOffset), 0), new Vector3f(((line.EndPoint.X + horizontalOffset) * coeff), -1.0 * coeff * (line.EndPoint.Y - verticalOffset), 0));
                l.Layer = layer;
                l.Color = new AciColor(color.R, color.G, color.B);
                l.Thickness = pen.Thickness;
                if (isDashDot)
                    l.LineType = LineType.DashDot;
                dxf.AddEntity(l);
                return;
            }

            if (geometry is EllipseGeometry)
            {
                var circle = (geometry as EllipseGeometry);
                // Exported as a DXF circle using RadiusX alone, so an ellipse with different radii
                // loses its Y radius.
                Circle c = new Circle(new Vector3f(((circle.Center.X + horizontalOffset) * coeff), -1.0 * coeff * (circle.Center.Y - verticalOffset), 0), circle.RadiusX * coeff);
                c.Layer = layer;
                c.Color = new AciColor(color.R, color.G, color.B);
                c.Thickness = pen.Thickness;
                dxf.AddEntity(c);
                return;
            }

            if (geometry is GeometryGroup)
            {
                GeometryGroup group = (geometry as GeometryGroup);
                // Each child is exported with the group's pen, layer name and offsets, so nested
                // groups flatten into separate entities.
                foreach (var child in group.Children)
                {
                    AddGeometryToDxf(child, pen, dxf, layerName, isDashDot, horizontalOffset, verticalOffset);
                }
                return;
            }

            // Stream geometries become one polyline per figure of their outlined path.
            if (geometry is StreamGeometry)
            {
                System.Windows.Media.PathGeometry outlined = geometry.GetOutlinedPathGeometry();
                // An outline with no figures, as for a geometry that encloses no area, is replaced
                // by the outline of the widened geometry, so open strokes still produce figures.
                if (outlined.Figures.Count == 0)
                {
                    outlined = geometry.GetWidenedPathGeometry(Pen).GetOutlinedPathGeometry();
                }

                // Every figure yields a separate polyline entity with the pen's colour and
                // thickness.
                foreach (PathFigure path in outlined.Figures)
                {
                    Polyline polyline = new Polyline();
                    polyline.Layer = layer;
                    polyline.Color = new AciColor(color.R, color.G, color.B);
                    polyline.Thickness = pen.Thickness;
                    // The figure's start point is the first vertex; each segment then appends only
                    // its own points, because it begins where the previous one ended.
                    polyline.Vertexes.Add(new PolylineVertex((path.StartPoint.X + horizontalOffset) * coeff, -1.0 * coeff * (path.StartPoint.Y - verticalOffset)));
                    for (int i = 0; i < path.Segments.Count; i++)
                    {
                        PathSegment segment = path.Segments[i];
                        // A straight segment contributes its end point; the continue skips the
                        // remaining type checks.
                        if (segment is LineSegment)
                        {
                            LineSegment line = segment as LineSegment;
                            polyline.Vertexes.Add(new PolylineVertex((line.Point.X + horizontalOffset) * coeff, -1.0 * coeff * (line.Point.Y - verticalOffset)));
                            continue;
                        }
                        else if (segment is PolyLineSegment)
                        {
                            PolyLineSegment polyLine = segment as PolyLineSegment;
                            foreach (System.Windows.Point point in polyLine.Points)
                            {
                                polyline.Vertexes.Add(new PolylineVertex((point.X + horizontalOffset) * coeff, -1.0 * coeff * (point.Y - verticalOffset)));

                            }
                            continue;
                        }
                        else if (segment is PolyBezierSegment)
                        {
                            // The points of a poly-Bezier segment, control points included, are
                            // appended as plain vertices without flattening the curve.
                            PolyBezierSegment bezierLine = segment as PolyBezierSegment;
                            foreach (System.Windows.Point point in bezierLine.Points)
                            {
                                polyline.Vertexes.Add(new PolylineVertex((point.X + horizontalOffset) * coeff, -1.0 * coeff * (point.Y - verticalOffset)));

                            }
                        }
                        else if (segment is BezierSegment)
                        {
                            // A single cubic Bezier adds both control points and the end point as
                            // three straight-line vertices.
                            BezierSegment bezierLine = segment as BezierSegment;
                            polyline.Vertexes.Add(new PolylineVertex((bezierLine.Point1.X + horizontalOffset) * coeff, -1.0 * coeff * (bezierLine.Point1.Y - verticalOffset)));
                            polyline.Vertexes.Add(new PolylineVertex((bezierLine.Point2.X + horizontalOffset) * coeff, -1.0 * coeff * (bezierLine.Point2.Y - verticalOffset)));
                            polyline.Vertexes.Add(new PolylineVertex((bezierLine.Point3.X + horizontalOffset) * coeff, -1.0 * coeff * (bezierLine.Point3.Y - verticalOffset)));
                        }
                        else
                        {
                            // Arcs and the other curves are written as the vertices of their
                            // flattened form, starting where the previous segment ended.
                            PathFigure piece = new PathFigure(i == 0 ? path.StartPoint : GetEndPoint(path.Segments[i - 1]), new[] { segment.Clone() }, false);
                            // Each point of the flattened piece is mapped with the same offset,
                            // scale and Y flip as every other vertex.
                            foreach (System.Windows.Point point in GetFlattenedPoints(piece))
                            {
                                polyline.Vertexes.Add(new PolylineVertex((point.X + horizontalOffset) * coeff, -1.0 * coeff * (point.Y - verticalOffset)));
                            }
                        }
                    }
                    // The polyline is added once all segments of the figure have been appended.
                    dxf.AddEntity(polyline);
                }
                return;
            }

            // Generic path for any other geometry type: its outlined path is collected into a
            // single polyline, so all figures share one entity.
            System.Windows.Media.PathGeometry pathGeometry = geometry.GetOutlinedPathGeometry();
            // Colour and thickness come from the pen just as in the other branches.
            Polyline outline = new Polyline();
            outline.Layer = layer;
            outline.Color = new AciColor(color.R, color.G, color.B);
            outline.Thickness = pen.Thickness;
            foreach (PathFigure figure in pathGeometry.Figures)
            {
                outline.Vertexes.Add(new PolylineVertex((figure.StartPoint.X + horizontalOffset) * coeff, -1.0 * coeff * (figure.StartPoint.Y - verticalOffset)));
                // Only the first segment of each figure is read, and only when it is a
                // PolyLineSegment; the figure's start point is added in every case.
                PolyLineSegment polyLine = figure.Segments[0] as PolyLineSegment;
                if (polyLine != null)
                {
                    foreach (System.Windows.Point point in polyLine.Points)
                    {
                        outline.Vertexes.Add(new PolylineVertex((point.X + horizontalOffset) * coeff, -1.0 * coeff * (point.Y - verticalOffset)));
                    }
                }
            }
            dxf.AddEntity(outline);
        }

        /// <summary>
        /// Label containers are opened one level deep and each child is exported as a
        /// LabelShapePart; a child of another type becomes null and is skipped by AddTextToDxf.
        /// </summary>
        protected void TextContainerToDxf(ShapePartContainer<ILabelShapePart> labelsContainer, DxfDocument dxf, string layerName, double horizontalOffset = 0.0)
        {
            foreach (ILabelShapePart labelPart in labelsContainer)
            {
                // Plain labels go straight to AddTextToDxf; grouped labels are unpacked first.
                if (labelPart is LabelContainerShapePart)
                {
                    LabelContainerShapePart labelContainerShapePart = labelPart as LabelContainerShapePart;
                    foreach (ILabelShapePart childPart in labelContainerShapePart.Children)
                    {
                        // Text height is fixed at 6.0 for every label, grouped or not.
                        AddTextToDxf(childPart as LabelShapePart, dxf, layerName, 6.0, horizontalOffset);
                    }
                }
                else
                {
                    AddTextToDxf(labelPart as LabelShapePart, dxf, layerName, 6.0, horizontalOffset);
                }
            }
        }

        /// <summary>
        /// Overload for containers that hold LabelShapePart directly, with no grouping to unpack.
        /// </summary>
        protected void TextContainerToDxf(ShapePartContainer<LabelShapePart> labelsContainer, DxfDocument dxf, string layerName, double horizontalOffset = 0.0)
        {
            foreach (LabelShapePart label in labelsContainer)
            {
                AddTextToDxf(label, dxf, layerName, 6.0, horizontalOffset);
            }
        }

        /// <summary>
        /// Places text at the midpoint of the label's start and end points, lowered by half the
        /// text height. Horizontal labels are centred on their bottom edge; any label with a
        /// vertical extent is right-aligned and moved left by 3.
        /// </summary>
        protected void AddTextToDxf(LabelShapePart label, DxfDocument dxf, string layerName, double textHeight, double horizontalOffset = 0.0)
        {
            if (label != null)
            {
                // Example: start (0, 10), end (40, 10), height 6 gives centre (20, 10 - 3) = (20,
                // 7) with BottomCenter. Start (0, 0), end (0, 40) gives (0 - 3, 20 - 3) = (-3, 17)
                // with MiddleRight.
                double centerX = (label.StartPoint.X + label.EndPoint.X) / 2.0;
                double centerY = (label.StartPoint.Y + label.EndPoint.Y) / 2.0 - textHeight / 2.0;
                netDxf.TextAlignment alignment = netDxf.TextAlignment.BottomCenter;
                Vector vector = label.EndPoint - label.StartPoint;
                // Any nonzero Y difference, however small, switches to the right-aligned
                // placement.
                if (Math.Abs(vector.Y) > 0.0)
                {
                    centerX -= 3.0;
                    alignment = netDxf.TextAlignment.MiddleRight;
                }
                // Non-ASCII characters are escaped before the text reaches the DXF entity.
                string str = StringToNativeEncoding(label.Text);
                // Only the horizontal offset applies to text; the Y position is scaled and negated
                // like the geometry but gets no vertical offset.
                netDxf.Entities.Text text = new netDxf.Entities.Text(str, new Vector3f((centerX + horizontalOffset) * coeff, -1.0 * coeff * centerY, 0.0), textHeight);
                text.Alignment = alignment;
                text.Layer = new Layer(layerName);
                dxf.AddEntity(text);
            }
        }

        /// <summary>
        /// Copies ASCII characters as they are and replaces every other UTF-16 code unit with the
        /// \U+ escape form followed by four uppercase hex digits. An empty string returns empty.
        /// </summary>
        private string StringToNativeEncoding(string value)
        {
            int length = value.Length;
            StringBuilder stringBuilder = new StringBuilder(length);
            int i = 0;
            while (i < length)
            {
                char c = value[i];
                if (IsNotIascii(c))
                {
                    // Example: 'é' (code 0x00E9) becomes "\U+00E9"; a character outside the Basic
                    // Multilingual Plane becomes two escapes, one for each of its UTF-16 code
                    // units.
                    stringBuilder.Append("\\U+" + ((ushort)c).ToString("X4"));
                }
                else
                {
                    stringBuilder.Append(c);
                }
                i++;
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Codes 127 and above count as non-ASCII here, so DEL (127) is escaped as well.
        /// </summary>
        private bool IsNotIascii(char c)
        {
            return c >= 127;
        }
    }
}
