using System.Collections.Generic;
using System.IO;
using BIMCommonUtils.ReportingServices;
using EC7.Enums;

namespace EC7.Common.ReportEngine
{
    /// <summary>
    ///     Common Web Base Parser for different types of reports
    /// </summary>
    public abstract class CommonConnectionWebParser : BaseParser
    {
        #region public methods

        public string ProcessReport(bool isShort,string languageCode)
        {
            // The initial empty value is always replaced by the result of Parse.
            string result = string.Empty;

            // Images must be prepared before parsing so the parsed report can use them; the base
            // implementation does nothing.
            PrepareImages(isShort, languageCode);
            // Both fields must be set by the derived class before this call, since they are passed
            // to Parse as they stand.
            result = Parse(_reportStream, _destinationFolder);

            return result;
        }

        #endregion


        #region Fields

        /// <summary>
        ///     Report base stream
        /// </summary>
        protected Stream _reportStream;

        /// <summary>
        ///     Destination folder
        /// </summary>
        protected string _destinationFolder;
        #endregion

        #region Protected Methods

        /// <summary>
        ///     Prepare element condition
        /// </summary>
        protected virtual void PrepareElementConditions() { }

        /// <summary>
        /// Prepared connection images
        /// </summary>
        /// <param name="isShort">user decide if he want short report</param>
        /// <param name="languageCode">current report language</param>
        protected virtual void PrepareImages(bool isShort, string languageCode) { }

        /// <summary>
        ///     Adds verification rule used in conditions for building report
        /// </summary>
        protected void AddVerificationRule(List<string> filters, ConnectionResultEnum result, string keyVerified,
            string keyNotVerified)
        {
            // An empty remove code means no extra key is added for NA.
            AddVerificationRule(filters, result, keyVerified, keyNotVerified, string.Empty);
        }

        /// <summary>
        ///     Adds verification rule used in conditions for building report
        /// </summary>
        /// <param name="filters">filters (conditions) collection</param>
        /// <param name="result">type of result</param>
        /// <param name="keyVerified">key to add when result is NOT_VERIFIED or NA</param>
        /// <param name="keyNotVerified">key to add when result is VERIFIED or NA</param>
        /// <param name="removeCode">code to remove when NA</param>
        protected void AddVerificationRule(List<string> filters, ConnectionResultEnum result, string keyVerified,
            string keyNotVerified,string removeCode)
        {
            // Each key added names a report section to exclude: the section that does not match
            // the result.
            switch (result)
            {
                case ConnectionResultEnum.VERIFIED:
                    filters.Add(keyNotVerified);
                    break;
                case ConnectionResultEnum.NOT_VERIFIED:
                    filters.Add(keyVerified);
                    break;
                // NA drops both result sections, and optionally one more section named by
                // removeCode.
                case ConnectionResultEnum.NA:
                    filters.Add(keyVerified);
                    filters.Add(keyNotVerified);
                    // The comparison is by value, so only a non-empty code is added; a null
                    // removeCode is not equal to empty and would be added.
                    if (removeCode != string.Empty)
                        filters.Add(removeCode);
                    break;
            }
        }

        /// <summary>
        ///     Adds verification rule used in conditions for building report
        /// </summary>
        /// <param name="filters">filters (conditions) collection</param>
        /// <param name="result">type of result</param>
        /// <param name="keyVerified">key to add when result is NOT_VERIFIED or NA</param>
        /// <param name="keyNotVerified">key to add when result is VERIFIED or NA</param>
        /// <param name="removeCodes">codes to remove when NA</param>
        protected void AddVerificationRule(List<string> filters, ConnectionResultEnum result, string keyVerified,
            string keyNotVerified, List<string> removeCodes)
        {
            // Same rule as the single-code overload, but NA may exclude several extra sections.
            switch (result)
            {
                case ConnectionResultEnum.VERIFIED:
                    filters.Add(keyNotVerified);
                    break;
                case ConnectionResultEnum.NOT_VERIFIED:
                    filters.Add(keyVerified);
                    break;
                case ConnectionResultEnum.NA:
                    filters.Add(keyVerified);
                    filters.Add(keyNotVerified);
                    // A null list adds no extra keys; an empty list does the same. Duplicates are
                    // added as given.
                    if (removeCodes != null)
                    {
                        foreach (var removeCode in removeCodes)
                            filters.Add(removeCode);
                    }
                    break;
            }
        }
        #endregion
    }
}
