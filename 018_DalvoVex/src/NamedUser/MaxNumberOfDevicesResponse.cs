using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Null Result means the server sent no limit, not a limit of zero.
    /// </summary>
    public class MaxNumberOfDevicesResponse : BaseResponse
    {
        /// <summary>
        /// The parameter that can be returned with successful response.
        /// Defines maximum number of devices on the server.
        /// </summary>
        [JsonProperty("result")]
        public int? Result { get; set; }
    }
}
