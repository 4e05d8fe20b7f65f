using Newtonsoft.Json;
using System.Collections.Generic;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Both flags default to false, so a reply missing them reads as inactive.
    /// </summary>
    public class LicenseResult
    {
        /// <summary>
        /// Product activation key.
        /// </summary>
        [JsonProperty("activationKey")]
        public string ActivationKey { get; set; }

        /// <summary>
        /// License serial number.
        /// </summary>
        [JsonProperty("serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Indicates whether license is active.
        /// </summary>
        [JsonProperty("licenseIsActive")]
        public bool LicenseIsActive { get; set; } = false;

        /// <summary>
        /// Indicates whether user is active in portal.
        /// </summary>
        [JsonProperty("userLicenseIsActive")]
        public bool UserLicenseIsActive { get; set; } = false;
    }

    /// <summary>
    /// Result stays null when "result" is missing; an empty list means no licences assigned.
    /// </summary>
    internal class LicensesResponse : BaseResponse
    {
        /// <summary>
        /// The parameter that can be returned with successful response.
        /// Contains licenses array that are assigned/rented to a user.
        /// </summary>
        [JsonProperty("result")]
        public List<LicenseResult> Result { get; set; } = null;
    }
}
