using System;
using System.Collections.Generic;
using System.Globalization;
using BraveRex.Properties;

namespace BraveRex.Data.Personalization
{
    /// <summary>
    /// The elements a header or footer can show, by name.
    /// </summary>
    public static class PersonalizationElements
    {
        public const string Date = "Date";
        public const string Logo = "Logo";

        /// <summary>
        /// The type of value each element holds: a date, a picture (bytes), or text for any
        /// other name.
        /// </summary>
        public class ElementTypeMap
        {
            static readonly Dictionary<string, Type> types = new Dictionary<string, Type>
            {
                { Date, typeof(DateTime) },
                { Logo, typeof(byte[]) },
            };

            public Type this[string name]
            {
                get
                {
                    Type type;
                    return types.TryGetValue(name, out type) ? type : typeof(string);
                }
            }

            /// <summary>The element's name as the English resources give it.</summary>
            public static object GetEnglishName(string name)
            {
                return Resources.ResourceManager.GetObject(name, CultureInfo.GetCultureInfo("en"));
            }
        }
    }
}
