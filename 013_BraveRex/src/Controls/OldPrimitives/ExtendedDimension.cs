/*
 * Adds to DimensionBase a publicly settable geometry, stored in a plain field, marking an area for
 * the dimension to avoid.
 */
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.OldPrimitives
{
    public abstract class ExtendedDimension : DimensionBase
    {
        private Geometry avoidableGeometry;

        public Geometry AvoidableGeometry { get => avoidableGeometry; set => avoidableGeometry = value; }

        protected ExtendedDimension()
        {
        }
    }
}
