/*
 * Chooses the row template for a server entry: Flex entries get the Flexera template and all other
 * entries get the default one.
 */
using System.Windows;
using System.Windows.Controls;

namespace resourcesGui.Network
{
    public class NetworkTypeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate FlexeraTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items that are not ServerData get no template from this selector.
            if (!(item is ServerData serverData))
            {
                return null;
            }

            DataTemplate dataTemplate = null;
            if (serverData.LicenseSystem == LicenseSystem.Flex)
            {
                dataTemplate = FlexeraTemplate;
            }

            // If FlexeraTemplate was never set, Flex entries fall back to the default template.
            return dataTemplate ?? DefaultTemplate;
        }
    }
}
