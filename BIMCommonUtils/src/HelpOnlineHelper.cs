using System.Configuration;
using System.Diagnostics;
using System.Windows.Controls;

namespace BIMCommonUtils
{
    /// <summary>
    /// Adds the "Help online" entry to a program's menu.
    /// </summary>
    public static class HelpOnlineHelper
    {
        /// <summary>
        /// Address of the online help; the product id is appended. Read from the program's
        /// appSettings entry "BIMCommonUtils.HelpAddress"; without it, it points at this machine.
        /// </summary>
        public static string HelpAddress = ConfigurationManager.AppSettings["BIMCommonUtils.HelpAddress"] ?? "http://127.0.0.1/help/";

        public static void InitializeHelpOnlineMenu(ItemsControl menu, string productId)
        {
            if (menu == null)
                return;
            var item = new MenuItem { Header = "Help online" };
            item.Click += (s, e) => Process.Start(new ProcessStartInfo(HelpAddress + productId) { UseShellExecute = true });
            menu.Items.Add(item);
        }
    }
}
