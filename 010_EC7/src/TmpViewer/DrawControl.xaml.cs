/*
 * Draws a BaseViewModel onto ContentCanvas and lets mouse handlers pan and zoom the drawing by
 * changing viewDraw's margins. Setting DrawData, or any property change on the bound view model,
 * runs Draw.DrawView to rebuild the canvas and then SetViewBoxWidthHeight to restyle its children.
 * SetViewBoxWidthHeight reapplies DrawEC7 brushes and scales strokes, font sizes and padding by a
 * factor taken from the sizes of the control, viewDraw and ContentCanvas; the viewDraw size-change
 * handler also calls it. Mouse down stores a drag origin, a left-button move shifts the margins,
 * the wheel grows or shrinks them around the cursor, and a double click resets both.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using EC7.ViewModels;

namespace EC7.TmpViewer
{
    /// <summary>
    /// Interaction logic for DrawControl.xaml
    /// </summary>
    public partial class DrawControl : UserControl
    {
        /// <summary>
        /// Defaults to null; the callback runs on every change of value, so assigning a different
        /// view model always rebuilds the canvas.
        /// </summary>
        public static readonly DependencyProperty DrawDataProperty = DependencyProperty.Register("DrawData", typeof(BaseViewModel), typeof(DrawControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnItemChanged)));

        /// <summary>
        /// Press position relative to viewDraw. (0,0) means no drag origin, which the move handler
        /// reads as "do not pan".
        /// </summary>
        Point DragPoint;

        /// <summary>
        /// The instance the PropertyChanged handler is attached to, kept so DrawVM can detach from
        /// it after DrawData has already been replaced; otherwise the old view model would go on
        /// redrawing this control.
        /// </summary>
        BaseViewModel subscribedData;

        public BaseViewModel DrawData
        {
            get { return (BaseViewModel)GetValue(DrawDataProperty); }
            set { SetValue(DrawDataProperty, value); }
        }

        /// <summary>
        /// Does not use e.OldValue; DrawVM detaches through subscribedData instead.
        /// </summary>
        private static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var mm = d as DrawControl;
            if (mm != null)
            {
                mm.DrawVM();
            }
        }

        /// <summary>
        /// Returns ActualWidth while no explicit Width is set (NaN), so the zoom and scaling maths
        /// get a real number. Because it hides the base member, only calls through a DrawControl
        /// reference see it.
        /// </summary>
        public new double Width
        {
            get
            {
                if (double.IsNaN(base.Width))
                    return this.ActualWidth;
                return base.Width;

            }
            set
            {
                base.Width = value;
            }
        }

        public DrawControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: detach from the old model, attach to the new one, draw, then restyle,
        /// because SetViewBoxWidthHeight walks the children DrawView has just placed. With a null
        /// DrawData the handler is left detached and the canvas is not redrawn.
        /// </summary>
        public void DrawVM()
        {
            if (subscribedData != null)
                subscribedData.PropertyChanged -= DrawData_PropertyChanged;
            subscribedData = null;
            if (DrawData == null)
                return;

            subscribedData = DrawData;
            DrawData.PropertyChanged += DrawData_PropertyChanged;
            Draw.DrawView(this.DrawData, this.ContentCanvas, (a) => { return ""; });
            SetViewBoxWidthHeight();
        }

        /// <summary>
        /// Any property change, whatever its name, triggers a full redraw and restyle.
        /// </summary>
        private void DrawData_PropertyChanged(object s, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (DrawData == null) return;
            Draw.DrawView(this.DrawData, this.ContentCanvas, (a) => { return ""; });
            SetViewBoxWidthHeight();
        }

        

        /// <summary>
        /// Each move pans by a fifth of the cursor's offset from DragPoint. Example: DragPoint
        /// (100,50), cursor (120,50): Left grows by 4 and Right shrinks by 4, shifting viewDraw 4
        /// px right. DragPoint is not updated here; the offset shrinks as viewDraw moves under the
        /// cursor.
        /// </summary>
        private void grdScale_MouseMove(object sender, MouseEventArgs e)
        {
            
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var position = e.GetPosition(viewDraw);

                // A press exactly on the left or top edge, or no press since a double click,
                // leaves the drawing still.
                if ((DragPoint.X > 0) && (DragPoint.Y > 0))
                {
                    viewDraw.Margin =
                        new Thickness(viewDraw.Margin.Left - (DragPoint.X - position.X) / 5,
                        viewDraw.Margin.Top - (DragPoint.Y - position.Y) / 5,
                        viewDraw.Margin.Right + (DragPoint.X - position.X) / 5,
                        viewDraw.Margin.Bottom + (DragPoint.Y - position.Y) / 5);
                }
            }
        }

        private void grdScale_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            
            double move, moveX, moveY, thicknessMoveX, thicknessMoveY;
            Point point;

            // Delta is an int, so the division truncates: a standard forward notch of 120 gives
            // move = -24, which shrinks the margins and enlarges viewDraw; a backward notch gives
            // +24.
            move = -e.Delta / 5;

            // Zooming out stops once viewDraw would shrink below a third of the control width.
            if (Math.Sign(move) == 1)
            {
                if ((this.viewDraw.ActualWidth - move * 2 < this.Width / 3))
                    return;
            }

            // Zooming in stops once viewDraw.ActualWidth + 2*move exceeds three times the control
            // width.
            if (System.Math.Sign(move) == -1)
            {
                if ((viewDraw.ActualWidth + move * 2 > this.Width * 3))
                    return;
            }

            point = e.GetPosition(this);
            thicknessMoveX = move;
            thicknessMoveY = move;

            // The total change of 2*move is split by the cursor position so the point under it
            // stays near place. Example: Width 600, cursor X 150, move -24: Left changes by
            // -24*150/300 = -12, Right by -24*450/300 = -36, together -48.
            moveX = move * point.X / (this.Width / 2);
            // Height is not overridden like Width, so NaN is replaced by ActualHeight here.
            double height = double.IsNaN(this.Height) ? this.ActualHeight : this.Height;
            moveY = move * point.Y / (height / 2);
            thicknessMoveX = thicknessMoveX * (this.Width - point.X) / (this.Width / 2);
            thicknessMoveY = thicknessMoveY * (height - point.Y) / (height / 2);

            this.viewDraw.Margin = new Thickness(viewDraw.Margin.Left + moveX, viewDraw.Margin.Top + moveY, viewDraw.Margin.Right + thicknessMoveX, viewDraw.Margin.Bottom + thicknessMoveY);
        }

        private void grdScale_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
                DragPoint = e.GetPosition(viewDraw);
        }

        /// <summary>
        /// Clears the pan and zoom and zeroes DragPoint, which disables panning until the next
        /// press.
        /// </summary>
        private void LayoutRoot_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.viewDraw.Margin = new Thickness();
            DragPoint = new Point();
        }

        /// <summary>
        /// Children added through this canvas are only restyled on the next SetViewBoxWidthHeight
        /// call.
        /// </summary>
        public System.Windows.Controls.Canvas GetCanvas()
        {
            return ContentCanvas;
        }

        private void viewDraw_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ContentCanvas_DrawDataUpdated(sender, e);
        }

        private void ContentCanvas_DrawDataUpdated(object sender, EventArgs e)
        {
            // 화면 크기 변경에 따른 선굵기 조정
            SetViewBoxWidthHeight();
            
        }

        /// <summary>
        /// Computes one factor, width, and multiplies every DrawEC7 thickness and text size by it.
        /// Example: control 600x400, viewDraw 600x400, canvas 300x300: thicknessScale = 600/600 =
        /// 1; 600/300 &gt; 400/300, so zoomThicknessScale = 300/400 = 0.75; width = 1.75. Zooming
        /// viewDraw to 1200x800 gives 0.5 + 0.375 = 0.875, so strokes get thinner in canvas units
        /// as viewDraw grows.
        /// </summary>
        private void SetViewBoxWidthHeight()
        {
            foreach (UIElement c in this.ContentCanvas.Children)
            {
                // Zero sizes would divide by zero below; the check sits inside the loop, so it
                // skips every child alike.
                if (Width == 0 || viewDraw.ActualWidth == 0 || Height == 0 || viewDraw.ActualHeight == 0)
                    continue;

                var viewWidth = Width;
                var viewDrawWidth = viewDraw.ActualWidth;
                var viewDrawHeight = viewDraw.ActualWidth;
                var ratio = ContentCanvas.ActualWidth;
                // Picks the height pair when the control is relatively wider than viewDraw, else
                // keeps the width pair.
                if (Width / viewDraw.ActualWidth > Height / viewDraw.ActualHeight)
                {
                    viewWidth = Height;
                    viewDrawWidth = viewDraw.ActualHeight;
                }
                // Likewise picks viewDraw's height against the canvas height when viewDraw is
                // relatively wider than the canvas.
                if (viewDraw.ActualWidth / ContentCanvas.ActualWidth > viewDraw.ActualHeight / ContentCanvas.ActualHeight)
                {
                    viewDrawHeight = viewDraw.ActualHeight;
                    ratio = ContentCanvas.ActualHeight;
                }

                var zoomThicknessScale = 1 / (viewDrawHeight / ratio);
                var thicknessScale = viewWidth / viewDrawWidth;
                var width = (zoomThicknessScale + thicknessScale);
                

                if (c is System.Windows.Shapes.Path)
                {
                    // Every Path child must carry a ShapeNames value in Tag; a null Tag makes this
                    // unboxing cast throw.
                    var shapeName = (ShapeNames)((System.Windows.Shapes.Path)c).Tag;
                    switch (shapeName)
                    {
                        case ShapeNames.Plate:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.PlateBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.PlateThickness;
                            break;
                        case ShapeNames.Profile:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.ProfileBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.ProfileThickness;
                            break;
                        case ShapeNames.Stiffeners:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.StiffenerBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.StiffenerThickness;
                            break;
                        case ShapeNames.BoltMap:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.BoltBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.BoltThickness;
                            break;
                        case ShapeNames.WeldMark:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.WeldMarkBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.WeldMarkThickness;
                            break;
                        case ShapeNames.Dimmension:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.DimLineBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.DimLineThickness;
                            break;
                        case ShapeNames.Forces:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.ForceBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.ForceThickness;
                            break;
                        case ShapeNames.SecLine:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.SecLineBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.SecLineThickness;
                            break;
                        default:
                            ((System.Windows.Shapes.Path)c).Stroke = DrawEC7.OtherBrush;
                            ((System.Windows.Shapes.Path)c).StrokeThickness = width * DrawEC7.OtherThickness;
                            break;
                    }
                }

                // Text inside a StackPanel is drawn one point larger than a description and padded
                // by 3 instead of 5 weld-mark thicknesses.
                if (c is System.Windows.Controls.StackPanel)
                {
                    foreach (UIElement c2 in ((System.Windows.Controls.StackPanel)c).Children)
                    {
                        if (c2 is System.Windows.Controls.TextBlock)
                        {

                            ((System.Windows.Controls.TextBlock)c2).FontSize = width * (DrawEC7.DescriptionTextSize + 1);
                            ((System.Windows.Controls.TextBlock)c2).Padding = new Thickness(DrawEC7.WeldMarkThickness * 3 * width);

                            ((System.Windows.Controls.TextBlock)c2).Foreground = DrawEC7.DescriptionTextBrush;

                        }
                    }
                }

                // Same Tag rule as for Path; the default case leaves Padding untouched.
                if (c is System.Windows.Controls.TextBlock)
                {
                    var shapeName = (ShapeNames)((System.Windows.Controls.TextBlock)c).Tag;
                    switch (shapeName)
                    {
                        case ShapeNames.DescText:
                            ((System.Windows.Controls.TextBlock)c).Foreground = DrawEC7.DescriptionTextBrush;
                            ((System.Windows.Controls.TextBlock)c).FontSize = width * DrawEC7.DescriptionTextSize;
                            ((System.Windows.Controls.TextBlock)c).Padding = new Thickness(DrawEC7.WeldMarkThickness * 5 * width);
                            break;
                        case ShapeNames.DimText:
                            ((System.Windows.Controls.TextBlock)c).Foreground = DrawEC7.DimTextBrush;
                            ((System.Windows.Controls.TextBlock)c).FontSize = width * DrawEC7.DimTextSize;
                            ((System.Windows.Controls.TextBlock)c).Padding = new Thickness(DrawEC7.WeldMarkThickness * 5 * width);
                            break;
                        case ShapeNames.ForcesText:
                            ((System.Windows.Controls.TextBlock)c).Foreground = DrawEC7.ForceTextBrush;
                            ((System.Windows.Controls.TextBlock)c).FontSize = width * DrawEC7.ForceTextSize;
                            ((System.Windows.Controls.TextBlock)c).Padding = new Thickness(DrawEC7.WeldMarkThickness * 5 * width);
                            break;
                        case ShapeNames.SecText:
                            ((System.Windows.Controls.TextBlock)c).Foreground = DrawEC7.SecTextBrush;
                            ((System.Windows.Controls.TextBlock)c).FontSize = width * DrawEC7.SecTextSize;
                            ((System.Windows.Controls.TextBlock)c).Padding = new Thickness(DrawEC7.WeldMarkThickness * 5 * width);
                            break;
                        case ShapeNames.WeldText:
                            ((System.Windows.Controls.TextBlock)c).Foreground = DrawEC7.WeldTextBrush;
                            ((System.Windows.Controls.TextBlock)c).FontSize = width * DrawEC7.WeldTextSize;
                            ((System.Windows.Controls.TextBlock)c).Padding = new Thickness(DrawEC7.WeldMarkThickness * 5 * width);
                            break;
                        default:
                            ((System.Windows.Controls.TextBlock)c).Foreground = DrawEC7.OtherBrush;
                            ((System.Windows.Controls.TextBlock)c).FontSize = width * DrawEC7.OtherTextSize;
                            break;
                    }
                }

                // These checks are separate ifs, not else-ifs, so an element matching more than
                // one type ends up with the later assignment.
                if (c is GapLine)
                {
                    ((GapLine)c).Stroke = DrawEC7.GapLineBrush;
                    ((GapLine)c).StrokeThickness = width * DrawEC7.GapLineThickness;
                }

                if (c is System.Windows.Shapes.Line)
                {
                    ((System.Windows.Shapes.Line)c).Stroke = DrawEC7.WeldPathBrush;
                    ((System.Windows.Shapes.Line)c).StrokeThickness = width * DrawEC7.WeldPathThickness;
                }

                if (c is DashedLine)
                {
                    ((DashedLine)c).Stroke = DrawEC7.AxisLineBrush;
                    ((DashedLine)c).StrokeThickness = width * DrawEC7.AxisLineThickness;
                    // Raises axis lines above siblings with a lower ZIndex.
                    Panel.SetZIndex((DashedLine)c, 1000);
                }

                if (c is Rect)
                {
                    ((Rect)c).Stroke = DrawEC7.PlateBrush;
                    ((Rect)c).StrokeThickness = width * DrawEC7.PlateThickness;
                }
                
                if (c is OpenRect)
                {
                    ((OpenRect)c).Stroke = DrawEC7.PlateBrush;
                    ((OpenRect)c).StrokeThickness = width * DrawEC7.PlateThickness;
                }
            }
        }
    }

}
