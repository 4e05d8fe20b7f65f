using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Result is null when the reply carries no "result", so check Success first.
    /// </summary>
    public class CanFlushDevicesResponse : BaseResponse
    {
        /// <summary>
        /// The parameter that can be returned with successful response.
        /// Indicates whether it's alloved to flush devices on the server.
        /// </summary>
        [JsonProperty("result")]
        public bool? Result { get; set; }
    }
}
