using System.Windows;
using System.Windows.Controls;

namespace BraveRex.Controls {
    /// <summary>
    /// Identifies how content is displayed when it is smaller than its containing <see cref="Border"/>.
    /// </summary>
    public enum ZoomMode {

        /// <summary>
        /// Display the content at its actual size, irrespective of the size of the containing <see cref="Border"/>.
        /// </summary>
        ActualSize,

        /// <summary>
        /// Dispaly the content at the largest size than can fit within the containing
        /// <see cref="Border"/>, preserving the content's aspect ratio.
        /// </summary>
        FillSize,
    }

}
