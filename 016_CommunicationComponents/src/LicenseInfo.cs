namespace CommunicationComponents
{
    /// <summary>
    /// license info
    /// </summary>
    public partial class LicenseInfo
    {
        /// <summary>
        /// be invoked when the license infomation be required.
        /// </summary>
        public static event LicenceInfoDelegate LicenseInfoEvent;

        /// <summary>
        /// returns license information what is required
        /// </summary>
        /// <returns></returns>
        public static LicenseInfoRecord GetLicenseInfo()
        {
            LicenseInfoRecord LicenseInfo = null;
            
            // With no subscribers, null is returned rather than an empty record, so callers must
            // check for null.
            if (LicenseInfoEvent != null)
            {
                LicenseInfo = new LicenseInfoRecord();
                // Every subscriber runs in turn on the same record, so later handlers see and can
                // overwrite earlier values, and an exception from any handler propagates out of
                // this call.
                LicenseInfoEvent(LicenseInfo);
            }
            return LicenseInfo;
        }
    }
}
