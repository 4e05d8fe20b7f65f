using System.Windows;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        /// <summary>
        /// Scales the incoming radius and writes it to data.r1 before the handler below is called, so
        /// it already sees the stored value.
        /// </summary>
        protected virtual void Onr1Changed(double newValue)
        {
            newValue = ScaleValue(newValue);
            double oldValue = data.r1;
            data.r1 = newValue;
            Onr1Changed(oldValue, newValue);
        }


        /// <summary>
        /// Rebuilds ColumnRect from the pad radius and eccentricities using the new column radius
        /// (already in data.r1) for a round column; a rectangular one keeps its l1 and b1 size.
        /// oldValue is not used.
        /// </summary>
        protected virtual void Onr1Changed(double oldValue, double newValue)
        {
            ColumnRect = CalculateColumn();

        }

        public double r1
        {
            get => (double)GetValue(r1Property);
            set => SetValue(r1Property, value);
        }

        /// <summary>
        /// Returns the value unchanged, so coercion never alters it.
        /// </summary>
        private static object CoerceUnchanged(DependencyObject d, object value)
        {
            return value;
        }

        private static void OnFlagChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as CircularPadDiagonalSectionShape;
            if (shape != null)
            {
                shape.OnFlagChanged((bool)e.NewValue);
            }
        }
    }
}
