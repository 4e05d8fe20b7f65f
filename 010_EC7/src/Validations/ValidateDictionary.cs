/*
 * Holds one process-wide string-to-string map, created by the static constructor before first use.
 */
using System.Collections.Generic;

namespace EC7.Validations
{
    public static class ValidateDictionary
    {
        public static Dictionary<string, string> Dictionary;

        static ValidateDictionary()
        {
            ValidateDictionary.Dictionary = new Dictionary<string, string>();
        }
    }
}
