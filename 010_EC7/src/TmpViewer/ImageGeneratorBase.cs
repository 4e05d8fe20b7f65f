/*
 * Renders WPF visuals into encoded image bytes for previews, and wraps canvases or scalable
 * controls in fixed-size Viewboxes. The Save methods share one sequence: create a
 * RenderTargetBitmap sized from the element, render the element into it, and pass the bitmap to
 * BitmapImageToByteArrayConverter.ConvertBack to get the byte array. If the bitmap cannot be
 * created, they show a message box and return null. The GetViewbox methods reparent the given
 * element into a Grid inside a new Viewbox. For canvases they also restyle each child, scaling
 * stroke thickness and font size so they keep a steady on-screen size after the Viewbox rescales
 * the content.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BraveRex.Converters;
using BraveRex.Controls;
using System.Windows.Shapes;

namespace EC7.TmpViewer {
    /// <summary>
    /// Holds only static helpers, so the class is used through its type name and, being abstract,
    /// cannot be instantiated itself.
    /// </summary>
    public abstract class ImageGeneratorBase {
        #region SaveAnInstantiatedUserControlToByteArray
        /// <summary>
        /// Utilizat pentru generarea preview-ului
        /// </summary>
        public static byte[] SaveScalableUserControlToByteArray(ScalableUserControl ContentColntrol) {
            // Width and Height are truncated to whole pixels, so 1296.7 becomes 1296. A size below
            // one pixel makes the RenderTargetBitmap constructor throw, which lands in the catch
            // below.
            RenderTargetBitmap renderBitmap = null;
            try {
                renderBitmap = new RenderTargetBitmap((int)ContentColntrol.Width, (int)ContentColntrol.Height, 0d, 0d, PixelFormats.Default);
            } catch (Exception ex) {
                // The failure is shown to the user instead of being rethrown, so every caller must
                // be ready for a null result.
                MessageBox.Show(ex.Message, Properties.Resources.err_OutOfRange, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return null;
            }
            // Draws the control's current visual tree into the bitmap at the pixel size chosen
            // above.
            renderBitmap.Render(ContentColntrol);
            BitmapImageToByteArrayConverter bitmapImageToByteArrayConverter = new BitmapImageToByteArrayConverter();
            // The converter's ConvertBack does the encoding from bitmap to bytes; no converter
            // parameter or culture is passed.
            return (byte[])bitmapImageToByteArrayConverter.ConvertBack(renderBitmap, typeof(byte[]), null, null);
        }

        /// <summary>
        /// Utilizat pentru generarea preview-ului
        /// </summary>
        public static byte[] SaveGROViewerToByteArray(GROViewer ContentColntrol) {
            RenderTargetBitmap renderBitmap = null;
            try {
                // Same sequence as SaveScalableUserControlToByteArray, applied to a GROViewer and
                // sized from its declared Width and Height.
                renderBitmap = new RenderTargetBitmap((int)ContentColntrol.Width, (int)ContentColntrol.Height, 0d, 0d, PixelFormats.Default);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Properties.Resources.err_OutOfRange, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return null;
            }
            renderBitmap.Render(ContentColntrol);
            BitmapImageToByteArrayConverter bitmapImageToByteArrayConverter = new BitmapImageToByteArrayConverter();
            return (byte[])bitmapImageToByteArrayConverter.ConvertBack(renderBitmap, typeof(byte[]), null, null);
        }
        #endregion

        #region SaveTheCanvasToByteArray
        /// <summary>
        /// Utilizat pentru generarea preview-ului
        /// </summary>
        public static byte[] SaveACanvasToByteArray(Canvas cvs) {
            RenderTargetBitmap renderBitmap = null;
            try {
                // Uses ActualWidth and ActualHeight, the size from the last layout pass, so the
                // canvas must already have been measured and arranged. Before layout both are 0
                // and the constructor throws.
                renderBitmap = new RenderTargetBitmap((int)cvs.ActualWidth, (int)cvs.ActualHeight, 0d, 0d, PixelFormats.Default);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Properties.Resources.err_OutOfRange, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return null;
            }
            renderBitmap.Render(cvs);
            BitmapImageToByteArrayConverter bitmapImageToByteArrayConverter = new BitmapImageToByteArrayConverter();
            return (byte[])bitmapImageToByteArrayConverter.ConvertBack(renderBitmap, typeof(byte[]), null, null);
        }

        /// <summary>
        /// Used for generating the preview
        /// </summary>
        public static byte[] SaveCanvasToByteArray(Canvas cvs) {
            RenderTargetBitmap renderBitmap = null;
            try {
                // Unlike SaveACanvasToByteArray, this uses the declared Width and Height. It
                // therefore works on a canvas that has not been laid out, as long as its size was
                // set explicitly.
                renderBitmap = new RenderTargetBitmap((int)cvs.Width, (int)cvs.Height, 0d, 0d, PixelFormats.Default);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Properties.Resources.err_OutOfRange, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return null;
            }
            renderBitmap.Render(cvs);
            BitmapImageToByteArrayConverter bitmapImageToByteArrayConverter = new BitmapImageToByteArrayConverter();
            return (byte[])bitmapImageToByteArrayConverter.ConvertBack(renderBitmap, typeof(byte[]), null, null);
        }

        /// <summary>
        /// Used for generating the preview
        /// </summary>
        public static byte[] SaveCanvasToByteArray(Viewbox box) {
            RenderTargetBitmap renderBitmap = null;
            try {
                // Reads the Viewbox's declared size, which the GetViewbox methods below set
                // explicitly, for example 1296 by 480 pixels.
                renderBitmap = new RenderTargetBitmap((int)box.Width, (int)box.Height, 0d, 0d, PixelFormats.Default);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Properties.Resources.err_OutOfRange, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return null;
            }
            renderBitmap.Render(box);
            BitmapImageToByteArrayConverter bitmapImageToByteArrayConverter = new BitmapImageToByteArrayConverter();
            return (byte[])bitmapImageToByteArrayConverter.ConvertBack(renderBitmap, typeof(byte[]), null, null);
        }
        #endregion

        /// <summary>
        /// Builds a 450 by 300 Viewbox around the canvas and restyles its children in black, with
        /// thickness, font size and padding multiplied by the divider.
        /// </summary>
        public static Viewbox GetViewboxFromCanvasStress(Canvas ContentCanvas) {
            Viewbox ret = new Viewbox();
            Grid grd = new Grid();
            ret.Width = 450d;
            ret.Height = 300d;
            // Adding the canvas to the new Grid makes the Grid its parent; WPF throws if the
            // canvas is still a child of another panel.
            grd.Children.Add(ContentCanvas);
            ret.Child = grd;
            //
            // Get divider
            //
            double divider;
            // The divider is the inverse of the Viewbox's uniform scale. For example, with a 900
            // by 300 canvas the ratios are 450/900 = 0.5 and 300/300 = 1, so the else branch gives
            // divider = 900/450 = 2. The Viewbox halves the content, so a stroke of 2 shows as 1
            // pixel.
            if (ret.Width / ContentCanvas.Width > ret.Height / ContentCanvas.Height) {
                divider = ContentCanvas.Height / ret.Height;
            } else {
                divider = ContentCanvas.Width / ret.Width;
            }
            //
            // Reset attributes for newly rendered attributes
            //
            foreach (UIElement item in ContentCanvas.Children) {
                Path curItemPath = item as Path;
                if (curItemPath != null) {
                    curItemPath.Stroke = Brushes.Black;
                    // Rounding keeps thickness whole: a divider of 2.4 gives 2.
                    curItemPath.StrokeThickness = Math.Round(1d * divider);
                }
                TextBlock curItem = item as TextBlock;
                if (curItem != null) {
                    curItem.Foreground = Brushes.Black;
                    curItem.FontSize = Math.Round(15d * divider);
                    //
                    // Add distance from text element to elements
                    //
                    curItem.Padding = new Thickness(Math.Round(2d * divider));
                }
                // Path and Line derive from Shape, so they match here as well and receive the same
                // values again. The checks are not chained with else, so an item matching several
                // types runs each block in turn.
                Shape curShape = item as Shape;
                if (curShape != null) {
                    curShape.Stroke = Brushes.Black;
                    curShape.StrokeThickness = Math.Round(1d * divider);
                }
                // Assigns the same black stroke and scaled thickness as the Shape branch.
                GapLine curGapLine = item as GapLine;
                if (curGapLine != null) {
                    curGapLine.Stroke = Brushes.Black;
                    curGapLine.StrokeThickness = Math.Round(1d * divider);
                }
                //
                // Lines, e.g. negative friction
                //
                Line curItemLine = item as Line;
                if (curItemLine != null) {
                    curItemLine.Stroke = Brushes.Black;
                    curItemLine.StrokeThickness = Math.Round(1d * divider);
                }
                DashedLine curDashedLine = item as DashedLine;
                if (curDashedLine != null) {
                    curDashedLine.Stroke = Brushes.Gray;
                    curDashedLine.StrokeThickness = Math.Round(1d * divider);
                    // A ZIndex of 1000 places dashed lines above siblings with a lower ZIndex in
                    // the canvas, so they draw on top.
                    curDashedLine.SetValue(Panel.ZIndexProperty, 1000);
                }
            }
            return ret;
        }

        /// <summary>
        /// Same reparenting and scale computation as GetViewboxFromCanvasStress, but with a 1296 by
        /// 480 Viewbox. Styling is chosen by each item's ShapeNames tag, with base sizes of 2, 4,
        /// 20 and 24 instead of 1 and 15.
        /// </summary>
        public static Viewbox GetViewboxFromCanvas(Canvas ContentCanvas) {
            Viewbox ret = new Viewbox();
            Grid grd = new Grid();
            ret.Width = 1296d;
            ret.Height = 480d;
            grd.Children.Add(ContentCanvas);
            ret.Child = grd;
            double rap;
            if (ret.Width / ContentCanvas.Width > ret.Height / ContentCanvas.Height) {
                // Example: for a 2592 by 480 canvas the ratios are 1296/2592 = 0.5 and 480/480 =
                // 1, so rap = 2592/1296 = 2.
                rap = ContentCanvas.Height / ret.Height;
            } else {
                rap = ContentCanvas.Width / ret.Width;
            }
            foreach (UIElement item in ContentCanvas.Children) {
                Path curItemPath = item as Path;
                if (curItemPath != null) {
                    // Every Path child must carry a ShapeNames value in Tag. A null Tag or a value
                    // of another type makes this unboxing cast throw.
                    ShapeNames curShapeName = (ShapeNames)curItemPath.Tag;
                    // Only SecLine gets a thicker base of 4, which becomes 8 when rap is 2 and
                    // shows as 4 pixels after scaling. Dimmension and WeldMark are drawn gray, and
                    // the other cases are black at base 2.
                    switch (curShapeName) {
                        case ShapeNames.Plate:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.Dimmension:
                            curItemPath.Stroke = Brushes.Gray;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.Profile:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.Forces:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.Weld:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.Stiffeners:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.DesLine:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.BoltMap:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.WeldMark:
                            curItemPath.Stroke = Brushes.Gray;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                        case ShapeNames.SecLine:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(4 * rap);
                            break;
                        default:
                            curItemPath.Stroke = Brushes.Black;
                            curItemPath.StrokeThickness = Math.Round(2 * rap);
                            break;
                    }
                }
                TextBlock foundItem = item as TextBlock;
                // TextBlocks without a Tag are left unstyled, unlike Paths, which are cast without
                // a null check.
                if (foundItem != null && foundItem.Tag != null) {
                    ShapeNames shapeTag = (ShapeNames)foundItem.Tag;
                    switch (shapeTag) {
                        // SecText and ForcesText use a base font size of 24, the other tagged
                        // texts 20. Padding of 4 times rap keeps a gap between the text and nearby
                        // geometry.
                        case ShapeNames.DimText:
                            foundItem.Foreground = Brushes.Black;
                            foundItem.FontSize = Math.Round(20 * rap);
                            //
                            // Add distance from text element to elements
                            //
                            foundItem.Padding = new Thickness(Math.Round(4 * rap));
                            break;
                        case ShapeNames.SecText:
                            foundItem.Foreground = Brushes.Black;
                            foundItem.FontSize = Math.Round(24 * rap);
                            //
                            // Add distance from text element to elements
                            //
                            foundItem.Padding = new Thickness(Math.Round(4 * rap));
                            break;
                        case ShapeNames.DescText:
                            foundItem.Foreground = Brushes.Black;
                            foundItem.FontSize = Math.Round(20 * rap);
                            //
                            // Add distance from text element to elements
                            //
                            foundItem.Padding = new Thickness(Math.Round(4 * rap));
                            break;
                        case ShapeNames.ForcesText:
                            foundItem.Foreground = Brushes.Black;
                            foundItem.FontSize = Math.Round(24 * rap);
                            //
                            // Add distance from text element to elements
                            //
                            foundItem.Padding = new Thickness(Math.Round(4 * rap));
                            break;
                        case ShapeNames.WeldText:
                            foundItem.Foreground = Brushes.Black;
                            foundItem.FontSize = Math.Round(20 * rap);
                            //
                            // Add distance from text element to elements
                            //
                            foundItem.Padding = new Thickness(Math.Round(4 * rap));
                            break;
                        // The default case sets no Padding, so the text keeps whatever padding it
                        // already had.
                        default:
                            foundItem.Foreground = Brushes.Black;
                            foundItem.FontSize = Math.Round(20 * rap);
                            break;
                    }
                }
                GapLine curGapLine = item as GapLine;
                if (curGapLine != null) {
                    curGapLine.Stroke = Brushes.Black;
                    // Assigns the same black stroke and thickness as tagged Paths, whatever the
                    // item's Tag.
                    curGapLine.StrokeThickness = Math.Round(2 * rap);
                }
                //
                // Lines, e.g. negative friction
                //
                Line curItemLine = item as Line;
                if (curItemLine != null) {
                    curItemLine.Stroke = Brushes.Black;
                    curItemLine.StrokeThickness = Math.Round(2 * rap);
                }
                DashedLine curDashedLine = item as DashedLine;
                if (curDashedLine != null) {
                    curDashedLine.Stroke = Brushes.Gray;
                    curDashedLine.StrokeThickness = Math.Round(2 * rap);
                    // Dashed lines are gray and raised to ZIndex 1000, as in the stress variant.
                    curDashedLine.SetValue(Panel.ZIndexProperty, 1000);
                }
            }
            return ret;
        }

        /// <summary>
        /// Overwrites the control's Width and Height with the Viewbox's 1296 by 480, and the change
        /// remains on the control after the call. Because the sizes match, no restyling of children
        /// is done here.
        /// </summary>
        public static Viewbox GetViewboxFromScalableUserControl(ScalableUserControl ContentColntrol) {
            Viewbox ret = new Viewbox();
            Grid grd = new Grid();
            ret.Width = 1296;
            ContentColntrol.Width = ret.Width;
            ret.Height = 480;
            ContentColntrol.Height = ret.Height;
            grd.Children.Add(ContentColntrol);
            ret.Child = grd;
            return ret;
        }
    }
}
