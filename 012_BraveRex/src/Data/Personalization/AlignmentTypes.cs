/*
 * Derives a map over the Alignment enum from EnumToValueMap and adds static helpers that return
 * the project's resource manager and culture as plain objects.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using BraveRex.Common;
using BraveRex.Properties;
namespace BraveRex.Data.Personalization
{
    public class AlignmentTypes : EnumToValueMap<Alignment>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceManager()
            => Resources.ResourceManager;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCulture() => Resources.Culture;
        /// <summary>
        /// Both helpers return a fixed constant and read no state.
        /// </summary>
        internal static bool AlwaysTrue() => true;
        internal static bool AlwaysFalse() => false;
    }
}
