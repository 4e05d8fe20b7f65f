/*
 * Maps points between a land coordinate window and a view of size viewMax, using a per-axis scale
 * recomputed whenever the window is set. SetLandMinMax widens a too-narrow window and then derives
 * the scale. LandToView and ViewToLand read that shared window and scale, flipping Y so land Y
 * grows upward while view Y is measured down from viewMax.Y.
 */
using System;
using System.Windows;

namespace EC7.MathT {

    public class ConvCoord {

        public enum StartCorner { TopLeft, TopRight, BottomLeft, BottomRight, Center, None }
        public System.Windows.Point LandScale { get { return landScale; } }
        public System.Windows.Point LandMin { get { return landMin; } }
        public System.Windows.Point LandMax { get { return landMax; } }
        System.Windows.Point landScale, landMin, landMax, minLandSize, totalLandMin, totalLandMax, viewMax;
        StartCorner viewStartCorner;
        private StartCorner ViewStartCorner { get { return viewStartCorner; } set { viewStartCorner = value; } }

        /// <summary>
        /// Scale (1,1) is set directly here and matches the 10-unit land window shown on a 10-unit
        /// view.
        /// </summary>
        public ConvCoord() { viewStartCorner = StartCorner.BottomLeft; minLandSize = new System.Windows.Point(2, 2); totalLandMin = new System.Windows.Point(0, 0); totalLandMax = new System.Windows.Point(10, 10); landMin = new System.Windows.Point(0, 0); landMax = new System.Windows.Point(10, 10); viewMax = new System.Windows.Point(10, 10); landScale = new System.Windows.Point(1, 1); }

        /// <summary>
        /// Uses the full land extent as the first visible window, so the scale is computed at once.
        /// </summary>
        public ConvCoord(System.Windows.Point _viewMax, System.Windows.Point _totalLandMin, System.Windows.Point _totalLandMax) { viewStartCorner = StartCorner.BottomLeft; minLandSize = new System.Windows.Point(2, 2); totalLandMin = _totalLandMin; totalLandMax = _totalLandMax; viewMax = _viewMax; SetLandMinMax(totalLandMin, totalLandMax); }

        /// <summary>
        /// A zero land span keeps the previous scale, and a zero view size gives a scale of 1. For
        /// BottomLeft both axes take the smaller scale to keep proportions: view (100,50) over a 10
        /// by 10 window gives (10,5), then (5,5).
        /// </summary>
        private System.Windows.Point CalculateLandScale() {
            if (landMax.X - landMin.X == 0)
                return landScale;
            if (landMax.Y - landMin.Y == 0)
                return landScale;
            double scaleX, scaleY;
            if (viewMax.X == 0) { scaleX = 1; } else { scaleX = viewMax.X / (landMax.X - landMin.X); }
            if (viewMax.Y == 0) { scaleY = 1; } else { scaleY = viewMax.Y / (landMax.Y - landMin.Y); }
            if (viewStartCorner == StartCorner.BottomLeft) {
                if (scaleX > scaleY)
                    scaleX = scaleY;
                else
                    scaleY = scaleX;
            }
            return new System.Windows.Point(scaleX, scaleY);
        }

        public void SetLandMinMax(System.Windows.Point _landMin, System.Windows.Point _landMax) {
            landMin = _landMin;
            landMax = _landMax;
            double size;
            size = landMax.X - landMin.X;
            if (size < minLandSize.X) {
                // Pads each side by half the shortfall so the span becomes exactly 2: a span of
                // 0.5 gets 0.75 on each side.
                size = (2 - size) / 2;
                landMin.X = landMin.X - size;
                landMax.X = landMax.X + size;
            }
            size = landMax.Y - landMin.Y;
            if (size < minLandSize.Y) {
                size = (2 - size) / 2;
                landMin.Y = landMin.Y - size;
                landMax.Y = landMax.Y + size;
            }
            landScale = CalculateLandScale();
        }

        /// <summary>
        /// Rounds to whole view units: with landMin (0,0), scale (5,5) and viewMax.Y 50, land (2,3)
        /// maps to (10,35).
        /// </summary>
        public System.Windows.Point LandToView(System.Windows.Point Point) {
            double viewX = Convert.ToInt32(Math.Round((Point.X - landMin.X) * landScale.X, 0));
            double viewY = Convert.ToInt32(Math.Round((Point.Y - landMin.Y) * landScale.Y, 0));
            return new System.Windows.Point(viewX, viewMax.Y - viewY);
        }

        /// <summary>
        /// Inverts LandToView without rounding, so view (10,35) returns land (2,3).
        /// </summary>
        public System.Windows.Point ViewToLand(System.Windows.Point point) {
            double xV = point.X, yV = point.Y;
            double lX = xV / landScale.X + landMin.X;
            double lY = (viewMax.Y - yV) / landScale.Y + landMin.Y;
            return new System.Windows.Point(lX, lY);
        }

    }
}
