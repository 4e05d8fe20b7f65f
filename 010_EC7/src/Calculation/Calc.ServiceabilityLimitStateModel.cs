using EC7;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        /// <summary>
        /// Nested in the static partial class Calc; it holds no members yet.
        /// </summary>
        public static partial class CalcServiceabilityLimitStateModel
        {
        }
    }
}
