/*
 * Derives a map over the Location enum from EnumToValueMap and exposes the project's resource
 * manager and culture as untyped objects, along with two constant helpers.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using BraveRex.Common;
using BraveRex.Properties;
namespace BraveRex.Data.Personalization
{
    public class LocationTypes : EnumToValueMap<Location>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() => Resources.ResourceManager;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCulture() => Resources.Culture;
        /// <summary>
        /// Makes one parameterless external static call; nothing here uses a result from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
        internal static bool AlwaysTrue() => true;
        internal static bool AlwaysFalse() => false;
    }
}
