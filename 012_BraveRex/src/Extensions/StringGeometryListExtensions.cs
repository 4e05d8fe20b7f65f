using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using BraveRex.OldControls.Primitives;


namespace BraveRex.Extensions
{
    /// <summary>
    /// Provides extension methods for lists that pair geometry names with
    /// information about labels located nearby the geometry.
    /// </summary>
    public static class StringGeometryListExtensions
    {
        #region Public Methods

        /// <summary>
        /// Gets a lookup for <see cref="LabelDescription"/> objects accessed
        /// by the name of the geometry they relate.
        /// </summary>
        public static ILookup<string, LabelDescription> GetLabelsLookup( this List<KeyValuePair<string, LabelDescription>> labelList )
        {
            // Keys are compared with the default string comparer, so names differing only in case
            // form separate groups. A name with no labels gives an empty sequence, not an error.
            return labelList.ToLookup( kvp => kvp.Key, kvp => kvp.Value );
        }

        /// <summary>
        /// Creates a new <see cref="KeyValuePair{string,LabelDescription}"/>
        /// and adds it to the specified list.
        /// </summary>
        public static void Add( this List<KeyValuePair<string, LabelDescription>> geometryList, string name, LabelDescription labelDescription )
        {
            // Duplicate names are kept as separate entries; the lookup later groups them under one
            // key in insertion order.
            geometryList.Add( new KeyValuePair<string, LabelDescription>( name, labelDescription ) );
        }

        #endregion
    }
}
