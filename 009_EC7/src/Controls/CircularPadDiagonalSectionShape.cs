/*
 * Draws a foundation section for a circular pad, with radius R, pad height h and related values
 * held as WPF dependency properties. Each static change callback casts the sender and forwards the
 * new value to an instance handler. For R, that handler scales the value, stores it in data.R and
 * then rebuilds GeometryRect. A change to R or to h both recompute the rectangle from data, so
 * each reads the other's stored value and not the raw property.
 */
using System;
using System.Windows;
using BraveRex.Controls.Viewers;
using EC7.Media;
using BraveRex.Controls.Primitives;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        private const string ModeExy = "exy";
        
        readonly RectangleGeometry section = new RectangleGeometry();
        readonly ColumnSectionGeometry columnGeometry = new ColumnSectionGeometry();
        readonly LineGeometry diagonalGeometry = new LineGeometry();
        readonly DirectDimension RDimension; // по кругу
        readonly Dimension l1Dimension; // ось X
        readonly Dimension b1Dimension; //ось Y
        readonly Dimension e1Dimension; // при l=b<R
        readonly PinPoint rightPin = new PinPoint();
        readonly PinPoint leftPin = new PinPoint();
        readonly PinPoint topPin = new PinPoint();
        readonly PinPoint bottomPin = new PinPoint();
        readonly PinPoint centerPin = new PinPoint();

        public static readonly DependencyProperty RProperty;
        public static readonly DependencyProperty l1Property;
        public static readonly DependencyProperty b1Property;
        public static readonly DependencyProperty ex1Property;
        public static readonly DependencyProperty r1Property;
        public static readonly DependencyProperty isCircColProperty;

        /// <summary>
        /// Coercion only unboxes and reboxes the value and applies no limit, so a zero or negative
        /// R passes through unchanged.
        /// </summary>
        protected static object OnCoerceR(DependencyObject o, Object value)
        {
            return (double)value;
        }

        protected static void OnRChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The as cast yields null for a sender of another type, so the callback ignores it
            // instead of throwing.
            CircularPadDiagonalSectionShape item = o as CircularPadDiagonalSectionShape;
            if (item != null) item.OnRChanged((double)e.NewValue);
        }

        private void OnRChanged(double newValue)
        {
            // data.R keeps the scaled value, not the raw property value.
            double value = ScaleValue(newValue);
            // The old value is read before data.R is overwritten, so the virtual overload receives
            // both the previous and the new scaled radius.
            double oldValue = data.R;
            data.R = value;
            OnRChanged(oldValue, value);
        }

        /// <summary>
        /// The base version ignores oldValue and builds the rectangle from the new scaled radius
        /// and the stored h.
        /// </summary>
        protected virtual void OnRChanged(double oldValue, double newValue)
        {
            double h = data.h;
            // The section's bottom centre is (R, h + 30): the pad spans 0 to 2R under the 30 high
            // column. For example, R = 500 and h = 300 give origin (0, 30) and size 1000 × 300.
            GeometryRect = CalculateGeometryRect(new Point(newValue, h + defaultColumnHeight), newValue, h);
        }

        public double R
        {
            get { return (double)this.GetValue(RProperty); }
            set { this.SetValue(RProperty, value); }
        }

        /// <summary>
        /// The stored scaled radius gives both the x of the bottom centre and the half-width, while
        /// the new height moves the centre down by defaultColumnHeight.
        /// </summary>
        protected override void OnhChanged(double oldValue, double newValue)
        {
            double r = data.R;
            GeometryRect = CalculateGeometryRect(new Point(r, newValue + defaultColumnHeight), r, newValue);
        }

        /// <summary>
        /// Like OnCoerceR, this passes l1 through without clamping.
        /// </summary>
        protected static object OnCoercel1(DependencyObject o, Object value)
        {
            return (double)value;
        }

        protected static void Onl1Changed(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CircularPadDiagonalSectionShape item = o as CircularPadDiagonalSectionShape;
            if (item != null) item.Onl1Changed((double)e.NewValue);
        }
    }
}
