/*
 * Draws an extra level line across the same horizontal span as a reference line, with a thin
 * rounded stroke and a filled triangular arrow tip 20 pixels left of its right end. GetShapes and
 * Resize both rebuild the arrow from the line's current end point, so the tip follows the line.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GeoSoilDatabase;

namespace GeoSoilProfile.SoilViewer
{
    public class AdditionalLine : LevelLine
    {
        Polygon tip = new Polygon();
        bool bottom = false;

        /// <summary>
        /// A line at level Y spanning the same width as referenceLine, with an arrow tip near its
        /// end; bottom keeps the first shape of the base line.
        /// </summary>
        public AdditionalLine(LevelLine referenceLine, double Y, string description, ViewerSettings vSettings, bool bottom)
            : base(referenceLine.X1, referenceLine.X2, Y, description, vSettings)
        {
            this.bottom = bottom;
        }

        protected override void SetStroke(SolidColorBrush newColor)
        {
            base.SetStroke(newColor);
            levelLine.StrokeThickness = 1;
            levelLine.StrokeLineJoin = PenLineJoin.Round;

            // Outline and fill share the line's brush, so each SetStroke call recolours the arrow
            // along with the line.
            tip.Stroke = levelLine.Stroke;
            tip.Fill = levelLine.Stroke;
            tip.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);
        }

        protected override void SetTextBlockProperties(string description, SolidColorBrush newColor)
        {
            base.SetTextBlockProperties(description, newColor);
        }


        private void UpdateArrow()
        {
            tip.Points.Clear();

            // phi is π/2, so phi1 is 1 and phi2 is about 0. The points come out near (X2-26,
            // Y1-6), (X2-20, Y1) and (X2-14, Y1-6): a downward-pointing triangle whose apex
            // touches the line.
            double phi = Math.Atan2(100, 0);
            double phi1 = Math.Sin(phi);
            double phi2 = Math.Cos(phi);

            #region Arrows
            // Arrows
            double opp = 6;
            double height = 6;

            Point arrow1 = new Point(levelLine.X2 - 20 - (opp * phi2 + height * phi1), levelLine.Y1 + (opp * phi2 - height * phi1));
            Point arrow2 = new Point(levelLine.X2 - 20, levelLine.Y1);
            Point arrow3 = new Point(levelLine.X2 - 20 - (opp * phi2 - height * phi1), levelLine.Y1 - (height * phi1 + opp * phi2));
            #endregion

            #region Create line segments
            tip.Points.Add(arrow1);
            tip.Points.Add(arrow2);
            tip.Points.Add(arrow3);
            #endregion
        }

        protected override List<FrameworkElement> GetShapes()
        {
            List<FrameworkElement> shapeList = base.GetShapes();
            if (bottom == false)
            {
                // RemoveAt(0) needs the base list to be non-empty.
                shapeList.RemoveAt(0);
            }
            UpdateArrow();
            shapeList.Add(tip);

            return shapeList;
        }

        /// <summary>
        /// This hides the base Resize rather than overriding it, so a call made through a LevelLine
        /// reference skips it. X1 is kept, and the right end stops 35 pixels short of the chart
        /// width.
        /// </summary>
        public new void Resize(double chartPixelWidth, double Y)
        {
            SetPosition(X1, Y, chartPixelWidth - 35, Y);
            this.UpdateArrow();
        }
    }
}
