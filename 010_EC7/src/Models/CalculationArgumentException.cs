using System;
using BIMCommonUtils.Logger;

namespace EC7.Models
{
    /// <summary>
    /// Raised by a calculation stage for input it cannot use; carries the log entry that
    /// BaseCalculations.Calculate adds to the log instead of the generic stage error.
    /// </summary>
    public class CalculationArgumentException : ArgumentException
    {
        public CalculationArgumentException(LogItem item)
            : base(item?.Message)
        {
            Item = item;
        }

        public LogItem Item { get; private set; }
    }
}
