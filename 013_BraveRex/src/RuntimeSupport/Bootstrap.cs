using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
	internal partial class Bootstrap
	{
		/// <summary>
		/// Does nothing; marked no-inlining, so the call still stays a separate method call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Run()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Run(string value)
		{
		}

		/// <summary>
		/// Passes the new instance to AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bootstrap()
		{
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Bootstrap()
		{
		}

		private static bool started;
	}
}
