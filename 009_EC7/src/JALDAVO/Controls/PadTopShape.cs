/*
 * Defines an abstract WPF shape base that exposes four dependency properties (ex1, l1, r1 and
 * isCircCol) and mirrors each of them into the inherited data record. On a change, WPF first runs
 * the property's coerce callback, then its static changed callback. The changed callback casts the
 * sender, scales the numeric values through ScaleValue, writes the result into data and passes the
 * previous and new stored values to a protected virtual hook. UpdateScaledData rewrites data.ex1
 * and data.l1 from the current property values when the base class rescales.
 */
namespace EC7.Controls
{
    using BraveRex.Controls;
    using System.Runtime.CompilerServices;
    using System.Windows;

    /// <summary>
    /// Abstract, so it is only used through subclasses, which reach the protected constructor and
    /// may override the empty On...Changed hooks to react to a stored value.
    /// </summary>
    public abstract class PadTopShape : FoundationTopShape
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PadTopShape()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Onex1Changed(double oldValue, double newValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Onex1Changed1(double value)
        {
            // The old value is read from data rather than from the property, so both hook
            // arguments are scaled values and not the raw ones the caller set.
            double newValue = base.ScaleValue(value);
            double oldValue = data.ex1;
            // data is updated before the hook is called, so an override that reads data already
            // sees the new value.
            data.ex1 = newValue;
            this.Onex1Changed(oldValue, newValue);
        }

        public double ex1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (double) base.GetValue(ex1Property); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ex1Property, value); }
        }

        /// <summary>
        /// Runs before the changed callback; its result is what ex1 stores. ex1 uses
        /// CoerceZeroableDimension, while l1 and r1 use CoerceDimension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object ex1Property_Validate(DependencyObject b, object value) =>
            FoundationShape.CoerceZeroableDimension((double) value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ex1Property_Changed(DependencyObject b, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared by all instances, so the sender is cast with as
            // and anything that is not a PadTopShape is ignored.
            PadTopShape shape = b as PadTopShape;
            if (shape != null)
            {
                shape.Onex1Changed1((double) e.NewValue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Onl1Changed(double oldValue, double newValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Onl1Changed1(double value)
        {
            double newValue = base.ScaleValue(value);
            // As with ex1, data.l1 holds the scaled value, so the hook compares scaled numbers.
            double oldValue = data.l1;
            data.l1 = newValue;
            this.Onl1Changed(oldValue, newValue);
        }

        public double l1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (double) base.GetValue(l1Property); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(l1Property, value); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object l1Property_Validate(DependencyObject b, object value) =>
            FoundationShape.CoerceDimension((double) value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void l1Property_Changed(DependencyObject b, DependencyPropertyChangedEventArgs e)
        {
            PadTopShape shape = b as PadTopShape;
            if (shape != null)
            {
                shape.Onl1Changed1((double) e.NewValue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Onr1Changed(double oldValue, double newValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Onr1Changed1(double value)
        {
            double newValue = base.ScaleValue(value);
            // Same pattern as ex1 and l1: scale first, remember the stored value, store, then
            // notify.
            double oldValue = data.r1;
            data.r1 = newValue;
            this.Onr1Changed(oldValue, newValue);
        }

        public double r1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (double) base.GetValue(r1Property); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(r1Property, value); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object r1Property_Validate(DependencyObject b, object value) =>
            FoundationShape.CoerceDimension((double) value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void r1Property_Changed(DependencyObject b, DependencyPropertyChangedEventArgs e)
        {
            PadTopShape shape = b as PadTopShape;
            if (shape != null)
            {
                shape.Onr1Changed1((double) e.NewValue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnisCircColChanged(bool oldValue, bool newValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnisCircColChanged1(bool value)
        {
            // The flag is stored unscaled, since ScaleValue only applies to dimensions.
            bool newValue = value;
            bool oldValue = data.isCircCol;
            data.isCircCol = newValue;
            this.OnisCircColChanged(oldValue, newValue);
        }

        public bool isCircCol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool) base.GetValue(isCircColProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(isCircColProperty, value); }
        }

        /// <summary>
        /// No coercion is applied, so any bool the caller sets is kept as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object isCircColProperty_Validate(DependencyObject b, object value) =>
            value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void isCircColProperty_Changed(DependencyObject b, DependencyPropertyChangedEventArgs e)
        {
            PadTopShape shape = b as PadTopShape;
            if (shape != null)
            {
                shape.OnisCircColChanged1((bool) e.NewValue);
            }
        }

        /// <summary>
        /// Reads ex1 and l1 back through GetValue, which returns the unscaled coerced values, so
        /// repeated rescaling does not compound. It writes data directly and does not call the
        /// On...Changed hooks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UpdateScaledData(double scale)
        {
            // The base update runs first so that ScaleValue below sees the state it sets up.
            base.UpdateScaledData(scale);
            data.ex1 = base.ScaleValue(this.ex1);
            data.l1 = base.ScaleValue(this.l1);
        }

        /// <summary>
        /// Assigned once in the static constructor; the getters and setters pass these keys to
        /// GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty ex1Property;
        public static readonly DependencyProperty l1Property;
        public static readonly DependencyProperty r1Property;
        public static readonly DependencyProperty isCircColProperty;

        /// <summary>
        /// The static constructor registers each property with its default value, changed callback
        /// and coerce callback, all owned by PadTopShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PadTopShape()
        {
            ex1Property = DependencyProperty.Register("ex1", typeof(double), typeof(PadTopShape), new FrameworkPropertyMetadata(defaultex1, new PropertyChangedCallback(PadTopShape.ex1Property_Changed), new CoerceValueCallback(PadTopShape.ex1Property_Validate)));
            l1Property = DependencyProperty.Register("l1", typeof(double), typeof(PadTopShape), new FrameworkPropertyMetadata(defaultl1, new PropertyChangedCallback(PadTopShape.l1Property_Changed), new CoerceValueCallback(PadTopShape.l1Property_Validate)));
            r1Property = DependencyProperty.Register("r1", typeof(double), typeof(PadTopShape), new FrameworkPropertyMetadata(defaultr1, new PropertyChangedCallback(PadTopShape.r1Property_Changed), new CoerceValueCallback(PadTopShape.r1Property_Validate)));
            // isCircCol starts as false, and the changed callback only runs when the value
            // actually changes.
            isCircColProperty = DependencyProperty.Register("isCircCol", typeof(bool), typeof(PadTopShape), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(PadTopShape.isCircColProperty_Changed), new CoerceValueCallback(PadTopShape.isCircColProperty_Validate)));
        }
    }
}
