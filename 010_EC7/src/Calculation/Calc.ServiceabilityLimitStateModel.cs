using EC7;
using EC7.Models;
using EC7.Data.Repositories;
using EC7.Interfaces;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        /// <summary>
        /// Nested in the static partial class Calc; it holds no members yet.
        /// </summary>
        public static class CalcServiceabilityLimitStateModel
        {
        }
    }
}
