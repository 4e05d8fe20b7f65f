/*
 * Builds annotation marks on a WPF canvas and redraws them on request: angle arcs, weld symbols,
 * description leaders, section cut markers and section-description underlines. Each mark is a Path
 * of line or arc geometry plus a TextBlock. Properties hold the points, colours, text and
 * transform values, and some setters push values straight into the shared scale and rotate
 * transforms or into the text block. Draw clears the previous geometry, rebuilds the transform
 * groups and dispatches on the mark type to a builder. The builder fills the point list and
 * geometry and places the text with Canvas attached properties, and Draw then adds the path and
 * text to the canvas. Mouse handlers on both the path and the text highlight the mark and focus an
 * attached edit control, but only while the mark is sensitive.
 */
using SST = System.String;

namespace BraveRex.OldControls
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows;
    using System.Windows.Shapes;
    using System.Windows.Input;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Draw(Canvas) is the single public entry for rendering. All other state is configured through
    /// the properties before that call, and most of it only takes visible effect on the next Draw.
    /// </summary>
    public class Marks : IDraw
    {

        public bool IsSensitive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isSensitive; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isSensitive = value; }
        }

        public double RotationAngle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return rotationAngle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { rotationAngle = value; }
        }

        public double ScaleFactor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return scaleFactor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The same factor goes to the path's transform (scaleTransform) and to the text's
                // transform (scaleTrans), so the lines and the label scale together.
                scaleFactor = value;

                scaleTransform.ScaleX = value;
                scaleTransform.ScaleY = value;
                scaleTrans.ScaleX = value;
                scaleTrans.ScaleY = value;

                // p1, transformOrigin and the new factor are handed to the helper after both
                // transforms already carry the factor.
                DrawCanvasUtils.ModifyTransPoint(p1, transformOrigin, scaleFactor);
            }
        }
        public double TextSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return textSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The applied font size is the stored size times the text scale, e.g. 12 with
                // TextScale 1.5 gives 18. The builders run by Draw set FontSize back to textSize
                // alone, so this product holds only until the next Draw.
                textSize = value;
                textBox.FontSize = value * textScaleFactor;
            }
        }
        public double StrockeThickness
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strockeThickness; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strockeThickness = value; }
        }
        public SST Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The block is updated at once, so the label changes without a redraw. The
                // builders also reassign Text from this field on every Draw.
                text = value;
                textBox.Text = value;
                textBox.HorizontalAlignment = HorizontalAlignment.Left;
                textBox.VerticalAlignment = VerticalAlignment.Center;
            }
        }
        public Point P1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p1 = value; }
        }
        public Point P2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p2 = value; }
        }
        public Point P3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p3; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p3 = value; }
        }
        public Point TransformOrigin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return transformOrigin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only the path's rotation (rotateTransform) gets this center. The text's rotation
                // transform is not touched here. The builders copy this value into
                // textTransformOrigin when they run.
                transformOrigin = value;
                rotateTransform.CenterX = value.X;
                rotateTransform.CenterY = value.Y;
            }
        }
        public Point TextTransformOrigin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return textTransformOrigin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { textTransformOrigin = value; }
        }
        public Point ScaleTransOrigin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return scaleTransOrigin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Sets the center of the path's scale transform, so ScaleFactor grows or shrinks
                // the path around this point rather than around the canvas origin.
                scaleTransOrigin = value;
                scaleTransform.CenterX = value.X;
                scaleTransform.CenterY = value.Y;
            }
        }
        public SolidColorBrush StrokeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strokeColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strokeColor = value; }
        }
        public SolidColorBrush SelectedColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectedColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { selectedColor = value; }
        }
        public Path MarkPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return markPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { markPath = value; }
        }
        public GeometryGroup MarkGeom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return markGeom; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { markGeom = value; }
        }
        public TextBlock TextBlock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return textBox; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { textBox = value; }
        }
        public Control TextBoxControl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return txtBox; }
            // The control that OnMouseLeftButtonUp focuses. It may stay null, in which case clicks
            // do nothing.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { txtBox = value; }
        }
        /// <summary>
        /// Picks which builder Draw runs. No constructor produces Weld, so a weld mark is obtained
        /// by assigning this property after construction.
        /// </summary>
        public MType MarkType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mType = value; }
        }
        public Position TextPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pos; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pos = value; }
        }
        public double TextScale
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return textScaleFactor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The stored size and the current font size are multiplied by the new value, while
                // the factor itself is replaced. Repeated sets therefore compound: from 12,
                // setting 2 gives 24, and setting 2 again gives 48.
                textScaleFactor = value;
                textSize *= value;
                var t2 = textBox;
                t2.FontSize = t2.FontSize * value;
            }
        }

        /// <summary>
        /// Used as the arrow-wing length along the tip, as the weld flag's offsets and in the weld
        /// shelf layout; its numeric value is 10.
        /// </summary>
        private const double angleTextH = 10;
        private const double angleTextV = 5;
        /// <summary>
        /// Gates all three mouse handlers. The Section and SectionDesc paths in Draw switch it off,
        /// and nothing shown turns it back on.
        /// </summary>
        private bool isSensitive;
        /// <summary>
        /// For section marks, true draws each leader leg vertically with a horizontal arrow, and
        /// false draws a horizontal leg with a vertical arrow. DrawSection recomputes it on every
        /// draw.
        /// </summary>
        private bool polyBorder;
        /// <summary>
        /// While false, DrawWeld adds the second leader leg through points 1, 3 and 2.
        /// </summary>
        private bool addWeldAnyway;
        private double rotationAngle;
        private double scaleFactor;
        private double textSize;
        private double textScaleFactor;
        private double strockeThickness;
        /// <summary>
        /// The length of section leader legs and arrows. It also sets the text offsets in
        /// DrawSection, so changing it moves lines and labels together.
        /// </summary>
        private double leaderLength;
        private string text;
        private Point p1;
        private Point p2;
        private Point p3;

        private Point transformOrigin;
        private Point textTransformOrigin;
        private Point scaleTransOrigin;
        private Point textScaleTransOrigin;

        /// <summary>
        /// Scratch list rebuilt on every Draw. The meaning of each index depends on which
        /// Create...Points method filled it, and the draw methods index it directly.
        /// </summary>
        private EC3Collection<Point> points;

        private SolidColorBrush strokeColor;

        private SolidColorBrush selectedColor;

        private Path markPath;
        /// <summary>
        /// A second path that holds dimensionLines for section marks, so their leader legs can be
        /// stroked thicker than the arrows in markPath.
        /// </summary>
        private Path lineD;

        private GeometryGroup markGeom;
        private GeometryGroup dimensionLines;

        private TextBlock textBox;
        /// <summary>
        /// The second label shown at p2 for section marks. Other mark types never add it to the
        /// canvas.
        /// </summary>
        private TextBlock secondTextBox;
        private Control txtBox;

        /// <summary>
        /// Two transform sets: scaleTransform, rotateTransform and transGroup drive the path, and
        /// scaleTrans, rotateTrans and transGroupT drive the text block.
        /// </summary>
        private ScaleTransform scaleTransform;
        private RotateTransform rotateTransform;
        private TransformGroup transGroup;

        private ScaleTransform scaleTrans;
        private RotateTransform rotateTrans;
        private TransformGroup transGroupT;

        private MType mType;
        private Position pos;

        /// <summary>
        /// Sign multipliers that are either -1 or 1. Draw resets them to -1, and the point builders
        /// set them to 1 when the reference point lies left of (tail) or above (head) the other
        /// point, which flips offsets toward that side.
        /// </summary>
        private int orientationHead;
        private int orientationTail;

        #region Constructors

        /// <summary>
        /// With one point and a text the mark is a SectionDesc: an underline centred on p1 with the
        /// text sitting on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Marks(Point p1, String text)
        {
            // All four constructors start from the same defaults: sensitive, no rotation, scale 1,
            // 12-point text, stroke thickness 1, leader length 40, black stroke and red highlight.
            isSensitive = true;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 12;
            textScaleFactor = 1;
            strockeThickness = 1;
            leaderLength = 40;
            points = new EC3Collection<Point>();
            strokeColor = Brushes.Black;
            selectedColor = Brushes.Red;

            markPath = new Path();
            lineD = new Path();
            markGeom = new GeometryGroup();
            dimensionLines = new GeometryGroup();
            textBox = new TextBlock();
            secondTextBox = new TextBlock();

            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transGroup = new TransformGroup();
            scaleTrans = new ScaleTransform();
            rotateTrans = new RotateTransform();
            transGroupT = new TransformGroup();

            orientationHead = -1;
            orientationTail = -1;

            this.p1 = p1;
            this.text = text;
            textBox.Text = this.text;
            textBox.FontSize = textSize;

            mType = MType.SectionDesc;

            // Both the path and the text block share the handlers, so hovering either element
            // highlights the whole mark.
            markPath.MouseEnter += OnMouseEnter;
            markPath.MouseLeave += OnMouseLeave;
            markPath.MouseLeftButtonUp += OnMouseLeftButtonUp;
            textBox.MouseEnter += OnMouseEnter;
            textBox.MouseLeave += OnMouseLeave;
            textBox.MouseLeftButtonUp += OnMouseLeftButtonUp;
        }
        /// <summary>
        /// With two points and a text the mark is a Description leader from p1 to p2, with a text
        /// shelf at p2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Marks(Point p1, Point p2, String text)
        {
            isSensitive = true;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 12;
            textScaleFactor = 1;
            strockeThickness = 1;
            leaderLength = 40;
            points = new EC3Collection<Point>();
            strokeColor = Brushes.Black;
            selectedColor = Brushes.Red;

            markPath = new Path();
            lineD = new Path();
            markGeom = new GeometryGroup();
            dimensionLines = new GeometryGroup();
            textBox = new TextBlock();
            secondTextBox = new TextBlock();

            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transGroup = new TransformGroup();
            scaleTrans = new ScaleTransform();
            rotateTrans = new RotateTransform();
            transGroupT = new TransformGroup();

            orientationHead = -1;
            orientationTail = -1;

            this.p1 = p1;
            this.p2 = p2;
            this.text = text;
            textBox.Text = this.text;
            textBox.FontSize = textSize;

            mType = MType.Description;

            markPath.MouseEnter += OnMouseEnter;
            markPath.MouseLeave += OnMouseLeave;
            markPath.MouseLeftButtonUp += OnMouseLeftButtonUp;
            textBox.MouseEnter += OnMouseEnter;
            textBox.MouseLeave += OnMouseLeave;
            textBox.MouseLeftButtonUp += OnMouseLeftButtonUp;
        }
        /// <summary>
        /// The text comes before the Position for a Section mark. The Angle constructor takes the
        /// same types in the other order, so the argument order selects the mark type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Marks(Point p1, Point p2, String text, Position viewSide)
        {
            isSensitive = true;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 12;
            textScaleFactor = 1;
            strockeThickness = 1;
            leaderLength = 40;
            points = new EC3Collection<Point>();
            strokeColor = Brushes.Black;
            selectedColor = Brushes.Red;

            markPath = new Path();
            lineD = new Path();
            markGeom = new GeometryGroup();
            dimensionLines = new GeometryGroup();
            textBox = new TextBlock();
            secondTextBox = new TextBlock();

            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transGroup = new TransformGroup();
            scaleTrans = new ScaleTransform();
            rotateTrans = new RotateTransform();
            transGroupT = new TransformGroup();

            orientationHead = -1;
            orientationTail = -1;

            this.p1 = p1;
            this.p2 = p2;
            this.text = text;
            textBox.Text = this.text;
            textBox.FontSize = textSize;

            mType = MType.Section;
            pos = viewSide;

            markPath.MouseEnter += OnMouseEnter;
            markPath.MouseLeave += OnMouseLeave;
            markPath.MouseLeftButtonUp += OnMouseLeftButtonUp;
            textBox.MouseEnter += OnMouseEnter;
            textBox.MouseLeave += OnMouseLeave;
            textBox.MouseLeftButtonUp += OnMouseLeftButtonUp;

            // This initial polyBorder choice is replaced in DrawSection, which decides from
            // whether p1 and p2 share an X coordinate.
            switch (viewSide)
            {
                case Position.Left:
                case Position.Right:
                    polyBorder = true;
                    break;
                case Position.CenterUp:
                case Position.CenterDown:
                    polyBorder = false;
                    break;
                default:
                    polyBorder = true;
                    break;
            }
        }
        /// <summary>
        /// The Position comes before the text for an Angle mark, with the arc from p2 to p1 and the
        /// label placed by textPosition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Marks(Point p1, Point p2, Position textPosition, String text)
        {
            isSensitive = true;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 12;
            textScaleFactor = 1;
            strockeThickness = 1;
            leaderLength = 40;
            points = new EC3Collection<Point>();
            strokeColor = Brushes.Black;
            selectedColor = Brushes.Red;

            markPath = new Path();
            lineD = new Path();
            markGeom = new GeometryGroup();
            dimensionLines = new GeometryGroup();
            textBox = new TextBlock();
            secondTextBox = new TextBlock();

            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transGroup = new TransformGroup();
            scaleTrans = new ScaleTransform();
            rotateTrans = new RotateTransform();
            transGroupT = new TransformGroup();

            orientationHead = -1;
            orientationTail = -1;

            this.p1 = p1;
            this.p2 = p2;
            this.p3 = new Point(0, 0);
            this.text = text;
            textBox.Text = this.text;
            textBox.FontSize = textSize;

            mType = MType.Angle;
            pos = textPosition;

            markPath.MouseEnter += OnMouseEnter;
            markPath.MouseLeave += OnMouseLeave;
            markPath.MouseLeftButtonUp += OnMouseLeftButtonUp;
            textBox.MouseEnter += OnMouseEnter;
            textBox.MouseLeave += OnMouseLeave;
            textBox.MouseLeftButtonUp += OnMouseLeftButtonUp;
        }

        #endregion

        /// <summary>
        /// Rebuilds the mark from scratch on every call. Geometry groups, transform groups and the
        /// point list are cleared, and the orientations reset, first so a redraw does not stack new
        /// children or points on the old ones. The path and text block are added to the given
        /// canvas on each call, so the caller decides what is removed between draws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw(Canvas c)
        {
            markGeom.Children.Clear();
            dimensionLines.Children.Clear();
            transGroup.Children.Clear();
            transGroupT.Children.Clear();
            points.Clear();
            orientationHead = -1;
            orientationTail = -1;

            markPath.Data = null;
            lineD.Data = null;
            markPath.Stroke = strokeColor;
            markPath.StrokeThickness = strockeThickness;

            // TransformGroup applies its children in order, so the mark is rotated first and then
            // scaled. Adding the children again on each call works because the groups were cleared
            // above.
            transGroup.Children.Add(rotateTransform);
            transGroup.Children.Add(scaleTransform);
            transGroupT.Children.Add(rotateTrans);
            transGroupT.Children.Add(scaleTrans);

            // Each case also tags the shapes with a ShapeNames value, so other code can tell marks
            // and their texts apart by Tag. A value outside the listed cases draws only the empty
            // path and text.
            switch (mType)
            {
                case MType.Angle:
                    DrawAngle();
                    markPath.Tag = ShapeNames.Dimmension;
                    textBox.Tag = ShapeNames.DimText;
                    break;
                case MType.Weld:
                    DrawWeld(c);
                    markPath.Tag = ShapeNames.WeldMark;
                    textBox.Tag = ShapeNames.WeldText;
                    break;
                case MType.Description:
                    DrawDescription(c);
                    markPath.Tag = ShapeNames.WeldMark;
                    textBox.Tag = ShapeNames.WeldText;
                    break;
                case MType.Section:
                    DrawSection(c);
                    markPath.Tag = ShapeNames.WeldMark;
                    textBox.Tag = ShapeNames.SecText;
                    lineD.Tag = ShapeNames.SecLine;
                    secondTextBox.Tag = ShapeNames.SecText;
                    // The section leader legs are drawn by lineD at three times the stroke
                    // thickness (e.g. 1 gives 3), sharing the path's transform group. The second
                    // label gets no render transform.
                    lineD.Data = dimensionLines;
                    lineD.Stroke = strokeColor;
                    lineD.StrokeThickness = strockeThickness * 3;
                    lineD.RenderTransform = transGroup;
                    // Turning sensitivity off here makes the hover and click handlers return
                    // immediately for this mark from now on.
                    isSensitive = false;
                    c.Children.Add(lineD);
                    c.Children.Add(secondTextBox);
                    break;
                case MType.SectionDesc:
                    DrawSectionDescription(c);
                    markPath.Tag = ShapeNames.SecLine;
                    textBox.Tag = ShapeNames.SecText;
                    isSensitive = false;
                    break;
            }

            // Assigned after the builder has added its children, since markPath.Data was nulled at
            // the start of the call.
            markPath.Data = markGeom;
            markPath.RenderTransform = transGroup;
            textBox.RenderTransform = transGroupT;

            // A WPF element can have only one parent, so the path and text must already be
            // detached from any earlier canvas before Draw adds them again.
            c.Children.Add(markPath);
            c.Children.Add(textBox);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawWeld(Canvas c)
        {
            // Points are laid out as follows: 0 is the end of p1/p2 farther from p3, 1 the nearer
            // end, 2 is p3, 3 the bend point beside 1, 4 the shelf end, 5 the flag foot on the
            // shelf, 6 and 7 the flag corners and 8 the text anchor.
            CreateWeldPoints();

            // The main leader runs from the farther point to p3, then the shelf runs from p3 to
            // point 4, and the flag is drawn from 5 to 6 to 7.
            markGeom.Children.Add(new LineGeometry(points[0], points[2]));
            if (!addWeldAnyway)
            {
                markGeom.Children.Add(new LineGeometry(points[1], points[3]));
                markGeom.Children.Add(new LineGeometry(points[3], points[2]));
            }
            markGeom.Children.Add(new LineGeometry(points[2], points[4]));
            markGeom.Children.Add(new LineGeometry(points[5], points[6]));
            markGeom.Children.Add(new LineGeometry(points[6], points[7]));

            markPath.Data = markGeom;

            // The text's bottom-right corner is anchored at point 8. Canvas Bottom and Right
            // measure from the far edges, so the canvas's Height and Width must be set explicitly;
            // an unset size is NaN and makes both offsets NaN.
            Canvas.SetBottom(textBox, c.Height - points[8].Y);
            Canvas.SetRight(textBox, c.Width - points[8].X);
            textBox.Padding = new Thickness(5);
            textBox.Text = text;
            textBox.FontSize = textSize;
            textBox.Foreground = Brushes.Black;

            // The text origins are recorded as equal to the path's origins, so the label uses the
            // same rotation and scale centres as the lines.
            textScaleTransOrigin.X = scaleTransOrigin.X;
            textScaleTransOrigin.Y = scaleTransOrigin.Y;
            textTransformOrigin.X = transformOrigin.X;
            textTransformOrigin.Y = transformOrigin.Y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawAngle()
        {
            // Uses an elliptical arc from p2 to p1 with radii twice and once the p1–p2 distance,
            // rotated 90 degrees, as the small clockwise arc. For p1=(0,0) and p2=(30,40) the
            // radius is 50, so the ellipse radii are 100 and 50.
            double radius = Distance(p1, p2);
            PathFigure pF = new PathFigure();
            PathGeometry pG = new PathGeometry();
            ArcSegment arS = new ArcSegment(p1, new Size(radius * 2, radius), 90, false, SweepDirection.Clockwise, true);
            pF.StartPoint = p2;
            pF.Segments.Add(arS);
            pG.Figures.Add(pF);
            markGeom.Children.Add(pG);

            // The label is offset with its Margin rather than with Canvas.Left/Top; within a
            // Canvas the margin still shifts it from the top-left corner.
            Thickness th = new Thickness(GetAngleTextPosition().X, GetAngleTextPosition().Y, 0, 0);
            textBox.Margin = th;
            textBox.Text = text;
            textBox.FontSize = textSize;
            textBox.Foreground = Brushes.Black;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawDescription(Canvas c)
        {
            // Points: 0 is p1, 1 is p2 (the leader's knee) and 2 is the end of a shelf as wide as
            // the text, drawn from 1 to 2.
            CreateDescriptionPoints();

            markGeom.Children.Add(new LineGeometry(points[0], points[1]));
            markGeom.Children.Add(new LineGeometry(points[1], points[2]));
            markPath.Data = markGeom;

            // The text's bottom sits on the shelf at p2.Y. Canvas gives Left precedence over Right
            // and Top over Bottom, and these attached values persist on the block between draws.
            Canvas.SetBottom(textBox, c.Height - points[1].Y);
            // A leader that turns left (tail 1) anchors the text's right edge at p2, so the text
            // runs leftward over the shelf. Otherwise its left edge sits at p2.
            if (orientationTail == 1)
            {
                Canvas.SetRight(textBox, c.Width - points[1].X);
            }
            else
            {
                Canvas.SetLeft(textBox, points[1].X);
            }

            textBox.Text = text;
            textBox.Padding = new Thickness(5);
            textBox.FontSize = textSize;
            textBox.Foreground = Brushes.Black;

            textScaleTransOrigin.X = scaleTransOrigin.X;
            textScaleTransOrigin.Y = scaleTransOrigin.Y;
            textTransformOrigin.X = transformOrigin.X;
            textTransformOrigin.Y = transformOrigin.Y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSection(Canvas c)
        {
            // Equal X means a vertical cut line. The leaders then run vertically, with the first
            // label above p1 and the second below p2. Otherwise the cut is treated as horizontal,
            // with labels left of p1 and right of p2.
            if (p1.X == p2.X)
            {
                polyBorder = true;
                // Direction 1 sends p1's leader up (or left) and -1 sends p2's leader down (or
                // right), so the two arrows sit on opposite ends of the cut.
                DrawSectionLine(p1, 1);
                DrawSectionLine(p2, -1);

                // The labels are pulled in 5 units from the leader end. With leaderLength 40 and
                // p1.Y=100, the first label's top is at 65.
                Canvas.SetTop(textBox, p1.Y - (leaderLength - 5));
                Canvas.SetBottom(secondTextBox, c.Height - (p2.Y + leaderLength - 5));
                // Right places both labels' left edges on the points, so they extend right on the
                // arrow side. Any other position anchors their right edges there.
                if (TextPosition == Position.Right)
                {
                    Canvas.SetLeft(textBox, p1.X);
                    Canvas.SetLeft(secondTextBox, p2.X);
                }
                else
                {
                    Canvas.SetRight(textBox, c.Width - p1.X);
                    Canvas.SetRight(secondTextBox, c.Width - p2.X);
                }
            }
            else
            {
                polyBorder = false;
                DrawSectionLine(p1, 1);
                DrawSectionLine(p2, -1);

                Canvas.SetLeft(textBox, p1.X - (leaderLength - 5));
                Canvas.SetRight(secondTextBox, c.Width - (p2.X + leaderLength - 5));
                // CenterUp puts the labels' bottoms on the points' Y, so they sit above the line.
                // Otherwise their tops sit there, so they hang below.
                if (TextPosition == Position.CenterUp)
                {
                    Canvas.SetBottom(textBox, c.Height - p1.Y);
                    Canvas.SetBottom(secondTextBox, c.Height - p2.Y);
                }
                else
                {
                    Canvas.SetTop(textBox, p1.Y);
                    Canvas.SetTop(secondTextBox, p2.Y);
                }
            }

            textBox.Text = text;
            textBox.Padding = new Thickness(3);
            textBox.FontSize = textSize;
            textBox.Foreground = Brushes.Black;

            secondTextBox.Text = text;
            secondTextBox.Padding = new Thickness(3);
            secondTextBox.FontSize = textSize;
            secondTextBox.Foreground = Brushes.Black;

            textScaleTransOrigin.X = scaleTransOrigin.X;
            textScaleTransOrigin.Y = scaleTransOrigin.Y;
            textTransformOrigin.X = transformOrigin.X;
            textTransformOrigin.Y = transformOrigin.Y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSectionDescription(Canvas c)
        {
            // The underline is centred on p1 and extends one text width to each side, so it is
            // twice the measured width. The text's bottom-left corner sits at the line's left end.
            double textWidth = 0;
            double textHeight = 0;
            DrawCanvasUtils.GetTextBlockSize(textBox, ref textWidth, ref textHeight);

            Point start = new Point(p1.X - textWidth, p1.Y);
            Point end = new Point(p1.X + textWidth, p1.Y);
            Point textPoint = new Point(start.X, start.Y);
            markGeom.Children.Add(new LineGeometry(start, end));

            Canvas.SetLeft(textBox, textPoint.X);
            Canvas.SetBottom(textBox, c.Height - textPoint.Y);
            textBox.Text = text;
            textBox.FontSize = textSize;
            textBox.Foreground = Brushes.Black;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSectionLine(Point start, int direction)
        {
            Point arrowStart;
            Point arrowEnd;
            // The leg goes into dimensionLines, which is drawn thick by lineD, while the arrow
            // goes into markGeom. With start (100,200), direction 1, Right and leaderLength 40,
            // the leg ends at (100,160) and the arrow runs from (140,160) to that point.
            if (polyBorder)
            {
                dimensionLines.Children.Add(new LineGeometry(start, new Point(start.X, start.Y - leaderLength * direction)));
                arrowEnd = new Point(start.X, start.Y - leaderLength * direction);
                if (TextPosition == Position.Right)
                {
                    arrowStart = new Point(start.X + leaderLength, start.Y - leaderLength * direction);
                }
                else
                {
                    arrowStart = new Point(start.X - leaderLength, start.Y - leaderLength * direction);
                }
            }
            else
            {
                dimensionLines.Children.Add(new LineGeometry(start, new Point(start.X - leaderLength * direction, start.Y)));
                arrowEnd = new Point(start.X - leaderLength * direction, start.Y);
                // In the horizontal layout the arrow comes from below when the position is
                // CenterDown and from above otherwise, always ending at the leg's end.
                if (TextPosition == Position.CenterDown)
                {
                    arrowStart = new Point(start.X - leaderLength * direction, start.Y + leaderLength);
                }
                else
                {
                    arrowStart = new Point(start.X - leaderLength * direction, start.Y - leaderLength);
                }
            }
            DrawArrow(arrowStart, arrowEnd);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawArrow(Point start, Point tip)
        {
            Point wing1;
            Point wing2;
            // The wing side depends only on pos, not on the actual arrow direction. Each wing sits
            // angleTextH (10) along from the tip and 5 across. For a tip at (100,160) and Right,
            // the wings are at (110,155) and (110,165).
            switch (pos)
            {
                case Position.Right:
                    wing1 = new Point(tip.X + angleTextH, tip.Y - 5);
                    wing2 = new Point(tip.X + angleTextH, tip.Y + 5);
                    break;
                case Position.CenterDown:
                    wing1 = new Point(tip.X - 5, tip.Y + angleTextH);
                    wing2 = new Point(tip.X + 5, tip.Y + angleTextH);
                    break;
                case Position.CenterUp:
                    wing1 = new Point(tip.X + 5, tip.Y - angleTextH);
                    wing2 = new Point(tip.X - 5, tip.Y - angleTextH);
                    break;
                default:
                    wing1 = new Point(tip.X - angleTextH, tip.Y - 5);
                    wing2 = new Point(tip.X - angleTextH, tip.Y + 5);
                    break;
            }
            markGeom.Children.Add(new LineGeometry(start, tip));
            markGeom.Children.Add(new LineGeometry(tip, wing1));
            markGeom.Children.Add(new LineGeometry(tip, wing2));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double Distance(Point a, Point b)
        {
            // Plain Euclidean distance between the two points, e.g. (0,0) to (30,40) gives 50.
            return Math.Sqrt(Math.Pow((a.X - b.X), 2d) + Math.Pow((a.Y - b.Y), 2d));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateDescriptionPoints()
        {
            double textWidth = 0;
            double textHeight = 0;
            // The width and height are filled in through the ref arguments. Only the width is
            // used, to size the shelf.
            DrawCanvasUtils.GetTextBlockSize(textBox, ref textWidth, ref textHeight);

            points.Add(p1);
            points.Add(p2);

            if (points[1].X < points[0].X)
            {
                orientationTail = 1;
            }
            if (points[1].Y < points[0].Y)
            {
                orientationHead = 1;
            }

            // A tail of -1 gives +textWidth, so the shelf extends right. For p1=(100,100),
            // p2=(60,50) and textWidth 40, the tail is 1 and the shelf ends at (20,50).
            points.Add(new Point(points[1].X - textWidth * orientationTail, points[1].Y));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateWeldPoints()
        {
            // The end farther from p3 comes first. On a tie, p1 is taken as the farther end.
            if (Distance(p3, p1) >= Distance(p3, p2))
            {
                points.Add(p1);
                points.Add(p2);
            }
            else
            {
                points.Add(p2);
                points.Add(p1);
            }
            points.Add(p3);

            // The orientation is judged from the nearer end (index 1) toward p3. Tail becomes 1
            // when p3 lies to its left, and head becomes 1 when p3 lies above it.
            if (points[2].X < points[1].X)
            {
                orientationTail = 1;
            }
            if (points[2].Y < points[1].Y)
            {
                orientationHead = 1;
            }

            // Worked case: with the nearer end at (50,100), p3 at (100,80) and textWidth 40, the
            // tail is -1 and the head is 1. That gives bend (60,110), shelf end (160,80), flag
            // foot (120,80), corners (120,70) and (130,80), and text anchor (115,75).
            Point current = new Point(points[1].X, points[1].Y);
            current.X -= 10 * orientationTail;
            current.Y += 10 * orientationHead;
            points.Add(new Point(current.X, current.Y));

            double textWidth = 0;
            double textHeight = 0;
            DrawCanvasUtils.GetTextBlockSize(textBox, ref textWidth, ref textHeight);
            // The shelf is 20 units of flag space plus the text width, so it grows with the label.
            double shelf = 20 + textWidth;

            current = new Point(points[2].X, points[2].Y);
            current.X -= shelf * orientationTail;
            points.Add(new Point(current.X, current.Y));

            current = new Point(points[2].X, points[2].Y);
            current.X -= 20 * orientationTail;
            points.Add(new Point(current.X, current.Y));

            current = new Point(points[5].X, points[5].Y);
            current.Y -= angleTextH;
            points.Add(new Point(current.X, current.Y));

            current = new Point(points[5].X, points[5].Y);
            current.X += angleTextH;
            points.Add(new Point(current.X, current.Y));

            current = new Point(points[5].X, points[5].Y);
            current.X -= 5;
            current.Y -= 5;
            points.Add(new Point(current.X, current.Y));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point GetAngleTextPosition()
        {
            Point textPoint = default(Point);
            double textWidth = 0;
            double textHeight = 0;
            DrawCanvasUtils.GetTextBlockSize(textBox, ref textWidth, ref textHeight);
            double length = Distance(p1, p2);

            // Places the label by the position: Right puts it below p2, Left puts its right edge
            // at p1, and the centred cases centre it half the p1–p2 distance along X. For
            // CenterDown with p1=(0,0), p2=(30,40) and textWidth 20, the result is (15,12.5). A
            // value outside the four cases leaves (0,0).
            switch (pos)
            {
                case Position.Right:
                    textPoint.X = p2.X;
                    textPoint.Y = p2.Y + 5;
                    break;
                case Position.CenterDown:
                    textPoint.X = p1.X + length / 2 - textWidth / 2;
                    textPoint.Y = p1.Y + length / 4;
                    break;
                case Position.Left:
                    textPoint.X = p1.X - textWidth;
                    textPoint.Y = p1.Y + 5;
                    break;
                case Position.CenterUp:
                    textPoint.X = p1.X + length / 2 - textWidth / 2;
                    textPoint.Y = p1.Y + 5;
                    break;
            }
            return new Point(textPoint.X, textPoint.Y);
        }

        #region Eventy

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (!isSensitive)
            {
                return;
            }
            // Both the stroke and the text take the highlight brush, so hovering either part
            // highlights the whole mark.
            markPath.Stroke = selectedColor;
            textBox.Foreground = selectedColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (!isSensitive)
            {
                return;
            }
            markPath.Stroke = strokeColor;
            // The text returns to black rather than to strokeColor, while the path returns to
            // strokeColor.
            textBox.Foreground = Brushes.Black;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            if (!isSensitive)
            {
                return;
            }
            // Clicking without an attached edit control does nothing.
            if (TextBoxControl == null)
            {
                return;
            }
            TextBoxControl.Focus();
            // The match is on the runtime type's simple name. A derived control with a different
            // name takes neither branch and is only focused.
            if (TextBoxControl.GetType().Name.CompareTo("TextBox") == 0)
            {
                (TextBoxControl as TextBox).SelectAll();
            }
            else if (TextBoxControl.GetType().Name.CompareTo("RichTextBox") == 0)
            {
                TextBoxControl.Focusable = true;
            }
        }
        #endregion

        /// <summary>
        /// Selects the builder used by Draw. The numeric values are fixed explicitly.
        /// </summary>
        public enum MType
        {
            Angle = 0,
            Weld = 1,
            Description = 2,
            Section = 3,
            SectionDesc = 4,
        }

        /// <summary>
        /// Used as the text side for angle labels, as the view side for section marks and as the
        /// arrow-wing side in DrawArrow.
        /// </summary>
        public enum Position
        {
            Left = 0,
            CenterUp = 1,
            CenterDown = 2,
            Right = 3,
        }
    }
}
