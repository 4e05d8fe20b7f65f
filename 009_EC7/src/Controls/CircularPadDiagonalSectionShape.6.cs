using System.Windows;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        /// <summary>
        /// Clamps the incoming radius and writes it to data.a before the base shape is notified, so
        /// handlers reached from OnChangedCore already see the stored value.
        /// </summary>
        protected virtual void Onr1Changed(double newValue)
        {
            newValue = CommonLimitedValidValue(newValue);
            double oldValue = data.a;
            data.a = newValue;
            OnChangedCore(oldValue, newValue);
        }


        /// <summary>
        /// Rebuilds ColumnRect from the section dimensions using the new radius; oldValue is not
        /// used.
        /// </summary>
        protected virtual void Onr1Changed(double oldValue, double newValue)
        {
            ColumnRect 
                = GetColumnRect(data.b, 
                                data.d, 
                                data.Er, 
                                newValue);

        }

        public double r1
        {
            get => (double)GetValue(r1Property);
            set => SetValue(r1Property, value);
        }

        /// <summary>
        /// Returns the value unchanged, so coercion never alters it.
        /// </summary>
        private static object CoerceUnchanged(DependencyObject b, object e)
        {
            return e;
        }

        private static void OnFlagChanged(DependencyObject b, DependencyPropertyChangedEventArgs e)
        {
            var o = b as CircularPadDiagonalSectionShape;
            if (o != null)
            {
                o.OnFlagChanged((bool)e.NewValue);
            }
        }
    }
}
