/*
 * Draws one structural load on a WPF Canvas: either a straight arrow (line force) or a
 * semicircular arc with an arrow head (moment), plus a text label. Draw clears the reused geometry
 * and transform groups, dispatches on ForceType to DrawLineForce or DrawMoment, which fill
 * MarkGeom and place the TextBlock with Canvas attached properties, and then applies stroke,
 * dashes and the rotate/scale transform groups before adding both elements to the canvas. The
 * transform objects are created once in the constructor and changed in place by the RotationAngle,
 * ScaleFactor and TransformOrigin setters, so those changes show on elements already drawn. The
 * path and the label share mouse handlers that highlight both while IsSensitive is true and, on
 * click, focus a linked TextBoxControl.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BraveRex.OldControls
{
    /// <summary>
    /// Represents one load i.e. straight arrow or curved arrow.
    /// </summary>
    public class Forces : IDraw
    {
        #region Type definitions

        /// <summary>
        /// The type of force
        /// </summary>
        public enum FType
        {
            /// <summary>
            /// Moment draws an arc ending in an arrow head; LineForce draws a straight shaft with a
            /// head.
            /// </summary>
            Moment, LineForce
        }

        /// <summary>
        /// The position of the text
        /// </summary>
        public enum Position
        {
            Left, Right, Up, Down
        }

        /// <summary>
        /// The type of direction
        /// </summary>
        public enum Direction
        {
            /// <summary>
            /// For a line force, the way the arrow points from Start; for a moment, the side of
            /// Start on which the arc ends.
            /// </summary>
            Left, Right, Up, Down
        }

        #endregion

        #region Fields

        /// <summary>
        /// Multiplier applied to the font size only in the TextSize setter.
        /// </summary>
        private double fontScale;
        private double rotationAngle;
        private double scaleFactor;
        private double textSize;
        private string text;
        private Point transformOrigin;
        private Point textTransformOrigin;
        private EC3Collection<Point> points;
        /// <summary>
        /// The transforms below are built once and reused; Draw empties the two groups and refills
        /// them each time.
        /// </summary>
        private ScaleTransform scaleTransform;
        private RotateTransform rotateTransform;
        private TransformGroup transformGroup;
        private ScaleTransform textScaleTransform;
        private RotateTransform textRotateTransform;
        private TransformGroup textTransformGroup;
        /// <summary>
        /// Sign multipliers, +1 or -1, that mirror the moment arrow-head offsets; Draw sets both
        /// from MomentDirection before DrawMoment runs.
        /// </summary>
        private int ySign;
        private int xSign;

        #endregion

        #region Construct

        /// <summary>
        /// Defaults to a 60-unit line force with empty text; ForceDirection is not assigned, so it
        /// keeps the enum default Left.
        /// </summary>
        public Forces( Point start )
        {
            IsSensitive = true;
            IsDashed = false;
            fontScale = 1;
            StrockeThickness = 1;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 20;
            Thickness = 3;
            points = new EC3Collection<Point>();
            StrokeColor = Brushes.Black;
            SelectedColor = Brushes.Red;
            MarkPath = new Path();
            MarkGeom = new GeometryGroup();
            TextBlock = new TextBlock();

            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transformGroup = new TransformGroup();
            textScaleTransform = new ScaleTransform();
            textRotateTransform = new RotateTransform();
            textTransformGroup = new TransformGroup();

            ySign = -1;
            xSign = -1;

            // Start is the tail of a straight arrow or the first point of a moment arc.
            Start = start;
            text = "";
            ForceType = FType.LineForce;
            Size = 60;
            MomentDirection = System.Windows.Media.SweepDirection.Clockwise;

            // The path and the label share handlers, so hovering either one highlights both.
            MarkPath.MouseEnter += PathMouseEnter;
            MarkPath.MouseLeave += PathMouseLeave;
            MarkPath.MouseLeftButtonUp += TextBoxMouseLeftButtonUp;
            TextBlock.MouseEnter += PathMouseEnter;
            TextBlock.MouseLeave += PathMouseLeave;
            TextBlock.MouseLeftButtonUp += TextBoxMouseLeftButtonUp;
        }

        /// <summary>
        /// Chooses a default direction by type: moments end below Start, line forces point right.
        /// </summary>
        public Forces( Point start, FType type )
        {
            IsSensitive = true;
            IsDashed = false;
            fontScale = 1;
            StrockeThickness = 1;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 20;
            Thickness = 3;
            points = new EC3Collection<Point>();
            StrokeColor = Brushes.Black;
            SelectedColor = Brushes.Red;
            MarkPath = new Path();
            MarkGeom = new GeometryGroup();
            TextBlock = new TextBlock();

            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transformGroup = new TransformGroup();
            textScaleTransform = new ScaleTransform();
            textRotateTransform = new RotateTransform();
            textTransformGroup = new TransformGroup();

            ySign = -1;
            xSign = -1;

            Start = start;
            ForceType = type;

            switch (type)
            {
                case FType.Moment:
                    text = "";
                    ForceDirection = Direction.Down;
                    break;
                case FType.LineForce:
                    text = "";
                    ForceDirection = Direction.Right;
                    break;
            }

            Size = 60;
            MomentDirection = System.Windows.Media.SweepDirection.Clockwise;

            MarkPath.MouseEnter += PathMouseEnter;
            MarkPath.MouseLeave += PathMouseLeave;
            MarkPath.MouseLeftButtonUp += TextBoxMouseLeftButtonUp;
            TextBlock.MouseEnter += PathMouseEnter;
            TextBlock.MouseLeave += PathMouseLeave;
            TextBlock.MouseLeftButtonUp += TextBoxMouseLeftButtonUp;
        }

        /// <summary>
        /// The text goes only into the backing field here; it reaches the TextBlock when Draw runs.
        /// </summary>
        public Forces( Point start, Direction dir, FType type, string text )
        {
            IsSensitive = true;
            IsDashed = false;
            fontScale = 1;
            StrockeThickness = 1;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 20;
            Thickness = 3;
            points = new EC3Collection<Point>();
            StrokeColor = Brushes.Black;
            SelectedColor = Brushes.Red;
            MarkPath = new Path();
            MarkGeom = new GeometryGroup();
            TextBlock = new TextBlock();

            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transformGroup = new TransformGroup();
            textScaleTransform = new ScaleTransform();
            textRotateTransform = new RotateTransform();
            textTransformGroup = new TransformGroup();

            ySign = -1;
            xSign = -1;

            Start = start;
            ForceDirection = dir;
            ForceType = type;
            this.text = text;
            Size = 60;
            MomentDirection = System.Windows.Media.SweepDirection.Clockwise;

            MarkPath.MouseEnter += PathMouseEnter;
            MarkPath.MouseLeave += PathMouseLeave;
            MarkPath.MouseLeftButtonUp += TextBoxMouseLeftButtonUp;
            TextBlock.MouseEnter += PathMouseEnter;
            TextBlock.MouseLeave += PathMouseLeave;
            TextBlock.MouseLeftButtonUp += TextBoxMouseLeftButtonUp;
        }
        #endregion

        #region Properties

        public bool IsSensitive { get; set; }

        public bool IsDashed { get; set; }

        public double StrockeThickness { get; set; }

        /// <summary>
        /// Both rotate transforms get the same angle so the label turns with the arrow.
        /// </summary>
        public double RotationAngle
        {
            get { return rotationAngle; }
            set
            {
                rotationAngle = value;
                rotateTransform.Angle = rotationAngle;
                textRotateTransform.Angle = rotationAngle;
            }
        }

        /// <summary>
        /// Scales uniformly on both axes, about the transforms' default center (0,0), because the
        /// scale centers are never set.
        /// </summary>
        public double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                scaleTransform.ScaleX = value;
                scaleTransform.ScaleY = value;
                textScaleTransform.ScaleX = value;
                textScaleTransform.ScaleY = value;
            }
        }

        /// <summary>
        /// Draw later sets FontSize straight from TextSize, so the fontScale factor applied here
        /// lasts only until the next Draw.
        /// </summary>
        public double TextSize
        {
            get { return textSize; }
            set
            {
                textSize = value;
                TextBlock.FontSize = value * fontScale;
            }
        }

        /// <summary>
        /// Length of a straight arrow, or distance between the arc's ends for a moment, where the
        /// arc radius is Size/2.
        /// </summary>
        public double Size { get; set; }

        public double Thickness { get; set; }

        public List<double> DashArray { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                TextBlock.Text = value;
                TextBlock.HorizontalAlignment = HorizontalAlignment.Left;
                TextBlock.VerticalAlignment = VerticalAlignment.Center;
            }
        }

        public Point Start { get; set; }

        /// <summary>
        /// Pivot of the arrow's rotation; it also feeds the label pivot computed during drawing.
        /// </summary>
        public Point TransformOrigin
        {
            get { return transformOrigin; }
            set
            {
                transformOrigin = value;
                rotateTransform.CenterX = value.X;
                rotateTransform.CenterY = value.Y;
            }
        }

        /// <summary>
        /// Draw recomputes the backing field from TransformOrigin and the label anchor, so a value
        /// set here holds only until the next Draw.
        /// </summary>
        public Point TextTransformOrigin
        {
            get { return textTransformOrigin; }
            set
            {
                textTransformOrigin = value;
                textRotateTransform.CenterX = value.X;
                textRotateTransform.CenterY = value.Y;
            }
        }

        public SolidColorBrush StrokeColor { get; set; }

        public SolidColorBrush SelectedColor { get; set; }

        public Path MarkPath { get; protected set; }

        public GeometryGroup MarkGeom { get; protected set; }

        public TextBlock TextBlock { get; protected set; }

        /// <summary>
        /// Control focused when the arrow or label is clicked; only the TextBox and ComboBox cases
        /// get extra handling.
        /// </summary>
        public Control TextBoxControl { get; set; }

        public FType ForceType { get; set; }

        public Position TextPosition { get; set; }

        public Direction ForceDirection { get; set; }

        public SweepDirection MomentDirection { get; set; }

        public SolidColorBrush ForceTextColor { get; set; }

        #endregion

        #region Draw
        /// <summary>
        /// Rebuilds the load's geometry and adds MarkPath and TextBlock to the canvas; a WPF
        /// element can have only one parent, so they must be removed from any earlier parent before
        /// Draw is called again.
        /// </summary>
        public void Draw(Canvas c)
        {
            // Clearing first keeps repeated draws from stacking old geometry and duplicate
            // transforms.
            MarkGeom.Children.Clear();
            transformGroup.Children.Clear();
            textTransformGroup.Children.Clear();
            MarkPath.Data = null;

            switch (ForceType)
            {
                case FType.LineForce:
                    DrawLineForce(c);
                    break;
                case FType.Moment:
                    // Clockwise gives xSign = ySign = 1 and counterclockwise gives -1, which flips
                    // the head offsets in DrawMoment to match the sweep.
                    if (MomentDirection == SweepDirection.Clockwise)
                    {
                        xSign = 1;
                        ySign = 1;
                    }
                    else
                    {
                        xSign = -1;
                        ySign = -1;
                    }
                    DrawMoment(c);
                    break;
            }

            MarkPath.Data = MarkGeom;
            MarkPath.Stroke = StrokeColor;
            // Effective width is the product of both settings; with the defaults 3 × 1 it is 3.
            MarkPath.StrokeThickness = Thickness * StrockeThickness;

            if (DashArray != null)
            {
                for (int i = 0; i < (DashArray.Count); i++)
                {
                    MarkPath.StrokeDashArray.Add(DashArray[i]);
                }
            }

            // textTransformOrigin was just computed by the drawing helper, so the label pivot is
            // set only after it.
            textRotateTransform.CenterX = textTransformOrigin.X;
            textRotateTransform.CenterY = textTransformOrigin.Y;

            // Children of a TransformGroup apply in order, so rotation about TransformOrigin
            // happens before scaling about (0,0).
            transformGroup.Children.Add(rotateTransform);
            transformGroup.Children.Add(scaleTransform);
            textTransformGroup.Children.Add(textRotateTransform);
            textTransformGroup.Children.Add(textScaleTransform);

            MarkPath.RenderTransform = transformGroup;
            TextBlock.RenderTransform = textTransformGroup;

            // Tags let other canvas code tell force arrows and their labels apart.
            MarkPath.Tag = ShapeNames.Forces;
            TextBlock.Tag = ShapeNames.ForcesText;

            c.Children.Add(MarkPath);
            c.Children.Add(TextBlock);
        }

        /// <summary>
        /// Draws an arc from Start to a point q that lies Size away in ForceDirection, adds two
        /// head strokes at q, and places the label for the Right and Down cases.
        /// </summary>
        private void DrawMoment(Canvas c)
        {
            // Rough label width of TextSize per character; for TextSize 20 and a two-letter text
            // it is 40.
            double TH = TextSize * Text.Length;

            Point q, qq, q3, q4v;

            q = new Point(Start.X, Start.Y);
            qq = new Point(Start.X, Start.Y);

            switch (ForceDirection)
            {
                case Direction.Up:
                    q.Y -= Size;
                    // Example, clockwise (signs +1), Start (100,100), Size 60: q = (100,40), q3 =
                    // (112,30), q4v = (115,45).
                    q3 = new Point(q.X + 12 * xSign, q.Y - 10 * ySign);
                    q4v = new Point(q.X + 15 * xSign, q.Y + 5 * ySign);
                    break;
                case Direction.Right:
                    q.X += Size;
                    // The Right case applies only ySign; its x offsets are fixed.
                    q3 = new Point(q.X - 10, q.Y - 12 * ySign);
                    q4v = new Point(q.X + 5, q.Y - 15 * ySign);
                    // Canvas.Right is measured from the canvas's right edge, so c.Width - qq.X
                    // puts the label's right edge at qq.X; with Size 60 and TH 40 that is Start.X
                    // + 50.
                    qq.X += Size / 2 + TH / 2;
                    // Clockwise puts the label's bottom at Start.Y - Size/2, above the arc;
                    // counterclockwise (ySign -1) gives qq.Y = Start.Y + Size/2 and uses it as the
                    // top, below the arc.
                    if (MomentDirection == SweepDirection.Clockwise)
                    {
                        qq.Y -= Size / 2;
                        Canvas.SetBottom(TextBlock, c.Height - qq.Y);
                    }
                    else
                    {
                        qq.Y -= Size / 2 * ySign;
                        Canvas.SetTop(TextBlock, qq.Y);
                    }
                    Canvas.SetRight(TextBlock, c.Width - qq.X);
                    break;
                case Direction.Down:
                    q.Y += Size;
                    q3 = new Point(q.X + 12 * xSign, q.Y - 10 * ySign);
                    q4v = new Point(q.X + 15 * xSign, q.Y + 5 * ySign);
                    // The label's left edge is at Start.X + Size/2, and its bottom is at Start.Y +
                    // Size - TextSize/2, near the arc's lower end.
                    qq.X += Size / 2;
                    qq.Y += Size;
                    qq.Y -= TextSize / 2;
                    Canvas.SetLeft(TextBlock, qq.X);
                    Canvas.SetBottom(TextBlock, c.Height - qq.Y);
                    break;
                case Direction.Left:
                    q.X -= Size;
                    q3 = new Point(q.X + 12 * xSign, q.Y - 10 * ySign);
                    q4v = new Point(q.X + 15 * xSign, q.Y + 5 * ySign);
                    break;
                default:
                    q.X += Size;
                    q3 = new Point(q.X + 12 * xSign, q.Y - 10 * ySign);
                    q4v = new Point(q.X + 15 * xSign, q.Y + 5 * ySign);
                    qq.X += Size / 2 + 5;
                    qq.Y += Size / 2;
                    qq.Y -= TextSize / 2;
                    break;
            }

            // A radius of half the chord makes the arc an exact semicircle from Start to q, with
            // MomentDirection choosing which side it bulges to.
            ArcSegment arc
             = new ArcSegment(q, new System.Windows.Size(Size / 2, Size / 2), 180, false, MomentDirection, true);

            System.Windows.Media.PathFigure pf = new System.Windows.Media.PathFigure();
            PathGeometry arcGeom = new PathGeometry();
            pf.StartPoint = Start;

            pf.Segments.Add(arc);
            arcGeom.Figures.Add(pf);

            // Arc and the two strokes of the arrow head
            MarkGeom.Children.Add(arcGeom);
            MarkGeom.Children.Add(new LineGeometry(q, q3));
            MarkGeom.Children.Add(new LineGeometry(q, q4v));

            MarkPath.Data = MarkGeom;

            TextBlock.Text = Text;
            // Font size is reset from TextSize, without fontScale.
            TextBlock.FontSize = TextSize;
            TextBlock.Foreground = Brushes.Black;

            // Expresses the arrow's pivot as an offset from the label anchor qq so the label turns
            // about the same point; the moment case adds Size to Y.
            textTransformOrigin.X = TransformOrigin.X - qq.X;
            textTransformOrigin.Y = TransformOrigin.Y - qq.Y + Size;
        }

        /// <summary>
        /// Draws a shaft of length Size from Start to q and two head strokes that reach 15 units
        /// back along the shaft and 7 to either side.
        /// </summary>
        private void DrawLineForce(Canvas c)
        {
            Point q, qq, q3, q4;

            q = new Point(Start.X, Start.Y);
            qq = new Point(Start.X, Start.Y);

            switch (ForceDirection)
            {
                case Direction.Up:
                    q.Y -= Size;
                    // Example, Start (100,100), Size 60: q = (100,40), q3 = (93,55), q4 =
                    // (107,55).
                    q3 = new Point(q.X - 7, q.Y + 15);
                    q4 = new Point(q.X + 7, q.Y + 15);
                    // The label sits 5 units right of the shaft, with its top half a font size
                    // above the shaft's midpoint.
                    qq.X += 5;
                    qq.Y -= Size / 2;
                    qq.Y -= TextSize / 2;
                    Canvas.SetLeft(TextBlock, qq.X);
                    Canvas.SetTop(TextBlock, qq.Y);
                    break;
                case Direction.Down:
                    q.Y += Size;
                    q3 = new Point(q.X - 7, q.Y - 15);
                    q4 = new Point(q.X + 7, q.Y - 15);
                    qq.X += 5;
                    qq.Y += Size / 2;
                    // Going down, the full TextSize is subtracted, so the label's top is one font
                    // size above the midpoint.
                    qq.Y -= TextSize;
                    Canvas.SetLeft(TextBlock, qq.X);
                    Canvas.SetTop(TextBlock, qq.Y);
                    break;
                case Direction.Left:
                    q.X -= Size;
                    q3 = new Point(q.X + 15, q.Y - 7);
                    q4 = new Point(q.X + 15, q.Y + 7);
                    // For horizontal arrows the label's right edge is at the shaft's midpoint and
                    // its bottom at Start.Y, so it sits above the shaft.
                    qq.X -= Size / 2;
                    Canvas.SetRight(TextBlock, c.Width - qq.X);
                    Canvas.SetBottom(TextBlock, c.Height - qq.Y);
                    break;
                case Direction.Right:
                // Any other value is drawn as Right; example, Start (100,100), Size 60: q =
                // (160,100), head points (145,93) and (145,107), and the label's right edge is at
                // x = 130.
                default:
                    q.X += Size;
                    q3 = new Point(q.X - 15, q.Y - 7);
                    q4 = new Point(q.X - 15, q.Y + 7);
                    qq.X += Size / 2;
                    Canvas.SetRight(TextBlock, c.Width - qq.X);
                    Canvas.SetBottom(TextBlock, c.Height - qq.Y);
                    break;
            }

            // Shaft and the two strokes of the arrow head
            MarkGeom.Children.Add(new LineGeometry(Start, q));
            MarkGeom.Children.Add(new LineGeometry(q, q3));
            MarkGeom.Children.Add(new LineGeometry(q, q4));

            MarkPath.Data = MarkGeom;

            TextBlock.Text = Text;
            TextBlock.FontSize = TextSize;
            TextBlock.Foreground = Brushes.Black;

            // Unlike the moment case, no Size offset is added to Y.
            textTransformOrigin.X = TransformOrigin.X - qq.X;
            textTransformOrigin.Y = TransformOrigin.Y - qq.Y;
        }
        #endregion

        #region Internal events

        /// <summary>
        /// Highlights the arrow and the label with SelectedColor unless IsSensitive is off.
        /// </summary>
        private void PathMouseEnter( object sender, MouseEventArgs e )
        {
            if (!IsSensitive) return;

            MarkPath.Stroke = SelectedColor;

            TextBlock.Foreground = SelectedColor;
        }

        private void PathMouseLeave( object sender, MouseEventArgs e )
        {
            if (!IsSensitive) return;

            MarkPath.Stroke = StrokeColor;

            // The label goes back to black, the same color Draw gives it.
            TextBlock.Foreground = Brushes.Black;
        }

        /// <summary>
        /// On click, moves focus to the linked editor, if there is one and the load is sensitive.
        /// </summary>
        private void TextBoxMouseLeftButtonUp( object sender, MouseButtonEventArgs e )
        {
            if (!IsSensitive) return;

            if (TextBoxControl == null) return;

            TextBoxControl.Focus();

            // Matches the exact runtime type name, so a subclass of TextBox or ComboBox with
            // another name only receives focus.
            if ((TextBoxControl.GetType().Name).CompareTo("TextBox") == 0)
            {
                ((TextBox)TextBoxControl).SelectAll();
            }
            else if ((TextBoxControl.GetType().Name).CompareTo("ComboBox") == 0)
            {
                ((ComboBox)TextBoxControl).Focusable = true;
            }
        }

        #endregion
    }


}
