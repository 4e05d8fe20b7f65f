using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Null Result means unknown, distinct from false meaning not activated.
    /// </summary>
    public class IsLicenseActivatedResponse : BaseResponse
    {
        /// <summary>
        /// The parameter that can be returned with successful response.
        /// Indicates whether the license is activated or not.
        /// </summary>
        [JsonProperty("result")]
        public bool? Result { get; set; }

    }
}
