using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Missing flag deserializes as false, so old processes are kept.
    /// </summary>
    public class SessionSignInResult
    {
        /// <summary>
        /// Indicates whether old processes with the same session must be removed.
        /// </summary>
        [JsonProperty("removeOldProcessesIsRequired")]
        public bool RemoveOldProcessesIsRequired { get; set; } = false;
    }

    public class SessionSignInResponse : BaseResponse
    {
        /// <summary>
        /// The parameter that can be returned with successful response.
        /// </summary>
        [JsonProperty("result")]
        public SessionSignInResult Result { get; set; } = null;
    }

}
