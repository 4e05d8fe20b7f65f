using System;

namespace BraveRex.VL
{
    /// <summary>
    /// Small helpers the calculations use around values that may not be available.
    /// </summary>
    public static class Toolkit
    {
        /// <summary>
        /// Evaluates the value; 0 when evaluating it fails (a missing model part or a model of
        /// another shape) or gives no finite number, so one unavailable term leaves the result
        /// empty instead of stopping the calculation.
        /// </summary>
        public static double SafeGetValue(Func<double> value)
        {
            try
            {
                double v = value();
                return double.IsNaN(v) || double.IsInfinity(v) ? 0 : v;
            }
            catch (Exception e) when (e is NullReferenceException || e is InvalidCastException || e is InvalidOperationException)
            {
                return 0;
            }
        }
    }
}
