/*
 * Holds a license's activation id and serial number, both empty strings by default.
 */
namespace DalvoVex.NamedUser
{
    public class LicenseData
    {
        public string activationId = string.Empty;
        public string serialNumber = string.Empty;
    }
}
