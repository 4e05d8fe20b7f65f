using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Both values default to 0 when absent; a zero interval should not drive a heartbeat timer.
    /// </summary>
    public class SessionTimingResult
    {
        /// <summary>
        /// Time in seconds from last user’s action to start timing.
        /// If user did not started to use license for this period then the license will release.
        /// </summary>
        [JsonProperty("sessionTimeoutInSeconds")]
        public int SessionTimeoutInSeconds { get; set; } = 0;

        /// <summary>
        /// Defined how often to send a heartbeat request to the server.
        /// </summary>
        [JsonProperty("heartbeatIntervalInSeconds")]
        public int HeartbeatIntervalInSeconds { get; set; } = 0;
    }

    /// <summary>
    /// Result is null unless the reply holds a "result" object.
    /// </summary>
    public class SessionTimingResponse : BaseResponse
    {
        /// <summary>
        /// The parameter that can be returned with successful response.
        /// </summary>
        [JsonProperty("result")]
        public SessionTimingResult Result { get; set; } = null;
    }
}
