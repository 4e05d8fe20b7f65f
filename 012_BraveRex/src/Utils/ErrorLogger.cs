/*
 * Writes unhandled exceptions from the WPF dispatcher and the app domain as text into a
 * per-process folder under the user's temp directory, with one log file per run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Threading;


namespace BraveRex.Utils
{
	public static class ErrorLogger
	{
		static readonly string processName;
		static readonly string logdir;
		/// <summary>
		/// Works out and creates the log folder once, and swallows any failure so the type still
		/// loads.
		/// </summary>
		static ErrorLogger()
		{
			try
			{
				processName = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName).Replace(@"\\", "");
				logdir = Path.GetTempPath() + @"BraveRex\" + processName + @"\";
				Directory.CreateDirectory(logdir);
			}
			catch
			{ }
		}
		public static void CurrentDispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			try
			{
				string err = string.Concat((e).Exception, Environment.NewLine);
				// The file name is keyed on the process start time, so every error in one run is
				// appended to the same log.
				File.AppendAllText(logdir + Process.GetCurrentProcess().StartTime.ToString("yyyyMMdd.HHmmss") + "Error.log", err);
			}
			catch
			{ }
		}
		public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				string err = string.Concat(e.ExceptionObject, Environment.NewLine);
				File.AppendAllText(logdir + Process.GetCurrentProcess().StartTime.ToString("yyyyMMdd.HHmmss") + "Error.log", err);
			}
			catch
			{ }
		}
	}
}
