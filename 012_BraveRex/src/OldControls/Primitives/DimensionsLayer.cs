using System.Windows;

namespace BraveRex.OldControls.Primitives
{
    /// <summary>
    /// Provides a simple way to show rectangular dimensions of a Panel in relation to its parent.
    /// </summary>
    public class DimensionsLayer : ScalableLayer
    {

        /// <summary>
        /// Returns the desired size of the DimensionsLayer.
        /// </summary>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            // The layer always asks for zero size, so any room it gets comes from the arrange pass
            // of its parent.
            return default(System.Windows.Size);
        }
    }
}
