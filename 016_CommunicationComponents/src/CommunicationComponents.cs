/*
 * Two event-argument classes carry browser navigation details: the page address and frame name for
 * a navigation that is about to happen, and, for a failed navigation, also a numeric status code.
 * Both let a handler request cancellation through a Cancel flag that stays on the shared instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CommunicationComponents
{
	/// <summary>
	/// All four values come from the constructor and remain writable afterwards, so any handler's
	/// change is seen by every other holder of the same instance.
	/// </summary>
	public class WebBrowserNavigateErrorEventArgs : EventArgs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode, bool cancel)
		{
			this.url = url;
			this.frame = frame;
			this.statusCode = statusCode;
			this.cancel = cancel;
		}

		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url = value;
			}
		}

		public string Frame
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.frame;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.frame = value;
			}
		}

		public int StatusCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.statusCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.statusCode = value;
			}
		}

		/// <summary>
		/// This Cancel is a field of this class rather than CancelEventArgs, so its starting value
		/// is whatever the constructor received.
		/// </summary>
		public bool Cancel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.cancel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.cancel = value;
			}
		}

		private string url;

		private string frame;

		private int statusCode;

		private bool cancel;
	}

	/// <summary>
	/// Url and Frame cannot change after construction; cancellation uses the inherited Cancel
	/// property, which starts false because the base parameterless constructor runs.
	/// </summary>
	public class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
		{
			this.url = url;
			this.frame = frame;
		}

		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url;
			}
		}

		public string Frame
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.frame;
			}
		}

		private string url;

		private string frame;
	}
}
