using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BraveRex.OldControls
{
    /// <summary>
    /// Creates transitions for transforms.
    /// </summary>
    internal static class BrushTransitions
    {
        /// <summary>
        /// Moves a TranslateTransform to a new X and Y, animated when the duration has a time span.
        /// </summary>
        /// <param name="item">The transform to move.</param>
        /// <param name="x">The new X.</param>
        /// <param name="y">The new Y.</param>
        /// <param name="duration">The duration of the animation.</param>
        public static void TransposeLocation(this TranslateTransform item, double x, double y, Duration duration)
        {
            bool animate = duration.HasTimeSpan;
            if (animate)
            {
                // The animations start from the current animated values, so a move that starts
                // during an earlier one continues smoothly.
                item.BeginAnimation(System.Windows.Media.TranslateTransform.XProperty, new System.Windows.Media.Animation.DoubleAnimation(x, duration));
                item.BeginAnimation(System.Windows.Media.TranslateTransform.YProperty, new System.Windows.Media.Animation.DoubleAnimation(y, duration));
            }
            else
            {
                // Animations must be cleared first, because an active animation would override the
                // local values set below.
                item.BeginAnimation(System.Windows.Media.TranslateTransform.XProperty, null);
                item.BeginAnimation(System.Windows.Media.TranslateTransform.YProperty, null);
                item.X = x;
                item.Y = y;
            }
        }
    }
}
