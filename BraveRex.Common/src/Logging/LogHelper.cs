using System;
using System.Diagnostics;

namespace BraveRex.Common
{
    /// <summary>
    /// The areas a log line belongs to.
    /// </summary>
    public enum EnumLog
    {
        EC7Data
    }

    public static class LogHelper
    {
        /// <summary>
        /// Writes one time-stamped line to the trace listeners, under the area's name.
        /// </summary>
        public static void WriteLog(EnumLog area, string message)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message, area.ToString());
        }
    }
}
