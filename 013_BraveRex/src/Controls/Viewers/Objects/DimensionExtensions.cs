using BraveRex.Controls.Primitives;
using System.Windows;
using System.Windows.Media;
using DimensionVisual = BraveRex.Controls.Primitives.IDimension;

namespace BraveRex.Controls.Viewers.Objects
{
    /// <summary>
    /// Defines a set of static helper methods for <see cref="DimensionVisual"/> objects.
    /// </summary>
    internal static class DimensionExtensions
    {
        /// <summary>
        /// Moves the connection points and the line of a dimension along its extension line
        /// direction.
        /// </summary>
        /// <param name="dimension">The dimension to move.</param>
        /// <param name="offset">The distance to move the dimension by.</param>
        internal static void Offset(this DimensionVisual dimension, double offset)
        {
            // The unit length of this vector is assumed from the shift stated in the summary; only
            // then does offset equal the distance moved, and a negative offset moves the dimension
            // the opposite way.
            Vector extensionVector = DimensionBase.GetExtensionLineVector(dimension.Orientation);
            Vector displacement = extensionVector * offset;
            dimension.ConnectionPoint1.Location = dimension.ConnectionPoint1.Location + displacement;
            dimension.ConnectionPoint2.Location = dimension.ConnectionPoint2.Location + displacement;
            // Both casts read the same Geometry, so the start and end are shifted on one
            // LineGeometry; a geometry of any other type makes the cast throw
            // InvalidCastException.
            LineGeometry startGeometry = dimension.Geometry;
            startGeometry.StartPoint = startGeometry.StartPoint + displacement;
            LineGeometry endGeometry = dimension.Geometry;
            endGeometry.EndPoint = endGeometry.EndPoint + displacement;
        }
    }
}
