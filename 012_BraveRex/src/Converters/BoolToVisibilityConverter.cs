/*
 * Turns a Boolean or null binding value into either a Visibility or a
 * DataGridRowDetailsVisibilityMode, whichever the binding's target type asks for. Each of the
 * three input states (true, false, null) has its own configurable result for each target type. The
 * constructor sets the defaults, and the public properties can override them from XAML. Conversion
 * works one way only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using BraveRex.Properties;
namespace BraveRex.Converters
{
    public class BoolToVisibilityConverter
        : IValueConverter
    {
        /// <summary>
        /// Six result settings, one per input state for each of the two target types; Convert reads
        /// them through the properties.
        /// </summary>
        private Visibility trueVisibility;
        private Visibility falseVisibility;
        private Visibility nullVisibility;
        private DataGridRowDetailsVisibilityMode trueRowVisibility;
        private DataGridRowDetailsVisibilityMode falseRowVisibility;
        private DataGridRowDetailsVisibilityMode nullRowVisibility;

        public Visibility TrueVisibility
        {
            get { return trueVisibility; }
            set { trueVisibility = value; }
        }

        public Visibility FalseVisibility
        {
            get { return falseVisibility; }
            set { falseVisibility = value; }
        }

        public Visibility NullVisibility
        {
            get { return nullVisibility; }
            set { nullVisibility = value; }
        }

        public DataGridRowDetailsVisibilityMode TrueRowVisibility
        {
            get { return trueRowVisibility; }
            set { trueRowVisibility = value; }
        }

        public DataGridRowDetailsVisibilityMode FalseRowVisibility
        {
            get { return falseRowVisibility; }
            set { falseRowVisibility = value; }
        }

        public DataGridRowDetailsVisibilityMode NullRowVisibility
        {
            get { return nullRowVisibility; }
            set { nullRowVisibility = value; }
        }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The target type must match exactly, so a request for Object or String falls into the
            // first branch below.
            bool isVisibility = ((targetType == typeof(Visibility)));
            bool isRowVisibility = ((targetType == typeof(DataGridRowDetailsVisibilityMode)));
            Object result;

            if (!(isRowVisibility || isVisibility))
            {
                // Unsupported targets get a boxed false rather than any visibility value.
                result = false;
            }
            else if (value == null)
            {
                // A null reference gives NullRowVisibility or NullVisibility, per target.
                if (isRowVisibility)
                    result = NullRowVisibility;
                else
                    result = NullVisibility;
            }
            else if ((value.GetType() == typeof(Boolean)))
            {
                // Example: true with target Visibility yields TrueVisibility, Visible by default;
                // false with the row-details target yields FalseRowVisibility, Collapsed by
                // default.
                if (!isRowVisibility)
                    if ((bool)value)
                        result = TrueVisibility;
                    else
                        result = FalseVisibility;
                else if ((bool)value)
                    result = TrueRowVisibility;
                else
                    result = FalseRowVisibility;
            }
            else
            {
                // A non-null value that is not exactly Boolean is cast to Boolean? here; a value
                // maps to the True or False setting, none to the Null setting.
                Boolean? nullableValue = ((Boolean?)value);

                if (nullableValue.HasValue)
                {
                    if (!isRowVisibility)
                        result = ((!nullableValue.Value) ? FalseVisibility : TrueVisibility);
                    else
                        result = ((!nullableValue.Value) ? FalseRowVisibility : TrueRowVisibility);
                }
                else if (!isRowVisibility)
                    result = NullVisibility;
                else
                    result = NullRowVisibility;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported; writing back to the source throws with a
            // resource message.
            throw new NotSupportedException(BraveRex.Properties.Resources.NotSupported);
        }

        /// <summary>
        /// Defaults: true shows, false collapses, null hides in layout (Hidden) or shows row
        /// details only when the row is selected.
        /// </summary>
        public BoolToVisibilityConverter()
        {
            trueVisibility = Visibility.Visible;
            falseVisibility = Visibility.Collapsed;
            nullVisibility = Visibility.Hidden;
            trueRowVisibility = DataGridRowDetailsVisibilityMode.Visible;
            falseRowVisibility = DataGridRowDetailsVisibilityMode.Collapsed;
            nullRowVisibility = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
        }
    }
}
