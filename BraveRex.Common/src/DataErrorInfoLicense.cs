// Stand-in for the maker's licence registration of its validation (data-error-info) component: the
// licence service is not rebuilt here. It holds and makes no key and answers no check; it only lets
// the view models that call it run.
namespace BraveRex.Common
{
    public static class DataErrorInfoLicense
    {
        public static void SetLicense()
        {
        }
    }
}
