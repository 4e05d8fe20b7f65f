/*
 * Provides the Initialize entry point that RuntimeHelper calls from its constructors. As shown,
 * Initialize, Register and the static constructor all have empty bodies.
 */
using System.Runtime.CompilerServices;

namespace Startup
{
    internal partial class Initializer
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register(string b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Initializer() { EnsureInitialized(this); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Initializer()
        {
        }
    }
}
