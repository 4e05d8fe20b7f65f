using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// The tip that shows the chart value under the mouse.
    /// </summary>
    public class ChartTip
    {
        private readonly Border tip;

        private readonly TextBlock tipText;

        /// <param name="width">Width of the viewer in pixels</param>
        public ChartTip(double width)
        {
            tipText = new TextBlock { FontSize = 11, Foreground = new SolidColorBrush(Colors.White), TextAlignment = TextAlignment.Center };
            tip = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(200, 60, 60, 60)),
                Padding = new Thickness(4, 2, 4, 2),
                MaxWidth = width,
                Child = tipText,
                Visibility = Visibility.Collapsed,
                IsHitTestVisible = false
            };
            Panel.SetZIndex(tip, 400);
        }

        public List<FrameworkElement> GetShapes()
        {
            return new List<FrameworkElement> { tip };
        }

        /// <summary>
        /// Shows text with its top left at (x, y), kept inside the viewer width w.
        /// </summary>
        public void CreateTip(double x, double y, double w, string text)
        {
            tipText.Text = text;
            tip.MaxWidth = w;
            tip.Visibility = Visibility.Visible;
            tip.Measure(new Size(w, double.PositiveInfinity));
            double left = x + tip.DesiredSize.Width > w ? w - tip.DesiredSize.Width : x;
            Canvas.SetLeft(tip, left < 0 ? 0 : left);
            Canvas.SetTop(tip, y - tip.DesiredSize.Height - 4);
        }

        public void DisableTip()
        {
            tip.Visibility = Visibility.Collapsed;
        }
    }
}
