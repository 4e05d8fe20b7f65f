/*
 * Registers the shape's six dependency properties and keeps its measured box in step with the pad
 * radius and height. The static constructor wires each property to a default value, a coerce
 * callback and a change callback. UpdateSize writes the shared geometryRect from the data record.
 * The rest of the class is a set of internal static helpers. Each one casts untyped object
 * arguments to a concrete type and forwards to a single member of this class, WPF or the C#
 * runtime binder.
 */
namespace EC7.Controls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using BraveRex.Controls;
    using BraveRex.Controls.Primitives;
    using BraveRex.Media;
    using System.Windows.Media;
    using EC7.Media;

    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {

        #region Dependency
        /// <summary>
        /// Static constructor: the default fields it reads (defaultR, defaultl1 and so on) must
        /// already be set. For the double properties, WPF runs the coerce callback before the
        /// change callback, so each handler only ever sees a coerced value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CircularPadDiagonalSectionShape()
        {
            // R is the only property registered with AffectsMeasure and AffectsArrange. A change
            // to R therefore makes WPF re-measure and re-arrange the element, which reaches the
            // diameter-wide box set in UpdateSize.
            RProperty =
                DependencyProperty.Register("R", typeof(double), typeof(CircularPadDiagonalSectionShape),
                    new FrameworkPropertyMetadata(defaultR, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                        new PropertyChangedCallback(OnRChanged), new CoerceValueCallback(OnCoerceR)));

            // l1 has no layout flags. Changing it does not make WPF re-measure the element; any
            // visual update has to come from Onl1Changed.
            l1Property =
                DependencyProperty.Register("l1", typeof(double), typeof(CircularPadDiagonalSectionShape),
                    new FrameworkPropertyMetadata(defaultl1,
                        new PropertyChangedCallback(Onl1Changed), new CoerceValueCallback(OnCoercel1)));

            b1Property =
                DependencyProperty.Register("b1", typeof(double), typeof(CircularPadDiagonalSectionShape),
                    new FrameworkPropertyMetadata(defaultb1,
                        new PropertyChangedCallback(Onb1Changed), new CoerceValueCallback(OnCoerceb1)));

            ex1Property =
                DependencyProperty.Register("ex1", typeof(double), typeof(CircularPadDiagonalSectionShape),
                    new FrameworkPropertyMetadata(defaultex1,
                        new PropertyChangedCallback(Onex1Changed), new CoerceValueCallback(OnCoerceex1)));

            // r1 is coerced like the other column dimensions (OnCoercer1), and its default comes from the defaultr1 field, which must be
            // initialised before this static constructor runs.
            r1Property =
                DependencyProperty.Register("r1", typeof(double), typeof(CircularPadDiagonalSectionShape),
                    new FrameworkPropertyMetadata(defaultr1,
                        new PropertyChangedCallback(Onr1Changed),
                        new CoerceValueCallback(OnCoercer1)
                    ));

            // isCircCol is a bool that defaults to false. Unlike the double properties, it uses
            // the handler OnFlagChanged and the coerce callback CoerceUnchanged rather than
            // handlers named after the property.
            isCircColProperty =
                DependencyProperty.Register("isCircCol", typeof(bool), typeof(CircularPadDiagonalSectionShape),
                    new FrameworkPropertyMetadata(false,
                        new PropertyChangedCallback(OnFlagChanged), new CoerceValueCallback(CoerceUnchanged)));
        }
        #endregion
        #region Update
        /// <summary>
        /// Reads R and h from the data record rather than from the dependency properties. The
        /// result is stored in the geometryRect field that the base class uses for sizing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UpdateSize()
        {
            // The measured box is a full diameter wide and the pad's height tall, so R = 50 and
            // h = 30 give a 100 × 30 area.
            geometryRect.Width = data.R * 2;
            geometryRect.Height = data.h;
        }

        #endregion
        #region Encoding
        /// <summary>
        /// Every helper below is a static method marked NoInlining, so it stays a separate call.
        /// Casting an object argument to the wrong type throws InvalidCastException before the
        /// forwarded member runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CoerceDimensionValue(double value)
        {
            // Returns CoerceDimension's result as an object, the shape a CoerceValueCallback
            // returns.
            return CoerceDimension(value);
        }
        /// <summary>
        /// The one-argument overload passes only the new value. The overload further down passes
        /// both old and new values to OnRChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseRChanged(object b, double e)
        {
            ((CircularPadDiagonalSectionShape)b).OnRChanged(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double ScaleShapeValue(object b, double e)
        {
            // ScaleValue is an instance member, so b must be a CircularPadDiagonalSectionShape.
            return ((CircularPadDiagonalSectionShape)b).ScaleValue(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Type TypeFromHandle(RuntimeTypeHandle b)
        {
            // Maps a RuntimeTypeHandle, such as one from a typeof expression, to its Type.
            return Type.GetTypeFromHandle(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CreateConvertBinder(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags b, Type e, Type o)
        {
            // Binder.Convert builds a runtime binder for converting a dynamic value to type e.
            // Here o is the context type the binder resolves accessibility against.
            return Microsoft.CSharp.RuntimeBinder.Binder.Convert(b, e, o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CreateArgumentInfo(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags b, object e)
        {
            // e is cast to string for the argument name. A null e passes through as a null name,
            // while any other non-string object throws InvalidCastException.
            return Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(b, (string)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseRChanged(object b, double oldValue, double newValue)
        {
            ((CircularPadDiagonalSectionShape)b).OnRChanged(oldValue, newValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Rect CalculateGeometryRectValue(Point bottomCenter, double R, double h)
        {
            // Passes the pad's bottom-centre point, radius and height through unchanged.
            return CalculateGeometryRect(bottomCenter, R, h);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetDependencyValue(object b, object e)
        {
            // e must be a DependencyProperty. The value comes back boxed, so the caller must unbox
            // it to the property's registered type.
            return ((DependencyObject)b).GetValue((DependencyProperty)e);
        }
        /// <summary>
        /// WPF checks o against the property's registered type and rejects a mismatch. For example,
        /// a boxed int stored into R is refused, because R holds a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetDependencyValue(object b, object e, object o)
        {
            ((DependencyObject)b).SetValue((DependencyProperty)e, o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseL1Changed(object b, double e)
        {
            ((CircularPadDiagonalSectionShape)b).Onl1Changed(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseL1Changed(object b, double oldValue, double newValue)
        {
            ((CircularPadDiagonalSectionShape)b).Onl1Changed(oldValue, newValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseB1Changed(object b, double newValue)
        {
            ((CircularPadDiagonalSectionShape)b).Onb1Changed(newValue);
        }
        /// <summary>
        /// The ey offset is declared on FoundationShape; its handler is protected, so the call goes
        /// through this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseEyChanged(object b, double oldValue, double newValue)
        {
            ((CircularPadDiagonalSectionShape)b).OneyChanged(oldValue, newValue);  
        }
        /// <summary>
        /// Same pattern as CoerceDimensionValue, but forwarded to CoerceZeroableDimension instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CoerceZeroableDimensionValue(double value)
        {
            return CoerceZeroableDimension(value);  
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseEx1Changed(object b, double e)
        {
            ((CircularPadDiagonalSectionShape)b).Onex1Changed(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseEx1Changed(object b, double oldValue, double newValue)
        {
            ((CircularPadDiagonalSectionShape)b).Onex1Changed(oldValue, newValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SignOf(double b)
        {
            // Returns -1, 0 or 1. For example, SignOf(-3.5) gives -1 and SignOf(0) gives 0. A NaN
            // input throws ArithmeticException.
            return Math.Sign(b);
        }
        /// <summary>
        /// e must be a Pen or null; a null passes through the cast and clears the part's pen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPartPen(object b,object e)
        {
            ((GeometryShapePart)b).Pen = (Pen)e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelForeground(object b, object e)
        {
            ((LabelShapePart)b).Foreground = (Brush)e;
        }
        /// <summary>
        /// DimensionPen is read from this class, while GetForeground below casts to InputShape, so
        /// it accepts any InputShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDimensionPen(object b)
        {
            return ((CircularPadDiagonalSectionShape)b).DimensionPen;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetForeground(object b)
        {
            return ((InputShape)b).Foreground;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetShiftDirection(object b, ShiftDirection e)
        {
            ((LabelShapePart)b).ShiftDirection = e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetIsMirrored(object b, bool e)
        {
            ((DimensionBase)b).IsMirrored = e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseR1Changed(object b, double newValue)
        {
            ((CircularPadDiagonalSectionShape)b).Onr1Changed(newValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseR1Changed(object b, double oldValue, double newValue)
        {
            ((CircularPadDiagonalSectionShape)b).Onr1Changed(oldValue, newValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RaiseIsCircColChanged(object b, bool oldValue, bool newValue)
        {
            ((CircularPadDiagonalSectionShape)b).OnisCircColChanged(oldValue, newValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ToGeometry(object b)
        {
            // b must be a GeometryBase. The second cast turns it into a WPF Geometry, which is
            // returned boxed as object.
            return (Geometry)(GeometryBase)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetPen(object b)
        {
            return ((CircularPadDiagonalSectionShape)b).Pen;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetFill(object b)
        {
            // Fill is read through the WPF Shape base, so any System.Windows.Shapes.Shape is
            // accepted here.
            return ((System.Windows.Shapes.Shape)b).Fill;
        }
        /// <summary>
        /// The two CalculateColumnRectValue overloads are told apart by argument count. This one
        /// takes l1 and b1; the next one takes only r1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Rect CalculateColumnRectValue(double R, double ex1, double ey, double l1, double b1)
        {
            return CalculateColumnRect(R, ex1, ey, l1,b1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Rect CalculateColumnRectValue(double R, double ex1, double ey, double r1)
        {
            return CalculateColumnRect(R, ex1, ey, r1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetDimensions(object b)
        {
            return ((DimensionDrawer)b).Dimensions;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeDrawer(object b)
        {
            ((DimensionDrawer)b).Initialize();
        }
        /// <summary>
        /// Rect is a struct, so e is copied into the geometry's Rect property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetColumnRect(object b, Rect e)
        {
            ((ColumnSectionGeometry)b).Rect = e;
        }
        /// <summary>
        /// Passes the flag e straight to DimensionDrawer.UpdateLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void UpdateDrawerLayout(object b, bool e)
        {
            ((DimensionDrawer)b).UpdateLayout(e);
        }
        /// <summary>
        /// SetStartPoint and SetEndPoint each move one end of a WPF LineGeometry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetStartPoint(object b, Point e)
        {
            ((LineGeometry)b).StartPoint = e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetEndPoint(object b, Point e)
        {
            ((LineGeometry)b).EndPoint = e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetPinPoint(object b, Point e)
        {
            ((PinPoint)b).Point = e;
        }
        /// <summary>
        /// Math.Sqrt returns NaN for negative input rather than throwing. For example,
        /// SquareRoot(9) is 3 and SquareRoot(-1) is NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double SquareRoot(double b)
        {
            return Math.Sqrt(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Size ArrangeShape(object b, Size e)
        {
            // ArrangeOverride is protected. A static member of this class may call it on any
            // CircularPadDiagonalSectionShape instance, so outside callers can reach it through
            // this helper.
            return ((CircularPadDiagonalSectionShape)b).ArrangeOverride(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Vector GetZeroOffset(object b)
        {
            // Reads the shape's ZeroOffset vector.
            return ((CircularPadDiagonalSectionShape)b).ZeroOffset;
        }
        #endregion
    }
}
