using EC7.Graph;
using EC7.Graph.PoleSet;
using EC7;
using EC7.PageElements;
using EC7.Data.Repositories;
using EC7.Interfaces;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Mutable static field shared process-wide; defaults to false until set.
            /// </summary>
            public static bool _s_fUseEffectiveArea;
        }
    }
}
