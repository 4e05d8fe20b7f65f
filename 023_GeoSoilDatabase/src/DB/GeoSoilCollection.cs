/*
 * An observable list of GeoSoilEntity items that raises change notifications whenever entries are
 * added, removed or replaced.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB
{
    public class GeoSoilCollection : ObservableCollection<GeoSoilEntity>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoSoilCollection()
        {
        }
    }
}
