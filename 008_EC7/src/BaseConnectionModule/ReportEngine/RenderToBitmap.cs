using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Media;
namespace BaseConnectionModule.ReportEngine
{
    /// <summary>
    /// Implements RenderToBitmapSource helper function
    /// Renders WPF element to a bitmap image.
    /// </summary>
    public class RenderToBitmap
    {
        /// <summary>
        /// Render target FrameworkElement to RenderTargetBitmap identical to the size of the original
        /// element.
        /// </summary>
        /// <param name="target">the FrameworkElement to render</param>
        /// <returns>RenderTargetBitmap of the target FrameworkElement</returns>
        public static BitmapSource RenderToBitmapSource(FrameworkElement target)
        {
            if (target == null) return null;
            // Fractional sizes are truncated to whole pixels.
            int width = (int)target.ActualWidth;
            int height = (int)target.ActualHeight;
            // A zero-sized bitmap cannot be created, so an element that has not been laid out
            // returns null.
            if (width == 0 || height == 0) return null;
            // Uses the element's descendant bounds, so content beyond its actual size is clipped
            // by the bitmap, and content smaller than it leaves the rest transparent.
            Rect bounds = VisualTreeHelper.GetDescendantBounds(target);

            // The Bitmap will have 96 DPIs.
            RenderTargetBitmap rtb =
                    new RenderTargetBitmap(width, height,
                                           96, 96,
                                           PixelFormats.Pbgra32);
            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext ctx = dv.RenderOpen())
            {
                // Drawing through a VisualBrush places the content at the origin regardless of any
                // offset the element has within its parent.
                VisualBrush vb = new VisualBrush(target);
                ctx.DrawRectangle(vb, null, new Rect(new Point(), bounds.Size));
            }


            rtb.Render(dv);
            return rtb;
        }
    }
}
