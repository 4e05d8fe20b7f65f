/*
 * Defines the JSON shapes of service replies: each typed response extends an envelope carrying a
 * success flag and an optional error, and adds a result property whose type varies per call. A
 * separate, loosely typed Response class holds success, data, error code and error message as
 * plain fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    public class Response
    {
        public bool success;
        public object data;
        /// <summary>
        /// Starts at -1, with an empty message, until a caller assigns an error.
        /// </summary>
        public int errorCode = -1;
        public string errorMessage = string.Empty;
    }
}
namespace DalvoVex.NamedUser
{
    public class BaseResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }
        /// <summary>
        /// Maps the JSON key "error" and stays null when the reply omits it.
        /// </summary>
        [JsonProperty("error")]
        public ResponseError Error { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class CanFlushDevicesResponse : BaseResponse
    {
        /// <summary>
        /// Nullable so a reply with no "result" key, or with a JSON null, deserializes to null
        /// rather than false.
        /// </summary>
        [JsonProperty("result")]
        public bool? Result { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class CheckSessionResponse : BaseResponse
    {
        [JsonProperty("result")]
        public bool? Result { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class DevicesFlushIntervalResponse : BaseResponse
    {
        /// <summary>
        /// Nullable so an absent result can be told apart from zero.
        /// </summary>
        [JsonProperty("result")]
        public int? Result { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class IsLicenseActivatedResponse : BaseResponse
    {
        [JsonProperty("result")]
        public bool? Result { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class LicenseResult
    {
        [JsonProperty("activationKey")]
        public string ActivationKey { get; set; }
        [JsonProperty("serialNumber")]
        public string SerialNumber { get; set; }
        [JsonProperty("licenseIsActive")]
        public bool LicenseIsActive { get; set; }
        [JsonProperty("userLicenseIsActive")]
        public bool UserLicenseIsActive { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Internal, unlike the other responses, so only this assembly can use it; a missing result
    /// yields a null list, not an empty one.
    /// </summary>
    internal class LicensesResponse : BaseResponse
    {
        [JsonProperty("result")]
        public List<LicenseResult> Result { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class MaxNumberOfDevicesResponse : BaseResponse
    {
        [JsonProperty("result")]
        public int? Result { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class ResponseError
    {
        [JsonProperty("errorType")]
        public string ErrorType { get; set; }
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
        /// <summary>
        /// Typed as object, so Newtonsoft fills it with whatever JSON token arrives, such as a
        /// JObject or a primitive value.
        /// </summary>
        [JsonProperty("data")]
        public object Data { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class SessionSignInResponse : BaseResponse
    {
        [JsonProperty("result")]
        public SessionSignInResult Result { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class SessionSignInResult
    {
        [JsonProperty("removeOldProcessesIsRequired")]
        public bool RemoveOldProcessesIsRequired { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class SessionTimingResponse : BaseResponse
    {
        [JsonProperty("result")]
        public SessionTimingResult Result { get; set; }
    }
}

namespace DalvoVex.NamedUser
{
    public class SessionTimingResult
    {
        /// <summary>
        /// Both timings are plain ints in seconds, and absent keys deserialize to 0.
        /// </summary>
        [JsonProperty("sessionTimeoutInSeconds")]
        public int SessionTimeoutInSeconds { get; set; }
        [JsonProperty("heartbeatIntervalInSeconds")]
        public int HeartbeatIntervalInSeconds { get; set; }
    }
}
