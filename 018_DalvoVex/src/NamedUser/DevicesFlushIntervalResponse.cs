using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Null when absent; a present value is a number of days.
    /// </summary>
    public class DevicesFlushIntervalResponse : BaseResponse
    {
        /// <summary>
        /// The parameter that can be returned with successful response.
        /// Indicates devices flush interval in days on the server.
        /// </summary>
        [JsonProperty("result")]
        public int? Result { get; set; }
    }
}
