using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// A page of the licence wizard: a window bound to the wizard data, whose commands follow the page.
    /// </summary>
    public abstract class LicenseWizardBaseWindow : Window
    {
        protected readonly LicenseWizardData data;

        protected LicenseWizardBaseWindow(LicenseWizardData data)
        {
            this.data = data;
            // The page becomes the current one, with its commands, before its bindings read them.
            if (data != null)
            {
                data.CurrentWindow = this;
                data.InitCommands();
            }
            DataContext = data;
            Title = GetTitle();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        public abstract LicenseWizardBaseWindow Clone();

        public virtual string GetTitle() => data?.StrLicenseInstallationCenter ?? string.Empty;
    }

    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(System.IntPtr hWnd);

        public static void BringWindowToFront(Window window)
        {
            window.Activate();
            SetForegroundWindow(new WindowInteropHelper(window).Handle);
        }
    }

    internal static class VisualTreeExtensions
    {
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T match)
                {
                    yield return match;
                }
                foreach (T descendant in FindVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
