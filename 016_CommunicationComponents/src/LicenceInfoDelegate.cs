namespace CommunicationComponents
{
    /// <summary>Fills in the licence information record that LicenseInfo.GetLicenseInfo hands round.</summary>
    public delegate void LicenceInfoDelegate(LicenseInfoRecord record);
}
