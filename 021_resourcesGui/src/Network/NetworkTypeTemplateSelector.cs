/*
 * Picks the list item template for server entries: Flex entries get FlexeraTemplate, and every
 * other license system, or Flex when FlexeraTemplate is unset, falls back to DefaultTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace resourcesGui.Network
{
    /// <summary>
    /// Determines the DataTemplate to be applied on a ListBox item. 
    /// </summary>
    public class NetworkTypeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate FlexeraTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is ServerData networkPanelData))
            {
                // Items that are not ServerData get no template from this selector.
                return null;
            }

            DataTemplate ret = null;
            switch (networkPanelData.LicenseSystem)
            {
                case LicenseSystem.Flex:
                    ret = FlexeraTemplate;
                    break;
                default:
                    break;
            }

            return ret ?? DefaultTemplate;
        }
    }
}
