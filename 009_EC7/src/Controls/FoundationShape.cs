/*
 * A WPF base shape for foundation drawings, built on DimensionableShape. Its dependency properties
 * feed three pens for the X axis, the Y axis and the dash-dot axial line, and a shared Fill brush
 * for every geometry. The user-facing ey is kept in model units, and a scaled copy lives in a
 * per-subclass Data object created by reflection. When the total scale changes, the scaled data is
 * refreshed, UpdateSize runs and layout is invalidated. DXF export writes the defining geometry,
 * the base class's geometries and one named decoration, all shifted by the same horizontal offset.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using netDxf;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using Point = System.Windows.Point;

namespace EC7.Controls
{
    public abstract class FoundationShape : DimensionableShape
    {
        protected const string xAxisName = "X";
        protected const string yAxisName = "Y";

        /// <summary>
        /// defaultSmallSectionPadding is also written into coeff at the start of every DXF export.
        /// </summary>
        protected const double defaultSmallSectionPadding = 20;
        protected const double defaultLargeSectionPadding = 40;
        protected const double defaultStrokeThikness = 1;
        protected const double defaultColumnHeight = 30;

        protected const double defaultAxisSize = 15;
        protected const double defaultCrossSize = 6; 

        protected const double defaulth = 40;
        protected const double defaulth1 = 10;
        protected const double defaultL = 100;
        protected const double defaultL1 = 25;
        protected const double defaultB = 80;
        protected const double defaultB1 = 40;
        protected const double defaultl1 = 15;
        protected const double defaultl2 = 15;
        protected const double defaultb1 = 10;
        protected const double defaultb2 = 10;
        protected const double defaultex1 = 15;
        protected const double defaultex2 = 15;
        /// <summary>
        /// defaultey is the registered default of the ey property, before any scaling.
        /// </summary>
        protected const double defaultey = 15;
        protected const double defaultR = 50;
        protected const double defaultr1 = 7.5;
        protected const bool defaultisCircCol = false;

        /// <summary>
        /// The pattern and its size are built once in the static constructor and shared by every
        /// instance.
        /// </summary>
        protected static readonly PointCollection arrowPattern;
        protected static readonly Size arrowPatternSize;

        /// <summary>
        /// Member access on data is bound at run time, so whichever Data type CreateData finds must
        /// expose a settable double ey; a missing member only fails when that line executes.
        /// </summary>
        protected dynamic data;

        protected readonly ShapePartContainer<IShapePart> decorations;
        protected readonly ShapePartContainer<LabelShapePart> decorationLabels;

        public static readonly DependencyProperty AxesStrokeThicknessProperty;

        public static readonly DependencyProperty XAxisStrokeProperty;
        public static readonly DependencyProperty YAxisStrokeProperty;
        public static readonly DependencyProperty AxialLineStrokeProperty;

        /// <summary>
        /// The pens are created in the constructor with the registered default brushes and
        /// thickness 1, which matches defaultStrokeThikness. After that, the property-changed
        /// callbacks update them in place, so a change needs no new Pen.
        /// </summary>
        readonly Pen xAxisPen;
        readonly Pen yAxisPen;
        readonly Pen axialLinePen;

        protected static readonly DependencyProperty XAxisSizeProperty;
        protected static readonly DependencyProperty YAxisSizeProperty;

        protected static readonly DependencyProperty AxesCenterProperty;

        public static readonly DependencyProperty eyProperty;
        public static readonly DependencyProperty isNeedToInitializeDimensionsProperty;

        /// <summary>
        /// This is called once from the base constructor and again after every total-scale change.
        /// </summary>
        protected abstract void UpdateSize();

        protected Pen XAxisPen => xAxisPen;
        protected Pen YAxisPen => yAxisPen;
        protected Pen AxialLinePen => axialLinePen;

        /// <summary>
        /// If the target is not a FoundationShape, the incoming value passes through unchanged.
        /// </summary>
        static object CoerceAxesStrokeThickness(DependencyObject b, object e) => (b as FoundationShape)?.OnCoerceAxesStrokeThickness((double)e) ?? e;
        static void OnAxesStrokeThicknessPropertyChanged(DependencyObject b, DependencyPropertyChangedEventArgs e) {
            if(b is FoundationShape shape)
                shape.OnAxesStrokeThicknessChanged((double)e.OldValue, (double)e.NewValue);
        }
        /// <summary>
        /// Negative thicknesses are flipped rather than rejected. For example, setting -2 stores 2.
        /// </summary>
        protected virtual double OnCoerceAxesStrokeThickness(double value) => Math.Abs(value.GetValueOrDefault());
        protected virtual void OnAxesStrokeThicknessChanged(double oldValue, double newValue)
        {
            // A single thickness is shared by all three pens, so they cannot differ.
            XAxisPen.Thickness = YAxisPen.Thickness = AxialLinePen.Thickness = newValue;
        }
        public double AxesStrokeThickness {
            get => (double)GetValue(AxesStrokeThicknessProperty);
            set => SetValue(AxesStrokeThicknessProperty, value);
        }

        static void OnXAxisStrokeChanged(DependencyObject b, DependencyPropertyChangedEventArgs e) {
            if(b is FoundationShape shape)
                shape.OnXAxisStrokeChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }
        protected virtual void OnXAxisStrokeChanged(Brush oldValue, Brush newValue) { XAxisPen.Brush = newValue; }
        public Brush XAxisStroke {
            get { return (Brush)GetValue(XAxisStrokeProperty); }
            set { SetValue(XAxisStrokeProperty, value); }
        }

        static void OnYAxisStrokePropertyChanged(DependencyObject b, DependencyPropertyChangedEventArgs e) {
            if(b is FoundationShape shape)
                shape.OnYAxisStrokeChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }
        protected virtual void OnYAxisStrokeChanged(Brush oldValue, Brush newValue) { YAxisPen.Brush = newValue; }
        public Brush YAxisStroke {
            get { return (Brush)GetValue(YAxisStrokeProperty); }
            set { SetValue(YAxisStrokeProperty, value); }
        }

        static object CoerceAxialLineStroke(DependencyObject b, object e) => b is FoundationShape shape ? shape.OnCoerceAxialLineStroke((Brush)e) : e;
        static void OnAxialLineStrokePropertyChanged(DependencyObject b, DependencyPropertyChangedEventArgs e) {
            if(b is FoundationShape shape)
                shape.OnAxialLineStrokeChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }
        protected virtual Brush OnCoerceAxialLineStroke(Brush value) => value;
        protected virtual void OnAxialLineStrokeChanged(Brush oldValue, Brush newValue)
        {
            AxialLinePen.Brush = newValue;
        }
        public Brush AxialLineStroke {
            get { return (Brush)GetValue(AxialLineStrokeProperty); }
            set { SetValue(AxialLineStrokeProperty, value); }
        }


        protected double XAxisSize {
            get { return (double)GetValue(XAxisSizeProperty); }
            set { SetValue(XAxisSizeProperty, value); }
        }

        protected double YAxisSize {
            get { return (double)GetValue(YAxisSizeProperty); }
            set { SetValue(YAxisSizeProperty, value); }
        }

        protected Point AxesCenter {
            get => (Point)GetValue(AxesCenterProperty);
            set => SetValue(AxesCenterProperty, value);
        }

        static void OnFillSourcePropertyChanged(DependencyObject b, DependencyPropertyChangedEventArgs e) {
            if(b is FoundationShape shape) shape.OnFillChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }
        /// <summary>
        /// Every geometry from the base class gets the same brush. A null Fill leaves them all
        /// unfilled.
        /// </summary>
        protected virtual void OnFillChanged(Brush oldValue, Brush newValue) {
            foreach(var geometry in geometries) geometry.Brush = newValue;
        }

        /// <summary>
        /// Zero and negative values pass this coercion; only NaN and infinities are rejected.
        /// </summary>
        static object CoerceOneyValue(DependencyObject b, object e) {
            return CoerceZeroableDimension((double) e);
        }
        static void OnOneyChanged(DependencyObject b, DependencyPropertyChangedEventArgs e) {
            if (b is FoundationShape shape)
                shape.OneyChanged((double)e.NewValue);
        }
        /// <summary>
        /// The new value goes through ScaleValue before it is stored in data.ey. The previous
        /// scaled value is read first so the two-argument hook can see both the old and new scaled
        /// values rather than the unscaled ones.
        /// </summary>
        protected virtual void OneyChanged(double newValue) {
            var scaledValue = ScaleValue(newValue);
            double oldScaledValue = data.ey;
            data.ey = scaledValue;
            OneyChanged(oldScaledValue, scaledValue);
        }
        /// <summary>
        /// This is an empty hook for derived shapes, called after data.ey has already been updated.
        /// </summary>
        protected virtual void OneyChanged(double oldValue, double newValue) { }
        public double ey {
            get { return (double)GetValue(eyProperty); }
            set { SetValue(eyProperty, value); }
        }

        static void OnisNeedToInitializeDimensionsChanged(DependencyObject b, DependencyPropertyChangedEventArgs e) {
            if (b is FoundationShape shape)
                shape.OnisNeedToInitializeDimensionsChanged((bool)e.OldValue, (bool)e.NewValue);
        }
        protected virtual void OnisNeedToInitializeDimensionsChanged(bool oldValue, bool newValue) {
            // The flag is forwarded directly to the dimension drawer. The constructor sets the
            // drawer to false, which matches this property's default.
            dimensionDrawer.isNeedToInitializeDimensions = newValue;
        }
        public bool isNeedToInitializeDimensions {
            get { return (bool)GetValue(isNeedToInitializeDimensionsProperty); }
            set { SetValue(isNeedToInitializeDimensionsProperty, value); }
        }

        static FoundationShape()
        {
            // ey is registered with its scaled change callback and a coercion that allows zero.
            eyProperty = DependencyProperty.Register(nameof(ey), typeof(double), typeof(FoundationShape), new FrameworkPropertyMetadata(defaultey, OnOneyChanged, CoerceOneyValue));

            // The local array shadows the static field, which is why the assignments below qualify
            // it with the class name. The three points make a chevron whose tip at (0.5, 0.5)
            // points toward negative x.
            var arrowPattern = new Point[3];
            arrowPattern[0] = new System.Windows.Point(1.5, 0);
            arrowPattern[1] = new System.Windows.Point(0.5, 0.5);
            arrowPattern[2] = new System.Windows.Point(1.5, 1);
            FoundationShape.arrowPattern = new System.Windows.Media.PointCollection(arrowPattern);
            FoundationShape.arrowPatternSize = new System.Windows.Size(5, 5);
            XAxisSizeProperty = DependencyProperty.Register(nameof(XAxisSize), typeof(double), typeof(FoundationShape), new FrameworkPropertyMetadata(defaultAxisSize));
            YAxisSizeProperty = DependencyProperty.Register(nameof(YAxisSize), typeof(double), typeof(FoundationShape), new FrameworkPropertyMetadata(defaultAxisSize));
            // AxesCenter defaults to the point (defaultR, 40), which is 50 by 40.
            AxesCenterProperty = DependencyProperty.Register(nameof(AxesCenter), typeof(Point), typeof(FoundationShape), new FrameworkPropertyMetadata(new Point(defaultR, 40)));
            YAxisStrokeProperty = DependencyProperty.Register(nameof(YAxisStroke),
                typeof(Brush), typeof(FoundationShape), new FrameworkPropertyMetadata(Brushes.Green, OnYAxisStrokePropertyChanged));
            XAxisStrokeProperty = DependencyProperty.Register(nameof(XAxisStroke), typeof(Brush), typeof(FoundationShape),
                new FrameworkPropertyMetadata(Brushes.Blue, OnXAxisStrokeChanged));
            AxialLineStrokeProperty = DependencyProperty.Register("AxialLineStroke", typeof(Brush),
                typeof(FoundationShape), new FrameworkPropertyMetadata(Brushes.Gray, OnAxialLineStrokePropertyChanged, CoerceAxialLineStroke));
            AxesStrokeThicknessProperty = DependencyProperty.Register("AxesStrokeThickness", typeof(double),
                typeof(FoundationShape), new FrameworkPropertyMetadata(defaultStrokeThikness, OnAxesStrokeThicknessPropertyChanged, CoerceAxesStrokeThickness));

            // Only a change callback is added here, so Fill keeps the default it inherits from
            // Shape, and every Fill change reaches OnFillChanged.
            Shape.FillProperty.OverrideMetadata(typeof(FoundationShape), new FrameworkPropertyMetadata(OnFillSourcePropertyChanged));
            isNeedToInitializeDimensionsProperty = DependencyProperty.Register(nameof(isNeedToInitializeDimensions),
                typeof(bool), typeof(FoundationShape), new UIPropertyMetadata(false, OnisNeedToInitializeDimensionsChanged));
        }

        public FoundationShape()
        {
            // Pens are built from the default metadata, because the change callbacks do not fire
            // for defaults and would otherwise never set the brushes.
            yAxisPen = new Pen((Brush)YAxisStrokeProperty.DefaultMetadata.DefaultValue, 1);
            xAxisPen = new Pen((Brush)XAxisStrokeProperty.DefaultMetadata.DefaultValue, 1);
            axialLinePen = new Pen((Brush)AxialLineStrokeProperty.DefaultMetadata.DefaultValue, 1);
            axialLinePen.DashStyle = DashStyles.DashDot;

            // data must exist before UpdateSize and any ey callback runs. Because UpdateSize is
            // virtual and called from this constructor, a derived override runs before the derived
            // constructor body does.
            data = CreateData();
            UpdateSize();

            // Assigning Fill here raises OnFillSourcePropertyChanged, so the geometries already
            // have the light-gray brush.
            Fill = Brushes.LightGray;
            StrokeThickness = 2;

            // decorations and decorationLabels are still null while the first UpdateSize call
            // above runs.
            decorations = CreateContainer<IShapePart>();
            decorationLabels = CreateContainer<LabelShapePart>();

            // The handler rebuilds the dimension parts each time the drawer signals Initialized.
            dimensionDrawer.Initialized += FoundationShape_Initialized;
            dimensionDrawer.isNeedToInitializeDimensions = false;
        }
        /// <summary>
        /// Each shape keeps its scaled sizes in the nested Data type that it, or the nearest base
        /// declaring one, defines; data holds a boxed instance of it.
        /// </summary>
        object CreateData()
        {
            // The search walks from the runtime type up through its base types, so a Data type
            // declared by a subclass wins over one declared by an ancestor. If no type declares
            // one, data stays null.
            for (var type = GetType(); type != null; type = type.BaseType)
            {
                var dataType = type.GetNestedType("Data", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (dataType != null) return Activator.CreateInstance(dataType);
            }
            return null;
        }
        void FoundationShape_Initialized(object sender, EventArgs e)
        {
            // Clearing first keeps repeated Initialized events from stacking duplicate dimension
            // parts.
            dimensions.Clear();
            AddShapeParts(dimensionDrawer.Geometries, DimensionPen, null, dimensions);
        }
        /// <summary>
        /// In WPF coercion, returning UnsetValue rejects the value and keeps the previous one. For
        /// example, setting a dimension to 0, NaN or infinity leaves it unchanged.
        /// </summary>
        protected static object CoerceDimension(double value) {
            if (value == 0 || double.IsInfinity(value)) return DependencyProperty.UnsetValue;
            if (double.IsNaN(value)) return DependencyProperty.UnsetValue;
            return value;
        }
        protected static object CoerceZeroableDimension(double value) {
            if (double.IsInfinity(value) || double.IsNaN(value)) return DependencyProperty.UnsetValue;
            return value;
        }
        /// <summary>
        /// The base class rescales only ey. Derived shapes are expected to override this to rescale
        /// their own Data members, and the scale argument is not read here.
        /// </summary>
        protected virtual void UpdateScaledData(double scale) {
            data.ey = ScaleValue(ey);
        }
        protected override void OnTotalScaleChanged(double oldValue, double newValue) {
            // data is refreshed before UpdateSize runs. Measure and arrange are invalidated
            // afterwards, so layout picks up the new size.
            UpdateScaledData(newValue);
            UpdateSize();
            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>Writes the shape into dxf, shifted right by horizontalOffset (the DXF export's call).</summary>
        public void Print(DxfDocument dxf, double horizontalOffset) => GetGeometriesToDXF(dxf, horizontalOffset);

        public override void GetGeometriesToDXF(DxfDocument dxf, double horizontalOffset = 0)
        {
            // coeff is a base-class field, set to 20 here before any geometry is written.
            coeff = defaultSmallSectionPadding;
            // The defining geometry goes on the ReferenceLine layer, moved horizontally by
            // horizontalOffset minus ZeroOffset.X and vertically by ZeroOffset.Y.
            AddGeometryToDxf(DefiningGeometry, Pen, dxf, Layers.ReferenceLine, false,
                 horizontalOffset - ZeroOffset.X, ZeroOffset.Y);
            base.GetGeometriesToDXF(dxf, horizontalOffset);

            // The cast yields null if no part has that name or if the named part is not a
            // GeometryShapePart.
            var decorationElement = decorations.FindByName(NameHolder.decorationName) as GeometryShapePart;
            GeometryShapePartToDXF(decorationElement, dxf, Layers.ReferenceLine, true, horizontalOffset);
        }
    }
}
