/*
 * Picks one of two WPF data templates for a boolean item: true gives Combo1, false gives Combo2,
 * and a null item gives no template.
 */
using System.Windows.Controls;
using System.Windows;

namespace EC7.Views
{
    public class ComboSelector : DataTemplateSelector
    {
        public DataTemplate Combo1 { get; set; }
        public DataTemplate Combo2 { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
                return null;
            // The item must be a boxed bool; any other type throws InvalidCastException at this
            // cast.
            bool b = (bool)item;
            return b ?
            Combo1 : Combo2;
        }

        public ComboSelector()
        {

        }

    }
    }
