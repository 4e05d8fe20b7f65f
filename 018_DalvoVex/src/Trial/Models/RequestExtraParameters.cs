/*
 * Carries the verification code and the flags that go with a trial request.
 */
namespace DalvoVex.Trial.Models
{
    public class RequestExtraParameters
    {
        public bool SendToRequestService { get; set; }
        public string VerificationCode { get; set; }
        public bool IsResend { get; set; }
        public bool SkipVerification { get; set; }
    }
}
