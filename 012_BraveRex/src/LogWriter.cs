/*
 * Appends text to a log file named BraveRex.log in the application data root folder, working out
 * and caching the path on first use. The timestamped overloads prefix the current local time and
 * pass the text on to the plain ones. Errors while opening or writing the file are caught and
 * ignored.
 */
using System;
using System.Text;
using System.IO;

namespace BraveRex
{
	public class LogWriter
	{
		#region Public Methods

		public static void WriteLine( string text )
		{
			// The path is built once and kept in the static field for later calls.
			if( logFileName == null )
				logFileName = System.IO.Path.Combine( Workspace.GetDataFolder( Workspace.SubFolderType.AppDataRoot ), logName );

			if( logFileName == null )
				return;

			StreamWriter sw;

			try
			{
				// Open the log file.

				FileStream fs = new FileStream( logFileName, FileMode.OpenOrCreate, FileAccess.Write );
				sw = new StreamWriter( fs );
				// Seeking to the end makes each write append; OpenOrCreate alone would start at
				// offset zero and overwrite existing content.
				fs.Seek( 0, SeekOrigin.End );

				// Write the text.

				sw.WriteLine( text );

				// Close the file.

				sw.Close();
			}
			catch
			{
			}
		}

		public static void WriteLine( string text, bool withDateTime )
		{
			if( withDateTime )
				text = DateTime.Now.ToString() + " : " + text;

			WriteLine( text );
		}

		/// <summary>
		/// Works like WriteLine but adds no line terminator, so consecutive calls continue the same
		/// line.
		/// </summary>
		public static void Write( string text )
		{
			if( logFileName == null )
				logFileName = System.IO.Path.Combine( Workspace.GetDataFolder( Workspace.SubFolderType.AppDataRoot ), logName );

			if( logFileName == null )
				return;

			StreamWriter sw;

			try
			{
				// Open the log file.

				FileStream fs = new FileStream( logFileName, FileMode.OpenOrCreate, FileAccess.Write );
				sw = new StreamWriter( fs );
				fs.Seek( 0, SeekOrigin.End );

				// Write the text.

				sw.Write( text );

				// Close the file.

				sw.Close();
			}
			catch
			{
			}
		}

		public static void Write( string text, bool withDateTime )
		{
			if( withDateTime )
				text = DateTime.Now.ToString() + " : " + text;

			Write( text );
		}

		#endregion
	
		#region Static Constructor

		static LogWriter()
		{
			// Initialize the fields.

			logFileName = null;
			logName = "BraveRex.log";
			encoder = new UnicodeEncoding();
		}

		#endregion

		#region Private Fields

		static string logFileName;
		static readonly string logName;
		static UnicodeEncoding encoder;

		#endregion
	}
}
