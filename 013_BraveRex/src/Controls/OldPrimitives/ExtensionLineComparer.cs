/*
 * Orders extension lines by how many start dimensions they have, with the largest count first.
 */
namespace BraveRex.Controls.OldPrimitives
{
    using System.Collections.Generic;

    public class ExtensionLineComparer : IComparer<ExtensionLine>
    {
        #region IComparer<ExtensionLine> Members

        public int Compare(ExtensionLine exLine1, ExtensionLine exLine2)
        {
            if (exLine1 == null) return 0;

            if (exLine2 == null) return 0;

            if (exLine1.StartDimensions == null) return 0;

            if (exLine2.StartDimensions == null) return 0;

            // Null lines or null StartDimensions compare as equal. Counts 3 and 5 give 5 - 3 = 2,
            // which places the first line after the second.
            return exLine2.StartDimensions.Count - exLine1.StartDimensions.Count;
        }

        #endregion

        #region [FACTORY]

        public ExtensionLineComparer()
        {
            // Constructor
        }

        #endregion
    }
}
