using System.Windows;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using EC7.Media;

namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
        /// <summary>The column outline, its cross, the section line and the dimensions are set up for a rectangular column until isCircCol says otherwise.</summary>
        public CircularPadTopShape()
        {
            SetupShapeParts(isCircCol);
        }

        /// <summary>SetupShapeParts removes the parts of its previous call; on the first call there are none.</summary>
        private static void RemoveShapePartIfAny<T>(string name, ShapePartContainer<T> container) where T : class, IShapePart
        {
            T part = container.FindByName(name);
            if (part != null) container.Remove(part);
        }

        /// <summary>The section line runs through the pad's centre.</summary>
        private static void UpdateLayoutAndPlacement(SectionMarkerVisual marker, Point center)
        {
            marker.Center = center;
        }

        /// <summary>The section line is the diagonal from the pad's centre through the column's centre, offset from it.</summary>
        private static void UpdateLayoutAndPlacement(SectionMarkerVisual marker, Vector offset)
        {
            if (offset.Length > 0) marker.Direction = offset;
        }
    }
}
