/*
 * An observable list of UnitType entries that raises change notifications when entries are added
 * or removed.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace BraveRex.Data {
    public class ComboBoxForceType : ObservableCollection<UnitType> {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComboBoxForceType() {
        }
    }
}
