using System.Windows;

namespace EC7.Controls
{
    internal static class RectExtensions
    {
        /// <summary>The point halfway across and halfway down the rectangle.</summary>
        internal static Point GetCenter(this Rect rect) => new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
    }
}
