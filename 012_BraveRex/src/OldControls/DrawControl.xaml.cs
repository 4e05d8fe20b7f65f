/*
 * A WPF user control that shows a drawing canvas, ContentCanvas, inside a movable view, viewDraw,
 * and lets the user pan by left-dragging, zoom with the wheel and reset with a double-click.
 * Panning and zooming never scale the content directly; they only change viewDraw's margins, and
 * the layout then resizes the view. A left-button press records MouseStartPoint, and each later
 * move shifts the view relative to that point. When the view changes size, every child of the
 * canvas is restyled so that stroke widths and font sizes follow the new scale.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace BraveRex.OldControls
{
    /// <summary>
    /// Interaction logic for DrawControl.xaml
    /// </summary>
    public partial class DrawControl : UserControl, INotifyPropertyChanged
    {
        #region INotifyProperty

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The event is null when nothing has subscribed, so it is only raised when there is a
            // listener.
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        #endregion

        #region Shov axis

        /// <summary>
        /// Starts at Visibility.Visible, the enum's default, so the getter reports Visible until
        /// the setter first runs, whatever cvsAxis shows.
        /// </summary>
        Visibility showAxis;

        /// <summary>
        /// Visible/hidden
        /// </summary>
        public Visibility ShovAxis
        {
            get
            {
                return showAxis;
            }
            set
            {
                // Keeps the stored value and the axis canvas in step, then notifies binding
                // listeners.
                showAxis = value;
                cvsAxis.Visibility = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShovAxis"));
            }
        }

        #endregion

        #region MouseMove

        Point MouseStartPoint;

        /// <summary>
        /// Pans the view while the left button is held, using the point recorded on mouse down.
        /// </summary>
        private void MyMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed) return;

            Point position = Mouse.GetPosition(viewDraw);

            // After a double-click the start point is (0,0), so this test blocks panning until a
            // fresh press records a new point.
            if (MouseStartPoint.X > 0 && MouseStartPoint.Y > 0)
            {
                // Each move shifts the view by a fifth of the pointer's offset from the start
                // point. Left and Top change one way and Right and Bottom the other, so the size
                // stays the same and only the position moves. For example, start (100,100) and
                // pointer (150,100) give -10, so Left grows by 10 and Right shrinks by 10.
                viewDraw.Margin = new Thickness(viewDraw.Margin.Left - (MouseStartPoint.X - position.X) / 5, viewDraw.Margin.Top - (MouseStartPoint.Y - position.Y) / 5, viewDraw.Margin.Right + (MouseStartPoint.X - position.X) / 5, viewDraw.Margin.Bottom + (MouseStartPoint.Y - position.Y) / 5);
            }
        }

        #endregion

        #region Mouse wheel

        private void MyMouseWheel(object sender, MouseWheelEventArgs e)
        {
            double left, top, right, bottom;
            // Delta is an int, so the division is done in integers before the result becomes a
            // double. A delta of 120 gives -24 per side: negative margins enlarge the view (zoom
            // in), and positive ones shrink it.
            top = left = right = bottom = -e.Delta / 5;

            // Zooming out stops once the view would be narrower than a third of the control, and
            // zooming in stops once it would be wider than three times the control.
            if (Math.Sign(left) == 1 && viewDraw.ActualWidth - left * 2 < Width / 3) return;
            if (Math.Sign(left) == -1 && viewDraw.ActualWidth - left * 2 > Width * 3) return;

            Point p = Mouse.GetPosition(this);

            // The change is split between opposite sides in proportion to where the pointer is, so
            // zooming centres on the pointer. The two sides still add up to twice the step. For
            // example, Height 400, pointer Y 100 and step -24 give top -12 and bottom -36.
            bottom = bottom * (Height - p.Y) / (Height / 2);
            top = top * p.Y / (Height / 2);
            // Right must be computed before left is overwritten, because both start from the same
            // step value.
            right = left * (Width - p.X) / (Width / 2);
            left = left * p.X / (Width / 2);

            viewDraw.Margin = new Thickness(viewDraw.Margin.Left + left, viewDraw.Margin.Top + top, viewDraw.Margin.Right + right, viewDraw.Margin.Bottom + bottom);
        }

        #endregion

        #region Mouse clicks

        private void MyMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Recorded in viewDraw's own coordinates, the same space MyMouseMove measures in.
                MouseStartPoint = Mouse.GetPosition(viewDraw);
            }
        }

        private void MyMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Clears all margins so the view fills its slot again.
            viewDraw.Margin = new Thickness();
            MouseStartPoint = new Point(0, 0);
        }
        #endregion

        #region Get canvas

        /// <summary>
        /// Gives callers the inner canvas, whose children are restyled by
        /// ContentCanvas_DrawDataUpdated.
        /// </summary>
        public Canvas GetCanvas()
        {
            return ContentCanvas;
        }

        #endregion

        #region Latest

        //Needed in order to att controls with new size when form changes size
        private void ViewDrawSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Reuses the restyling routine so thicknesses and font sizes are recomputed for the
            // new size.
            ContentCanvas_DrawDataUpdated(sender, e);
        }

        #endregion

        #region Setting specifications

        /// <summary>
        /// Updates control as data changes
        /// </summary>
        void ContentCanvas_DrawDataUpdated(object sender, EventArgs e)
        {
            // A zero size would make the ratios below divide by zero, so nothing is restyled until
            // layout has produced real sizes.
            if (Width == 0 || viewDraw.ActualWidth == 0 || Height == 0 || viewDraw.ActualHeight == 0)
                return;

            //Size of the control compared to the view, along the limiting side
            double controlSize = Width;
            double viewSize = viewDraw.ActualWidth;
            // Takes the side with the smaller control-to-view ratio. For example, Width 600 over
            // 300 gives 2, and Height 400 over 100 gives 4, so the width pair is used.
            if (Width / viewDraw.ActualWidth > Height / viewDraw.ActualHeight)
            {
                controlSize = Height;
                viewSize = viewDraw.ActualHeight;
            }

            //Size of the view compared to the canvas, along the limiting side
            double drawSize = viewDraw.ActualWidth;
            double canvasSize = ContentCanvas.ActualWidth;
            // The same choice, made for the view against the canvas, again keeping the side with
            // the smaller ratio.
            if (viewDraw.ActualWidth / ContentCanvas.ActualWidth > viewDraw.ActualHeight / ContentCanvas.ActualHeight)
            {
                drawSize = viewDraw.ActualHeight;
                canvasSize = ContentCanvas.ActualHeight;
            }

            // Two ratios are multiplied here. For example, a control 600 wide over a
            // view 300 wide gives 2, and a view 300 wide over a canvas 1200 wide gives 4, so the
            // scale is 8.
            double scale = controlSize / viewSize * (1 / (drawSize / canvasSize));

            // Each of the type checks below runs on its own, not as else-if. An element matching
            // more than one type gets every matching block in order, and the later assignments
            // win.
            foreach (UIElement item in ContentCanvas.Children)
            {
                Path path = item as Path;
                if (path != null)
                {
                    // Unboxing the Tag throws if it is null or not a ShapeNames, so every Path on
                    // the canvas must carry one.
                    switch ((ShapeNames)path.Tag)
                    {
                        case ShapeNames.Profile:
                            path.Stroke = DrawSettings.ProfileBrush;
                            path.StrokeThickness = DrawSettings.ProfileThickness * scale;
                            break;

                        case ShapeNames.Plate:
                            path.Stroke = DrawSettings.PlateBrush;
                            path.StrokeThickness = DrawSettings.PlateThickness * scale;
                            break;

                        case ShapeNames.Dimmension:
                            path.Stroke = DrawSettings.DimLineBrush;
                            path.StrokeThickness = DrawSettings.DimLineThickness * scale;
                            break;

                        case ShapeNames.BoltMap:
                            path.Stroke = DrawSettings.BoltBrush;
                            path.StrokeThickness = DrawSettings.BoltThickness * scale;
                            break;

                        case ShapeNames.WeldMark:
                            path.Stroke = DrawSettings.WeldMarkBrush;
                            path.StrokeThickness = DrawSettings.WeldMarkThickness * scale;
                            break;

                        case ShapeNames.Forces:
                            path.Stroke = DrawSettings.ForceBrush;
                            path.StrokeThickness = DrawSettings.ForceThickness * scale;
                            break;

                        case ShapeNames.SecLine:
                            path.Stroke = DrawSettings.SecLineBrush;
                            path.StrokeThickness = DrawSettings.SecLineThickness * scale;
                            break;

                        case ShapeNames.HiddenShape:
                            path.Stroke = DrawSettings.HiddenBrush;
                            path.StrokeThickness = DrawSettings.HiddenThickness * scale;
                            break;

                        case ShapeNames.Stiffeners:
                            path.Stroke = DrawSettings.StiffenerBrush;
                            path.StrokeThickness = DrawSettings.StiffenerThickness * scale;
                            break;

                        default:
                            path.Stroke = DrawSettings.OtherBrush;
                            path.StrokeThickness = DrawSettings.OtherThickness * scale;
                            break;
                    }
                }

                TextBlock text = item as TextBlock;
                if (text != null)
                {
                    // As with paths, every TextBlock needs a ShapeNames value in its Tag.
                    switch ((ShapeNames)text.Tag)
                    {
                        case ShapeNames.DimText:
                            text.Foreground = DrawSettings.DimTextBrush;
                            text.FontSize = DrawSettings.DimTextSize * scale;
                            // Named text kinds get padding of five weld-mark thicknesses, scaled.
                            // The default case below leaves the padding unchanged.
                            text.Padding = new Thickness(DrawSettings.WeldMarkThickness * 5 * scale);
                            break;

                        case ShapeNames.WeldText:
                            text.Foreground = DrawSettings.WeldTextBrush;
                            text.FontSize = DrawSettings.WeldTextSize * scale;
                            text.Padding = new Thickness(DrawSettings.WeldMarkThickness * 5 * scale);
                            break;

                        case ShapeNames.SecText:
                            text.Foreground = DrawSettings.SecTextBrush;
                            text.FontSize = DrawSettings.SecTextSize * scale;
                            text.Padding = new Thickness(DrawSettings.WeldMarkThickness * 5 * scale);
                            break;

                        case ShapeNames.DescText:
                            text.Foreground = DrawSettings.DescriptionTextBrush;
                            text.FontSize = DrawSettings.DescriptionTextSize * scale;
                            text.Padding = new Thickness(DrawSettings.WeldMarkThickness * 5 * scale);
                            break;

                        case ShapeNames.ForcesText:
                            text.Foreground = DrawSettings.ForceTextBrush;
                            text.FontSize = DrawSettings.ForceTextSize * scale;
                            text.Padding = new Thickness(DrawSettings.WeldMarkThickness * 5 * scale);
                            break;

                        default:
                            text.Foreground = DrawSettings.OtherBrush;
                            text.FontSize = DrawSettings.OtherTextSize * scale;
                            break;
                    }
                }

                GapLine gapLine = item as GapLine;
                if (gapLine != null)
                {
                    gapLine.Stroke = DrawSettings.GapLineBrush;
                    gapLine.StrokeThickness = DrawSettings.GapLineThickness * scale;
                }

                Line line = item as Line;
                if (line != null)
                {
                    line.Stroke = DrawSettings.WeldPathBrush;
                    line.StrokeThickness = DrawSettings.WeldPathThickness * scale;
                }

                DashedLine axisLine = item as DashedLine;
                if (axisLine != null)
                {
                    axisLine.Stroke = DrawSettings.AxisLineBrush;
                    axisLine.StrokeThickness = DrawSettings.AxisLineThickness * scale;
                    // A z-index of 1000 draws axis lines above children with lower z-indexes.
                    Panel.SetZIndex(axisLine, 1000);
                }
            }
        }


        #endregion
    }
}
