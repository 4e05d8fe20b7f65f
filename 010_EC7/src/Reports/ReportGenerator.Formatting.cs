/*
 * Builds text replacements for report templates by walking an object's public properties through
 * reflection and registering each formatted value on a StringReplacer under a dotted key path.
 * Numeric values pass through FormatToString, which rounds to five decimal places before
 * converting to text. The GetCurrentLC overloads pull the current load case from critical
 * load-case results.
 */
using BraveRex.Data;
using BraveRex.Reporting;
using System;
using System.Collections.Generic;
using System.Windows;
using EC7.Data;
using EC7.Models;
using EC7.TmpViewer;
using EC7.Properties;
using System.Reflection;
using System;

namespace EC7.Reports
{
    public static partial class ReportGenerator
    {
        /// <summary>
        /// Returns only the keys added at this level; keys from nested calls are registered on sr
        /// but not returned, and nested calls run without the connection-check mode.
        /// </summary>
        private static List<string> Replace_PropertyList(object input, StringReplacer sr, string pathPrefix = "", bool IsConnectionCheck = false)
        {
            List<string> replacedKeys = new List<string>();
            foreach (PropertyInfo propertyInfo in (input.GetType()).GetProperties())
            {
                // Indexers need arguments, so calling GetValue without them would throw.
                if (propertyInfo.GetIndexParameters().Length > 0) continue;

                object value = propertyInfo.GetValue(input, null);
                if (value == null) continue;

                string keyPath = pathPrefix + propertyInfo.Name;

                string replacement = null;
                double value_double = 0;
                if(propertyInfo.PropertyType == typeof(DataCell)) value_double = ((DataCell)value).Value;
                else if(IsConnectionCheck)
                {
                    if (propertyInfo.PropertyType == typeof(double))
                    {
                        // A strip connection reports Lp as 1.0 regardless of its stored value.
                        if((input as GeometryModel) != null && ((GeometryModel)input).eConnectionType == EConnectionType.Strip && propertyInfo.Name.CompareTo(nameof(GeometryModel.Lp)) == 0)
                            value_double = 1.0;
                        else
                        value_double = (double)value;

                    
                    }
                    else replacement = value.ToString();
                }  
                else
                {
                    // Outside connection mode only DataCell values are written directly; other
                    // types are descended into, except those in EC7 namespaces.
                    if (propertyInfo.PropertyType.FullName.StartsWith("EC7")) continue;
 
                    Replace_PropertyList(value, sr, pathPrefix + propertyInfo.Name + ".");

                    continue;
                }

                // For example, key "Geo.Lp" with the value 2.345678912 gives "2.34568".
                if (replacement == null) replacement = FormatToString(value_double);

                sr.AddReplacementString(keyPath, replacement, null);
                replacedKeys.Add(keyPath);
            }
            return replacedKeys;
        }

        public static double IsRounded(this double input)
        {
            // Uses the default midpoint rule, which rounds halves to even.
            return Math.Round(input, 5);
        }
        public static string FormatToString(this double input)
        {
            double inputFormatted =input.IsRounded();

            return string.Format($"{inputFormatted}");
        }
        public static string FormatToString(this int input)
        {
            return string.Format($"{input}");
        }
        public static string FormatToString(this string input)
        {
            return string.Format($"{input}");
        }

        public static string FormatToString3(this double input)
        {
            double inputFormatted =input.IsRounded();

            return string.Format($"{inputFormatted}");
        }
        private static Load GetCurrentLC(UltimateLimitStateCriticalLC v) => v?.CurrentLC;
        /// <summary>
        /// Unlike the other two overloads, this one needs a non-null argument.
        /// </summary>
        private static Load GetCurrentLC(ReinforcementCriticalLC v) => v.CurrentLC;
        private static Load GetCurrentLC(ServiceabilityLimitStateCriticalLC v) => v?.CurrentLC;
    }
}
