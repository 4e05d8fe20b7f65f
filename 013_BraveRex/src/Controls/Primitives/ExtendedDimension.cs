using BraveRex.Extensions;
using System.Windows;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Primitives
{
    /// <summary>
    /// A dimension whose labels must keep clear of one extra region.
    /// </summary>
    public abstract class ExtendedDimension : DimensionBase
    {
        /// <summary>
        /// This geometry stays out of Geometries so that it is never animated together with them.
        /// It may be null when there is nothing to avoid.
        /// </summary>
        private Geometry avoidableGeometry;
        /// <summary>
        /// The path geometry that defines the lines extending through the longest side of the extended label elsewhere in this dimension. NOTE: Do not include this geometry in the geometries property otherwise exceptions will
        /// result as a consequence of animation conflicts.
        /// </summary>
        public Geometry AvoidableGeometry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return avoidableGeometry; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { avoidableGeometry = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ExtendedDimension()
        {
        }
    }
}
