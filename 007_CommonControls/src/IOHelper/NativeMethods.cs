/*
 * Wraps two Win32 calls: converting a path to its short form through kernel32, and repositioning
 * windows through user32.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CommonControls.IOHelper
{
  public static class NativeMethods
  {
    /// <summary>
    /// The Win32 SWP_HIDEWINDOW flag, for the wFlags argument of SetWindowPos.
    /// </summary>
    public const int SWP_HIDEWINDOW = 128;

    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr), In] string lpszLongPath, [MarshalAs(UnmanagedType.LPTStr), Out] StringBuilder lpszShortPath, uint cchBuffer);

    [DllImport("user32.dll")]
    public static extern int SetWindowPos(IntPtr hwnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int wFlags);

    public static string ToShortPathName(string longName)
    {
      uint cchBuffer = 256U;
      // The builder's capacity matches cchBuffer, so the native call may write up to 256
      // characters, terminator included.
      StringBuilder lpszShortPath = new StringBuilder((int) cchBuffer);
      NativeMethods.GetShortPathName(longName, lpszShortPath, cchBuffer);
      return lpszShortPath.ToString();
    }
  }
}
