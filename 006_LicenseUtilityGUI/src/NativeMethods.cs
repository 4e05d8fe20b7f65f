using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace LicenseUtility.GUI
{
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
}
