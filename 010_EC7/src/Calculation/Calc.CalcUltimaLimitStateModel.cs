/*
 * Private helper inside nested partial static classes that combines four doubles as (a − b/2)·(c +
 * d/2)/(a + b/2).
 */
using BraveRex;
using EC7.Models;
using EC7.ViewModels;

namespace EC7.Calculation
{
    #region StressesDistribution

    public static partial class Calc
    {
        #region CalcUltimaLimitStateModel

        public static partial class CalcUltimaLimitStateModel
        {
            private static double _SGN(double a, double b, double c, double d)
            {
                // Example: a=4, b=2, c=3, d=2 gives 3·4/5 = 2.4; when a + b/2 is zero, double
                // division yields infinity or NaN rather than throwing.
                return (a - b / 2.0) * (c + d / 2.0) / (a + b / 2.0);
            }
        }

        #endregion CalcUltimaLimitStateModel
    }

    #endregion StressesDistribution
}
