/*
 * Supplies the static Initialize hook that MarkerAttribute and TokenResolver call before their own
 * setup, along with a Register method that takes a string.
 */
using System.Runtime.CompilerServices;


namespace Runtime
{
	internal partial class RuntimeGuard
	{
		static bool initialized;
		[MethodImpl (MethodImplOptions.NoInlining)]
		static internal void Initialize ()
		{
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		static internal void Register (string b)
		{


		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeGuard ()
		{
			InitializeInstance(this);


		}
	}
}
