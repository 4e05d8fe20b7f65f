using System.Collections.Generic;
using EC7.Enums;

namespace EC7.Common.ReportEngine
{
    /// <summary>
    ///     Common Base Parser for different types of reports
    /// </summary>
    public class CommonConnectionParser
    {
        #region Protected Methods

        /// <summary>
        ///     Adds verification rule used in conditions for building report
        /// </summary>
        protected void AddVerificationRule(List<string> filters, ConnectionResultEnum result, string keyVerified,
            string keyNotVerified)
        {
            // Filters list the report keys to leave out, so the key opposite to the result is
            // added; an unlisted result value adds nothing.
            switch (result)
            {
                case ConnectionResultEnum.VERIFIED:
                    filters.Add(keyNotVerified);
                    break;
                case ConnectionResultEnum.NOT_VERIFIED:
                    filters.Add(keyVerified);
                    break;
                // NA hides both the verified and the not-verified section.
                case ConnectionResultEnum.NA:
                    filters.Add(keyVerified);
                    filters.Add(keyNotVerified);
                    break;
            }
        }
        #endregion
    }
}
