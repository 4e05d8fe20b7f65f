/*
 * Groups the user, application and extra parameters into one JSON request body.
 */
namespace DalvoVex.Trial.Models
{
    public class TrialRequestModel
    {
        public UserInfo UserInfo { get; set; }
        public ApplicationModel Application { get; set; }
        public RequestExtraParameters ExtraParameters { get; set; }
    }
}
