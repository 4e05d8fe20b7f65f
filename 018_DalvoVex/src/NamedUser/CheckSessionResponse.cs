using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Null Result means the server gave no answer, not that sign-in is unneeded.
    /// </summary>
    public class CheckSessionResponse : BaseResponse
    {
        /// <summary>
        /// The parameter that can be returned with successful response.
        /// Indicates whether the user is required to sign in on the device.
        /// </summary>
        [JsonProperty("result")]
        public bool? Result { get; set; }
    }
}
