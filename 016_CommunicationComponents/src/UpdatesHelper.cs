using System;
using System.Net;
using System.Windows.Forms;
using System.Windows;
using CommonControls.Containers;
using System.IO;
using System.Runtime.Remoting.Messaging;
using CommonControls.Configuration;
using System.Net.NetworkInformation;
using CommunicationComponents.Configuration.CommonCommunicationSettings;

namespace CommunicationComponents
{
	public class UpdatesHelper
	{
		#region Members

		private static WPFHost<ContactControl> WPFForm = null;

		#endregion Members

		#region Base Methods

		/// <summary>
		/// Updates Info Control
		/// </summary>
		/// <param name="owner">Owner</param>
		/// <param name="settings">Settings for accessing of updates server</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ShowUpdatesControl(IWin32Window owner, ICommonAppSettings settings)
		{
			ShowUpdatesControl(owner, settings, null, null);
		}

		/// <summary>
		/// Updates Info Control
		/// </summary>
		/// <param name="owner">Owner</param>
		/// <param name="ico">Icon for app</param>
		/// <param name="settings">Settings for accessing of updates server</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ShowUpdatesControl(IWin32Window owner, ICommonAppSettings settings, System.Drawing.Icon ico)
		{
			ShowUpdatesControl(owner, settings, ico, null);
		}

		/// <summary>
		/// Updates Info Control
		/// </summary>
		/// <param name="owner">Owner</param>
		/// <param name="ico">Icon for app</param>
		/// <param name="settings">Settings for accessing of updates server</param>
		/// <param name="title">Window title</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ShowUpdatesControl(IWin32Window owner, ICommonAppSettings settings, System.Drawing.Icon ico, String title)
		{
			// Only one window exists at a time; a closed window is disposed, so a new one is built
			// instead of reusing the dead instance.
			if (null == WPFForm || WPFForm.IsDisposed)
			{
				WPFForm = new WPFHost<ContactControl>(new ContactControl(settings), CommunicationComponents.Properties.Resources.UpdatesFormTitle, ico);

				if (WPFForm.HostedControl != null)
				{
					ContactControl wc = WPFForm.HostedControl;
					// The address is read when the control asks for it, so it follows the settings
					// object at that time; non-communication settings yield null.
					wc.GetAddress += delegate
					{
						if (settings != null && settings is ICommonCommunicationSettings)
							return ((ICommonCommunicationSettings)settings).UpdatesAddress;
						return null;
					};
				}

				WPFForm.Width = 690;
				WPFForm.Height = 250;
				WPFForm.StartPosition = FormStartPosition.CenterScreen;
				WPFForm.Padding = new Padding(0);

				// Blank or whitespace titles keep the default title from resources.
				if (!String.IsNullOrWhiteSpace(title))
				{
					WPFForm.Text = title;
				}

				WPFForm.Show(owner);
			}
			else
			{
				WPFForm.BringToFront();
			}
		}

		/// <summary>
		/// Asynchronous check is new version available
		/// </summary>
		/// <param name="settings">Settings for accessing of updates server</param>
		/// <param name="callmeback">Function for return results</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void CheckIfNewVersionIsAvailable(ICommonAppSettings settings, Action<Boolean> callmeback)
		{
			Func<ICommonAppSettings, Boolean> worker = w_check_new_version;
			// The check runs on a thread-pool thread; the callback is passed as async state so the
			// completion method can find it.
			worker.BeginInvoke(settings, w_check_completed, callmeback);
		}

		/// <summary>
		/// Completion of asynchronous check
		/// </summary>
		/// <param name="ar">Result of asynchronous call</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void w_check_completed(IAsyncResult ar)
		{
			AsyncResult async_result = (AsyncResult)ar;

			var worker = (Func<ICommonAppSettings, Boolean>)async_result.AsyncDelegate;

			// EndInvoke must be called to release the async call; it would rethrow worker
			// exceptions, but the worker catches them all.
			Boolean result = worker.EndInvoke(ar);

			var handler = (Action<Boolean>)async_result.AsyncState;

			// The handler runs on the thread-pool thread, not the UI thread, so UI callers must
			// marshal back themselves.
			handler(result);
		}

		/// <summary>
		/// Synchronous check is new version available
		/// </summary>
		/// <param name="settings">Settings for accessing of updates server</param>
		/// <returns>Result of check</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Boolean w_check_new_version(ICommonAppSettings settings)
		{
			Boolean result = false;
			try
			{
				String addr = null;

				if (settings != null)
				{
					// UpdatesAddress is a format string: {0} receives the parsed version and {1}
					// the UI culture. A settings object that is not ICommonCommunicationSettings
					// throws here and the check reports false.
					String tt = string.Format(((ICommonCommunicationSettings)settings).UpdatesAddress, CommonAppSettings.ParsedVersionString(settings.VersionInfo), CommunicationComponentsHelper.GetCurrentCultureUI());

					addr = tt + ".txt";
				}

				// With null settings addr stays null, the request throws and the catch turns it
				// into false.
				WebRequest request = WebRequest.Create(addr);

				WebResponse response = request.GetResponse();

				System.IO.Stream data_stream = response.GetResponseStream();

				System.IO.StreamReader reader = new System.IO.StreamReader(data_stream);

				string mm = reader.ReadToEnd();

				reader.Close();

				response.Close();

				// Only a response body of exactly "OK" means a new version exists; any other text,
				// or trailing whitespace, counts as no update.
				if (mm == "OK")
				{
					result = true;
				}
			}
			catch
			{
				result = false;
			}

			return result;
		}

		#endregion Base Methods
	}
}
