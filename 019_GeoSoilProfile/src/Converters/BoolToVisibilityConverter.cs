/*
 * Maps a bool or null to a Visibility or a DataGridRowDetailsVisibilityMode, depending on the
 * binding's target type, using six settable results, one per target kind and input state. The
 * constructor sets defaults that XAML can override. The mapping is one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;

namespace GeoSoilProfile.Converters
{
    /// <summary>
    /// BoolToVisibilityConverter
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Unset, this keeps the enum default Visible. With the constructor's values, true, false
        /// and null give Visible, Collapsed and Hidden.
        /// </summary>
        public Visibility TrueVisibility { get; set; }
        public Visibility FalseVisibility { get; set; }
        public Visibility NullVisibility { get; set; }
        /// <summary>
        /// These row-details results apply only when the target is
        /// DataGridRowDetailsVisibilityMode. By default, true, false and null give Visible,
        /// Collapsed and VisibleWhenSelected.
        /// </summary>
        public DataGridRowDetailsVisibilityMode TrueRowVisibility { get; set; }
        public DataGridRowDetailsVisibilityMode FalseRowVisibility { get; set; }
        public DataGridRowDetailsVisibilityMode NullRowVisibility { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The match is exact: a target declared as object or as a derived type sets neither
            // flag.
            bool isCollapsedOrHidden = (targetType == typeof(System.Windows.Visibility));
            bool isDataGridRow = (targetType == typeof(System.Windows.Controls.DataGridRowDetailsVisibilityMode));

            // For any other target the result is a boxed false, not a visibility value.
            if (!isCollapsedOrHidden && !isDataGridRow)
                return false;

            // A null reference returns NullVisibility or NullRowVisibility, per target.
            if (value == null)
            {
                if (isCollapsedOrHidden)
                    return NullVisibility;

                if (isDataGridRow)
                    return NullRowVisibility;

                return false;
            }

            // A boxed bool? arrives as either bool or null, so any other type reaching this branch
            // fails the unboxing cast with InvalidCastException.
            if (value.GetType() != typeof(bool))
            {
                Nullable<bool> nullableBooleanValue = (Nullable<bool>)value;
                if (isCollapsedOrHidden)
                {
                    if (nullableBooleanValue.HasValue)
                    {
                        if (nullableBooleanValue.Value)
                            return TrueVisibility;
                        else
                            return FalseVisibility;
                    }

                    return NullVisibility;
                }

                if (isDataGridRow)
                {
                    if (nullableBooleanValue.HasValue)
                    {
                        if (nullableBooleanValue.Value)
                            return TrueRowVisibility;
                        else
                            return FalseRowVisibility;
                    }

                    return NullRowVisibility;
                }
                return false;
            }
            else
            {
                bool booleanValue = (bool)value;
                if (isCollapsedOrHidden)
                {
                    if (booleanValue)
                        return TrueVisibility;
                    else
                        return FalseVisibility;
                }

                if (isDataGridRow)
                {
                    if (booleanValue)
                        return TrueRowVisibility;
                    else
                        return FalseRowVisibility;
                }

                return false;
            }
        }

        /// <summary>
        /// Two-way bindings that write back through this converter get NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("");
        }

        /// <summary>
        /// TrueVisibility and FalseRowVisibility are left at their enum defaults, Visible and
        /// Collapsed.
        /// </summary>
        public BoolToVisibilityConverter()
        {
            FalseVisibility = Visibility.Collapsed;
            NullVisibility = Visibility.Hidden;

            TrueRowVisibility = DataGridRowDetailsVisibilityMode.Visible;
            NullRowVisibility = DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
        }
    }
}
