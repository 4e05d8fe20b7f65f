using System.Windows.Media;

namespace BraveRex.Media
{
    public abstract class GeometryBaseImpl : GeometryBase
    {
        protected readonly StreamGeometry geometry;

        /// <summary>
        /// Always the same field instance, which keeps the transform set by the base class.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get { return geometry; }
        }
    }
}
