/*
 * Resolves a dotted property path against an object at runtime through reflection, reading one
 * public property per path segment. It returns the last value reached, or null when the object is
 * null, the path has no segments, a name is not found or a step yields null.
 */
using System;
using System.Reflection;

namespace BraveRex
{
    public static class Reflections
    {
        /// <summary>
        /// For "Address.City" it reads Address from data and then City from that value; if Address
        /// is null the result is null. propertyName is split without a null check, so it must not
        /// be null.
        /// </summary>
        public static object GetPropertyData(object data, string propertyName)
        {
            object value = null;

            if (data != null)
            {
                // Empty segments are dropped, so "a..b" reads a then b, and a path made only of
                // dots gives no segments and a null result.
                string[] splittedPropertyName = propertyName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                if (splittedPropertyName.Length > 0)
                {
                    Type type = data.GetType();

                    for (int i = 0; i < splittedPropertyName.Length && type != null; i++)
                    {
                        PropertyInfo info = type.GetProperty(splittedPropertyName[i]);

                        if (info != null)
                        {
                            data = info.GetValue(data, null);

                            if (data != null)
                            {
                                // The next name is looked up on the runtime type of the current
                                // value, not on the declared property type, so properties that
                                // only a derived type has are still found.
                                type = data.GetType();
                            }
                            else
                            {
                                type = null;
                            }
                        }
                        else
                        {
                            // An unknown name ends the walk with a null result.
                            data = null;
                            type = null;
                        }
                    }
                    value = data;
                }
                else
                {
                    value = null;
                }
            }
            else
            {
                value = null;
            }
            return value;
        }
    }
}
