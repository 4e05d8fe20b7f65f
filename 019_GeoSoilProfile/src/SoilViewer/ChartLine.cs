using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// The depth axis at the left edge of the viewer: a vertical line from the top of the profile
    /// to its bottom, with a tick at every metre of depth.
    /// </summary>
    public class ChartLine
    {
        private const double AxisX = 20;

        private const double TickLength = 6;

        private readonly Line axis;

        private readonly List<Line> ticks;

        /// <summary>
        /// Creates the axis.
        /// </summary>
        /// <param name="y">Y of the bottom of the axis in pixels</param>
        /// <param name="width">Width of the viewer in pixels</param>
        /// <param name="x">Y of the top of the axis in pixels</param>
        /// <param name="scale">Pixels per metre of depth</param>
        /// <param name="settings">Brushes of the viewer</param>
        public ChartLine(double y, double width, double x, double scale, ViewerSettings settings)
        {
            axis = new Line { Stroke = settings.chartTextBrush, StrokeThickness = 1 };
            ticks = new List<Line>();
            // One tick per whole metre between the top and the bottom.
            int count = Math.Abs(scale) > 0 ? (int)Math.Floor((y - x) / Math.Abs(scale)) + 1 : 1;
            for (int i = 0; i < Math.Max(count, 1); i++)
            {
                ticks.Add(new Line { Stroke = settings.chartTextBrush, StrokeThickness = 1 });
            }
            Resize(width, y, scale, x);
        }

        /// <summary>
        /// Places the axis and its ticks again.
        /// </summary>
        /// <param name="w">Width of the viewer in pixels</param>
        /// <param name="h">Y of the bottom of the axis in pixels</param>
        /// <param name="scale">Pixels per metre of depth (its sign is ignored)</param>
        /// <param name="top">Y of depth zero in pixels</param>
        public void Resize(double w, double h, double scale, double top)
        {
            axis.X1 = AxisX;
            axis.X2 = AxisX;
            axis.Y1 = top;
            axis.Y2 = h;
            for (int i = 0; i < ticks.Count; i++)
            {
                double tickY = top + i * Math.Abs(scale);
                ticks[i].X1 = AxisX - TickLength / 2;
                ticks[i].X2 = AxisX + TickLength / 2;
                ticks[i].Y1 = tickY;
                ticks[i].Y2 = tickY;
                // Ticks that the new scale pushes below the bottom are hidden.
                ticks[i].Visibility = tickY <= h ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public List<FrameworkElement> GetChartShapes()
        {
            List<FrameworkElement> shapes = new List<FrameworkElement> { axis };
            shapes.AddRange(ticks);
            foreach (FrameworkElement shape in shapes)
            {
                Panel.SetZIndex(shape, 100);
            }
            return shapes;
        }
    }
}
