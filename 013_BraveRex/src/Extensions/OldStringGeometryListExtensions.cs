/*
 * Helpers for lists of name and LabelDescription pairs: one groups them by name, and the other
 * appends a pair built from its two parts.
 */
using BraveRex.Controls.OldPrimitives;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

namespace BraveRex.Extensions
{
    public static class OldStringGeometryListExtensions
    {
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public static ILookup<string, LabelDescription> GetLabelsLookup(
            this IEnumerable<KeyValuePair<string, LabelDescription>> labels)
        {
            // Duplicate names are kept in one group in list order, and a missing name yields an
            // empty sequence, not an exception.
            return labels.ToLookup(kvp => kvp.Key, kvp => kvp.Value);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(this IList<KeyValuePair<string, LabelDescription>> geometryList, string name,
            LabelDescription label)
        {
            geometryList.Add(new KeyValuePair<string, LabelDescription>(name, label));
        }
    }
}
