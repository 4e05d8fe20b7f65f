using BraveRex.Controls.Primitives;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace BraveRex.Extensions
{
    /// <summary>
    /// Extension methods for <see cref="IList{T}"/> of <c>T == KeyValuePair{string, Geometry}</c>.
    /// </summary>
    public static class StringGeometryListExtensions
    {
        /// <summary>
        /// Gets an <see cref="ILookup{TKey, TElement}"/> from an <see cref="IList{T}"/> of
        /// <c>T == KeyValuePair{string, Geometry}</c>.
        /// </summary>
        /// <param name="geometries">
        /// The <see cref="IList{T}"/> of <c>T == KeyValuePair{string, Geometry}</c>.
        /// </param>
        /// <returns>
        /// An <see cref="ILookup{TKey, TElement}"/> from an <see cref="IList{T}"/> of
        /// <c>T == KeyValuePair{string, Geometry}</c>.
        /// </returns>
        public static ILookup<string, Geometry> GetGeometriesLookup(
            this IEnumerable<KeyValuePair<string, Geometry>> geometries)
        {
            // ToLookup keeps every pair, so duplicate names group into one key in list order, an
            // absent key yields an empty sequence, and a null key in the input is grouped rather
            // than thrown on.
            return geometries.ToLookup(kvp => kvp.Key, kvp => kvp.Value);
        }

        /// <summary>
        /// Gets an <see cref="ILookup{TKey, TElement}"/> from an <see cref="IList{T}"/> of
        /// <c>T == KeyValuePair{string, ILabel}</c>.
        /// </summary>
        /// <param name="labels">
        /// The <see cref="IList{T}"/> of <c>T == KeyValuePair{string, ILabel}</c> to convert.
        /// </param>
        /// <returns>
        /// An <see cref="ILookup{TKey, TElement}"/> from an <see cref="IList{T}"/> of
        /// <c>T == KeyValuePair{string, ILabel}</c>.
        /// </returns>
        public static ILookup<string, ILabel> GetLabelsLookup(
            this IEnumerable<KeyValuePair<string, ILabel>> labels)
        {
            // Same grouping rules as the geometries lookup: duplicates are kept under one key, and
            // missing keys give an empty sequence.
            return labels.ToLookup(kvp => kvp.Key, kvp => kvp.Value);
        }

        /// <summary>
        /// Adds a <see cref="KeyValuePair{Key, Value}"/> from a name and <see cref="Geometry"/> to
        /// the given list.
        /// </summary>
        /// <param name="geometryList">The list of strings to <see cref="Geometry"/>s pairs.</param>
        /// <param name="name">The name of the <see cref="Geometry"/> to use as key.</param>
        /// <param name="geometry">The <see cref="Geometry"/> to use as value.</param>
        public static void Add(
            this IList<KeyValuePair<string, Geometry>> geometryList, string name, Geometry geometry)
        {
            // Appends without checking for an existing name, so duplicates are allowed and are
            // only grouped later by the lookup methods.
            geometryList.Add(new KeyValuePair<string, Geometry>(name, geometry));
        }

        /// <summary>
        /// Adds a <see cref="KeyValuePair{Key, Value}"/> from a name and <see cref="Pen"/> to
        /// the given list.
        /// </summary>
        /// <param name="geometryList">The list of strings to <see cref="Geometry"/>s pairs.</param>
        /// <param name="name">The name of the <see cref="Pen"/> to use as key.</param>
        /// <param name="pen">The <see cref="Pen"/> to use as value.</param>
        public static void Add(
            this IList<KeyValuePair<string, Pen>> geometryList, string name, Pen pen)
        {
            // Like the Geometry overload, this keeps duplicate names and does not reject a null
            // pen or name.
            geometryList.Add(new KeyValuePair<string, Pen>(name, pen));
        }

        /// <summary>
        /// Adds a <see cref="KeyValuePair{Key, Value}"/> from a name and <see cref="ILabel"/> to
        /// the given list.
        /// </summary>
        /// <param name="geometryList">The list of strings to labels pairs.</param>
        /// <param name="name">The name of the label to use as key.</param>
        /// <param name="label">The <see cref="ILabel"/> to use as value.</param>
        public static void Add(this IList<KeyValuePair<string, ILabel>> geometryList,
            string name, ILabel label)
        {
            // Neither the name nor the label is checked here, so null values are stored as given.
            geometryList.Add(new KeyValuePair<string, ILabel>(name, label));
        }
    }
}
