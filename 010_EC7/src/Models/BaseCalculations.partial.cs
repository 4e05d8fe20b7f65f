/*
 * Plain data holders for BaseCalculations. One holds the four strength values
 * CalculateWytrzymaloscCharakterystyczna returns. The others hold nullable spacing minimums, split
 * into tension and compression variants, that CalculateA fills per load case and reduces with
 * GetMaxValue.
 */
using EC7.Common.Connectors;
using EC7.Common.Forces;
using EC7.Common.Results;

namespace EC7.Models
{
    public partial class BaseCalculations
    {

        protected class WytrzymaloscCharakterystyczna
        {
            public double fhik;
            public double fh0ik;
            public double fh_alpha_ik;
            public double ki90;
        }

        protected class AResults
        {
            public double? a1, a2, a3t, a3c, a4t, a4c;

            public AResults()
            {
                a1 = null; a2 = null; a3t = null; a3c = null; a4t = null; a4c = null;
            }
        }

        /// <summary>
        /// Adds the a32 and a42 pairs, which start null by default.
        /// </summary>
        protected class ExtendedAResults : AResults
        {
            public double? a32t, a32c, a42t, a42c;
        }
    }
}
