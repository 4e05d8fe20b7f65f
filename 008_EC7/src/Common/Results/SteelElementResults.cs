/*
 * Element results for a steel element that add a stretch-forces capacity check and a steel shear
 * capacity check to the base element checks. ConstructResultsObjects creates both checks with the
 * element's index, so they must exist before the report, invalidation and validity methods use
 * them. Report preparation and validity pass through to the base and then to each check.
 */
using System;
using System.Linq;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils;
using EC7.Enums;
using System.Runtime.Serialization;

namespace EC7.Common.Results
{
    [Serializable]
    public class SteelElementResults : ElementResults
    {
        public StretchForcesCapacityResult stretchForcesCapacityResult { get; set; }
        public SteelShearCapacityResult steelShearCapacityResult { get; set; }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // The steel checks write their report parameters after the base element's, using the
            // same parser and parameter string.
            stretchForcesCapacityResult.PrepareReportParameters(parser, paramer);
            steelShearCapacityResult.PrepareReportParameters(parser, paramer);
        }

        public SteelElementResults(string index) : base(index) { }

        public SteelElementResults(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override void ConstructResultsObjects()
        {
            base.ConstructResultsObjects();
            stretchForcesCapacityResult = new StretchForcesCapacityResult(_index);
            steelShearCapacityResult = new SteelShearCapacityResult(_index);
        }

        internal override void InvalidateResults()
        {
            // Both steel checks are reset to NOT_VERIFIED.
            stretchForcesCapacityResult.Result = ConnectionResultEnum.NOT_VERIFIED;
            steelShearCapacityResult.Result = ConnectionResultEnum.NOT_VERIFIED;
        }

        public override bool IsValid()
        {
            // The non-short-circuit & runs every IsValid call, even after an earlier one returns
            // false.
            return base.IsValid() & stretchForcesCapacityResult.IsValid() & steelShearCapacityResult.IsValid();
        }

        public override double GetWspolczynnikWytezenia()
        {
            double result = 0.0;
                double base_res = base.GetWspolczynnikWytezenia();
                double[] workingRatios = new double[3];
                workingRatios[0] = base_res;
                workingRatios[1] = stretchForcesCapacityResult.GetWspolczynnikWytezenia();
                workingRatios[2] = steelShearCapacityResult.GetWspolczynnikWytezenia();
                // The element's value is the largest of the three ratios; for example, base 0.4,
                // stretch 0.9 and shear 0.7 give 0.9.
                result = workingRatios.Max();
            return result;
        }
    }
}
