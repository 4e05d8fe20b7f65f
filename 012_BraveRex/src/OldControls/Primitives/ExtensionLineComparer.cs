using System.Collections.Generic;

namespace BraveRex.OldControls.Primitives
{
    /// <summary>
    /// Implements a comparer object to compare extension line structures.
    /// </summary>
    public class ExtensionLineComparer : IComparer<ExtensionLine>
    {   // Class ExtensionLineComparer.
        #region EXPOSED METHODS
        /// <summary>
        /// Determines that two extension line structures are the same.
        /// </summary>
        /// <param name="exLine1">First structure to be compared.</param>
        /// <param name="exLine2">Second structure to be compared.</param>
        /// <returns>Zero if both structures are the same.
        /// Otherwise it return the difference.</returns>
        public int Compare(ExtensionLine exLine1, ExtensionLine exLine2)
        {   int line1Size = exLine1.ItemLinkLines.Count;
            // Sorts by descending link count, so extension lines with more item link lines come
            // first; equal counts return zero and keep no defined order in an unstable sort.
            int line2Size = exLine2.ItemLinkLines.Count;
            // Both counts are non-negative list sizes, so the subtraction cannot overflow.
            return line2Size - line1Size;
        }   // Public Function Compare.
        #endregion
    }
}
