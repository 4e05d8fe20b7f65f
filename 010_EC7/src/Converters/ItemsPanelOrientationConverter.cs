/*
 * Picks the orientation of a tree item's child panel from the ItemsPresenter it is bound to.
 * Children of top-level items, whose owning control is the TreeView itself, run horizontally,
 * while deeper levels stack vertically. Converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace EC7.Converters
{
    [ValueConversion(typeof(ItemsPresenter), typeof(Orientation))]
    public class ItemsPanelOrientationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var presenter = value as ItemsPresenter;

            if (presenter != null)
            {
                var item = presenter.TemplatedParent as TreeViewItem;

                if (item != null)
                {
                    var parent = ItemsControl.ItemsControlFromItemContainer(item);

                    if (!(parent is TreeView))
                    {
                        return Orientation.Vertical;
                    }

                    return Orientation.Horizontal;
                }
            }

            // Binding.DoNothing makes the binding skip this update and keep the target's current
            // value.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
