using System.Windows;
using System.Windows.Media;
using EC7.Media;

namespace EC7.Controls {
    public partial class CircularPadTopShape : PadTopShape {
        /// <summary>
        /// 等效半径
        /// </summary>
        public double R { get { return (double)GetValue(RProperty); } set { SetValue(RProperty, value); } }
        /// <summary>
        /// Inlining is disabled so this handler stays a separate, overridable call that runs on
        /// every change of R.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnRChanged(double oldValue, double newValue) {
            // Both radii take the new value, so the outline stays a circle of radius R.
            LBOECOOBFFBNFHFMAFECKFJCLCIMFCIMNFAA.RadiusX = newValue;
            LBOECOOBFFBNFHFMAFECKFJCLCIMFCIMNFAA.RadiusY = newValue;
            // The section marker spacing sits 20 units beyond the radius; for R = 50 it becomes
            // 70.
            OMGHKECFLPGHHCLLGACGJBCCPOEGBNLKNCCP.Padding2 = newValue + 20;
            if(isCircCol) {
                var rad = R;
                // The square box spans 2R on each side from (Left − R, Top − R), so the ellipse
                // centres on Data's Left/Top; for R = 50 that is a 100 × 100 box.
                ColumnCirc = new EllipseGeometry(new Rect((dynamic)this.Data.Left - rad, (dynamic)Data.Top - rad, rad * 2.0, rad * 2.0));
            }
            else {
                var rad = R;
                ColumnRect = new Rect((dynamic)this.Data.Left - rad, (dynamic)Data.Top - rad, rad * 2.0, rad * 2.0);
            }
        }
    }
}
