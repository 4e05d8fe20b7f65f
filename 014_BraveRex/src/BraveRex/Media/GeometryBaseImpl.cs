using System.Windows.Media;

namespace BraveRex.Media
{
    public abstract class GeometryBaseImpl : GeometryBase
    {
        protected readonly StreamGeometry geometry = new StreamGeometry();

        /// <summary>
        /// Called by the constructors of the shapes; the geometry is created with the object,
        /// so there is nothing more to set up before the first outline is drawn.
        /// </summary>
        protected void Init()
        {
        }

        /// <summary>
        /// Always the same field instance, which keeps the transform set by the base class.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get { return geometry; }
        }
    }
}
