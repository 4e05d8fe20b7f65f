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
        /// Address of the online help; the product id is appended. Points at this machine until
        /// the help server's address is set.
        /// </summary>
        public static string HelpAddress = "http://127.0.0.1/help/";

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
