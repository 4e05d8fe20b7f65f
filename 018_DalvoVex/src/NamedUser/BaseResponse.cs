using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Base for every server reply; the derived types add only a nullable or defaulted "result"
    /// field.
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// Indicates whether the operation was successful.
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; } = false;

        /// <summary>
        /// Information about error that occurred during the operation.
        /// </summary>
        [JsonProperty("error")]
        public ResponseError Error { get; set; } = null;
    }

    /// <summary>
    /// Filled only when the server sends an "error" object; otherwise Error stays null.
    /// </summary>
    public class ResponseError
    {
        /// <summary>
        /// The error type.
        /// </summary>
        [JsonProperty("errorType")]
        public string ErrorType { get; set; }

        /// <summary>
        /// The error code.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// The error message.
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Extra data that can be added to the error response.
        /// </summary>
        [JsonProperty("data")]
        public object Data { get; set; }
    }
}
