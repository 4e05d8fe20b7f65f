/*
 * Holds one operation's outcome; it starts as a failure with no data, an empty message and error
 * code -1.
 */
using DalvoVex;
using Newtonsoft.Json;

namespace DalvoVex.NamedUser
{
    // Main Response
    public class Response
    {
        public bool success = false;
        public object data = null;
        public string errorMessage = string.Empty;
        public int errorCode = -1;
    }
}
