/*
 * Adds a settable AvoidableGeometry to the dimension base.
 */
using System.Windows.Media;

namespace BraveRex.OldControls.Primitives
{
    public abstract class ExtendedDimension : DimensionBase
    {
        public Geometry AvoidableGeometry { get; set; }
    }
}
