using System.Runtime.CompilerServices;

namespace CommunicationComponents
{
    public partial class ContactHelper
    {
        // Per-instance set-up: the helper keeps no instance state.
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeInstance(object b)
        {
        }
    }
}
