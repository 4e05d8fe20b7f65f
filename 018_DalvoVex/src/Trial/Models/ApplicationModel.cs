/*
 * Names the requesting application and its version inside a trial request.
 */
namespace DalvoVex.Trial.Models
{
    public class ApplicationModel
    {
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
    }
}
