/*
 * Keeps a circular pad's outer circle, section marker padding and column placement in step with
 * its radius whenever that radius changes.
 */
using System.Windows;
using System.Windows.Media;
using EC7.Media;

namespace EC7.Controls {
    public partial class CircularPadTopShape : PadTopShape {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnRChanged(double oldValue, double newValue) {
            // Both radii get the same value so the outline stays a circle.
            outerCircleGeometry.RadiusX = newValue;
            outerCircleGeometry.RadiusY = newValue;
            // The marker's padding follows the radius plus a fixed default offset.
            sectionMarkerVisual.Padding2 = newValue + defaultSmallSectionPadding;
            // The pad's centre is (R, R), so the column is placed again from the new radius.
            if(isCircCol) {
                ColumnCirc = CalculateCircColumn(newValue, data.ex1, data.ey, data.r1);
            }
            else {
                ColumnRect = CalculateRectColumn(newValue, data.ex1, data.ey, data.l1, data.b1);
            }
        }
    }
}
