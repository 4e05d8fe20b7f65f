/*
 * Holds the Initialize and Notify entry points that other classes here call before their own work;
 * as written, both bodies and the static constructor return without doing anything.
 */
namespace Bootstrap
{
    using System.Runtime.CompilerServices;

    internal partial class Initializer
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Notify(string value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Initializer()
        {
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Initializer()
        {
        }
    }
}
