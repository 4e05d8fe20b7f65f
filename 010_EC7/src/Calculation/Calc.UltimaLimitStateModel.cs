/*
 * Holds one process-wide boolean flag, shared by all callers.
 */
using EC7;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Static and writable, so it defaults to false until set.
            /// </summary>
            public static bool _s_fUseEffectiveArea;
        }
    }
}
