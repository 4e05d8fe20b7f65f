/*
 * Draws a measurement annotation on a WPF Canvas. The annotation has two extension lines, a
 * dimension line with slanted ticks and a TextBlock label. Each constructor sets the default sizes
 * and brushes, stores the start, end and dimension points, and hooks the same mouse handlers to
 * both the path and the text block. Draw clears the shared geometry and transform groups and calls
 * DrawByLocation. DrawByLocation first adjusts the text placement, then dispatches on dimmLocation
 * to one of four drawers, which add line geometries and position the label. Draw then attaches the
 * geometry and transforms and adds both elements to the canvas once. The rotation and scale
 * setters write straight into the live transform objects, so they affect elements already drawn,
 * while most other setters only take effect on the next Draw.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

#region resharper
// ReSharper disable InconsistentNaming
#endregion

namespace BraveRex.OldControls
{
    public partial class Dimension : IDraw
    {
        /// <summary>
        /// When false, the three mouse handlers return without recoloring or focusing anything.
        /// </summary>
        private bool isSensitive;
        /// <summary>
        /// Offset of the dimension line from startPoint, used only to place dimensionPoint in the
        /// third constructor and in the Distants setter; the drawers never read it.
        /// </summary>
        private double distants;
        /// <summary>
        /// How far the extension lines run past the dimension line. AdjustTextLocation also uses it
        /// plus 1 as the label gap when the text does not fit between the ends.
        /// </summary>
        private double extBeyondDimLine;
        /// <summary>
        /// How far the dimension line overshoots each tick at both ends.
        /// </summary>
        private double extBeyondTicks;
        /// <summary>
        /// Gap between the dimension line and the label. The drawers rewrite it through the
        /// property (sign flip, text height or width added), and DrawByLocation restores it
        /// afterwards.
        /// </summary>
        private double extFromDimLine;
        /// <summary>
        /// Gap left between each measured point and the start of its extension line.
        /// </summary>
        private double offsetFromOrigin;
        private double rotationAngle;
        /// <summary>
        /// Cached copy of the value pushed into both scale transforms; the transforms, not this
        /// field, drive rendering.
        /// </summary>
        private double scaleFactor;
        /// <summary>
        /// Base font size; the rendered FontSize is this times textScale when set through TextSize.
        /// </summary>
        private double textSize;
        private double textScale;
        private double strokeThickness;
        private string dimensionText;
        private Position textPosition;
        private Location textLocation;
        private DimmLocation dimmLocation;
        private Point startPoint;
        private Point endPoint;
        /// <summary>
        /// Start of the dimension line. For horizontal layouts its Y fixes the line's height; for
        /// vertical layouts its X fixes the line's column.
        /// </summary>
        private Point dimensionPoint;
        /// <summary>
        /// Rotation center in canvas coordinates. Setting StartPoint resets it to the new start,
        /// and the drawers translate it into label-local coordinates.
        /// </summary>
        private Point transformOrigin;
        /// <summary>
        /// transformOrigin expressed relative to the label's placement offset, so the label rotates
        /// about the same canvas point as the path.
        /// </summary>
        private Point textTransformCenter;
        /// <summary>
        /// Scale center in canvas coordinates. It stays (0,0) until ScaleTransOrigin is set, and
        /// only DrawHorizontalUp reads it for the label.
        /// </summary>
        private Point scaleTransOrigin;
        private Point textScaleCenter;
        private SolidColorBrush backgroundBrush;
        private SolidColorBrush strokeColor;
        private SolidColorBrush activeBrush;
        private System.Windows.Shapes.Path dimensionPath;
        /// <summary>
        /// Holds every line of the annotation; Draw empties it and a drawer refills it on each
        /// call.
        /// </summary>
        private GeometryGroup geometryGroup;
        private PathGeometry pathGeometry;
        /// <summary>
        /// Path transforms; Draw adds rotate before scale to transformGroup, so WPF rotates first
        /// and then scales.
        /// </summary>
        private ScaleTransform scaleTransform;
        private RotateTransform rotateTransform;
        private TransformGroup transformGroup;
        /// <summary>
        /// Label transforms, kept separate from the path's because their centers must be given in
        /// the label's own coordinates.
        /// </summary>
        private ScaleTransform textScaleTransform;
        private RotateTransform textRotateTransform;
        private TransformGroup textTransformGroup;
        /// <summary>
        /// Optional editor control; a left click on the path or label focuses it.
        /// </summary>
        private Control textBoxControl;
        private TextBlock textBlock;

        /// <summary>
        /// A new brush shows on the path at the next Draw, since the stroke is only copied to
        /// dimensionPath there.
        /// </summary>
        public SolidColorBrush StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Creates a dimension above the measured points (HorizontUp) with centered text on the Up
        /// side, using the given dimension point as is.
        /// </summary>
        public Dimension(Point startP, Point endP, Point dimmensionP, string text)
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            isSensitive = true;
            extBeyondDimLine = 10;
            extBeyondTicks = 10;
            extFromDimLine = 5;
            offsetFromOrigin = 10;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 12;
            textScale = 1;
            strokeThickness = 1;
            backgroundBrush = Brushes.White;
            strokeColor = Brushes.Black;
            activeBrush = Brushes.Red;
            dimensionPath = new System.Windows.Shapes.Path();
            geometryGroup = new GeometryGroup();
            pathGeometry = new PathGeometry();
            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transformGroup = new TransformGroup();
            textScaleTransform = new ScaleTransform();
            textRotateTransform = new RotateTransform();
            textTransformGroup = new TransformGroup();
            textBlock = new TextBlock();
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
            // Uses the property rather than the field, so the rotate and scale centers move to
            // startP as well. The transforms must already exist (created above), or this setter
            // would throw.
            StartPoint = startP;
            endPoint = endP;
            dimensionPoint = dimmensionP;
            dimensionText = text;
            textBlock.Text = text;
            // Font starts at textSize (12) with textScale 1; later TextSize and TextScale changes
            // rescale it.
            textBlock.FontSize = textSize;
            dimmLocation = DimmLocation.HorizontUp;
            textLocation = Location.Up;
            textPosition = Position.Center;
            transformOrigin = startPoint;

            // The path and the label share one set of handlers, so hovering or clicking either one
            // highlights or focuses for the whole annotation.
            dimensionPath.MouseEnter += OnMouseEnter;
            dimensionPath.MouseLeave += OnMouseLeave;
            dimensionPath.MouseLeftButtonUp += OnMouseLeftButtonUp;

            textBlock.MouseEnter += OnMouseEnter;
            textBlock.MouseLeave += OnMouseLeave;
            textBlock.MouseLeftButtonUp += OnMouseLeftButtonUp;
        }

        /// <summary>
        /// Same defaults as the first constructor, but the caller chooses the side of the dimension
        /// line. If the guard call reports true, it returns before any field is set.
        /// </summary>
        public Dimension(Point startP, Point endP, Point dimmensionP, string text, DimmLocation location)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(252))
                return;
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            isSensitive = true;
            extBeyondDimLine = 10;
            extBeyondTicks = 10;
            extFromDimLine = 5;
            offsetFromOrigin = 10;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 12;
            textScale = 1;
            strokeThickness = 1;
            backgroundBrush = Brushes.White;
            strokeColor = Brushes.Black;
            activeBrush = Brushes.Red;
            dimensionPath = new System.Windows.Shapes.Path();
            geometryGroup = new GeometryGroup();
            pathGeometry = new PathGeometry();
            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transformGroup = new TransformGroup();
            textScaleTransform = new ScaleTransform();
            textRotateTransform = new RotateTransform();
            textTransformGroup = new TransformGroup();
            textBlock = new TextBlock();
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
            StartPoint = startP;
            endPoint = endP;
            dimensionPoint = dimmensionP;
            dimensionText = text;
            textBlock.Text = text;
            textBlock.FontSize = textSize;
            dimmLocation = location;
            textLocation = Location.Up;
            textPosition = Position.Center;
            transformOrigin = startPoint;

            dimensionPath.MouseEnter += OnMouseEnter;
            dimensionPath.MouseLeave += OnMouseLeave;
            dimensionPath.MouseLeftButtonUp += OnMouseLeftButtonUp;

            textBlock.MouseEnter += OnMouseEnter;
            textBlock.MouseLeave += OnMouseLeave;
            textBlock.MouseLeftButtonUp += OnMouseLeftButtonUp;
        }

        /// <summary>
        /// Takes a distance instead of a dimension point and derives dimensionPoint from startPoint
        /// and the chosen side (see the switch below).
        /// </summary>
        public Dimension(Point startP, Point endP, double dist, string text, DimmLocation location)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(256))
                return;
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            isSensitive = true;
            extBeyondDimLine = 10;
            extBeyondTicks = 10;
            extFromDimLine = 5;
            offsetFromOrigin = 10;
            rotationAngle = 0;
            scaleFactor = 1;
            textSize = 12;
            textScale = 1;
            strokeThickness = 1;
            backgroundBrush = Brushes.White;
            strokeColor = Brushes.Black;
            activeBrush = Brushes.Red;
            dimensionPath = new System.Windows.Shapes.Path();
            geometryGroup = new GeometryGroup();
            pathGeometry = new PathGeometry();
            scaleTransform = new ScaleTransform();
            rotateTransform = new RotateTransform();
            transformGroup = new TransformGroup();
            textScaleTransform = new ScaleTransform();
            textRotateTransform = new RotateTransform();
            textTransformGroup = new TransformGroup();
            textBlock = new TextBlock();
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
            StartPoint = startP;
            endPoint = endP;
            distants = dist;
            dimensionText = text;
            textBlock.Text = text;
            textBlock.FontSize = textSize;
            dimmLocation = location;
            textLocation = Location.Up;
            textPosition = Position.Center;
            transformOrigin = startPoint;

            dimensionPath.MouseEnter += OnMouseEnter;
            dimensionPath.MouseLeave += OnMouseLeave;
            dimensionPath.MouseLeftButtonUp += OnMouseLeftButtonUp;

            textBlock.MouseEnter += OnMouseEnter;
            textBlock.MouseLeave += OnMouseLeave;
            textBlock.MouseLeftButtonUp += OnMouseLeftButtonUp;

            // WPF Y grows downward, so Up subtracts and Down adds. Example: startP (100,200), dist
            // 30 gives HorizontUp (100,170), HorizontDown (100,230), VerticalLeft (70,200) and
            // VerticalRight (130,200).
            switch (location)
            {
                case DimmLocation.VerticalRight:
                    dimensionPoint.X = startPoint.X + distants;
                    dimensionPoint.Y = startPoint.Y;
                    break;
                case DimmLocation.HorizontUp:
                    dimensionPoint.X = startPoint.X;
                    dimensionPoint.Y = startPoint.Y - distants;
                    break;
                case DimmLocation.HorizontDown:
                    dimensionPoint.X = startPoint.X;
                    dimensionPoint.Y = startPoint.Y + distants;
                    break;
                case DimmLocation.VerticalLeft:
                    dimensionPoint.X = startPoint.X - distants;
                    dimensionPoint.Y = startPoint.Y;
                    break;
            }
        }

        /// <summary>
        /// Draw clears all geometry and transform children first, so calling it again rebuilds from
        /// scratch instead of adding duplicate lines. The path and text block are added to the
        /// canvas only when they are not already on it.
        /// </summary>
        public void Draw(Canvas c)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(260))
                return;
            pathGeometry.Clear();
            geometryGroup.Children.Clear();
            transformGroup.Children.Clear();
            textTransformGroup.Children.Clear();
            dimensionPath.Data = null;
            // Fills geometryGroup and positions the label; it must run before Data is reattached
            // and before the transforms are pushed.
            DrawByLocation(c);
            dimensionPath.Data = geometryGroup;
            dimensionPath.Stroke = strokeColor;
            dimensionPath.StrokeThickness = strokeThickness;
            // Rotation is added before scale, so each point is rotated about its center and then
            // scaled about the scale center.
            transformGroup.Children.Add(rotateTransform);
            transformGroup.Children.Add(scaleTransform);
            textTransformGroup.Children.Add(textRotateTransform);
            textTransformGroup.Children.Add(textScaleTransform);
            dimensionPath.RenderTransform = transformGroup;
            textBlock.RenderTransform = textTransformGroup;
            // Runs after DrawByLocation, so this Black overrides the foreground that the drawers
            // assign.
            textBlock.Foreground = Brushes.Black;
            // Tags mark the path and label with ShapeNames values so the two can be told apart
            // among the canvas children.
            dimensionPath.Tag = ShapeNames.Dimmension;
            textBlock.Tag = ShapeNames.DimText;
            // The Contains checks are needed because WPF throws when an element that already has a
            // visual parent is added again; with them, repeated Draw calls just reuse the
            // elements.
            if (!c.Children.Contains(dimensionPath))
                c.Children.Add(dimensionPath);
            if (!c.Children.Contains(textBlock))
                c.Children.Add(textBlock);
        }

        public bool IsSensitive
        {
            get { return isSensitive; }
            set { isSensitive = value; }
        }

        /// <summary>
        /// The setter moves dimensionPoint along the axis that matches the current dimmLocation,
        /// using the current startPoint; it does not redraw, and later StartPoint changes do not
        /// move dimensionPoint.
        /// </summary>
        public double Distants
        {
            get { return distants; }
            set
            {
                if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(264))
                    return;
                distants = value;
                // Example: startPoint (50,80) with VerticalLeft and value 20 gives dimensionPoint
                // (30,80).
                switch (dimmLocation)
                {
                    case DimmLocation.VerticalRight:
                        dimensionPoint.X = startPoint.X + distants;
                        dimensionPoint.Y = startPoint.Y;
                        break;
                    case DimmLocation.HorizontUp:
                        dimensionPoint.X = startPoint.X;
                        dimensionPoint.Y = startPoint.Y - distants;
                        break;
                    case DimmLocation.HorizontDown:
                        dimensionPoint.X = startPoint.X;
                        dimensionPoint.Y = startPoint.Y + distants;
                        break;
                    case DimmLocation.VerticalLeft:
                        dimensionPoint.X = startPoint.X - distants;
                        dimensionPoint.Y = startPoint.Y;
                        break;
                }
            }
        }

        public double ExtBeyondDimLine
        {
            get { return extBeyondDimLine; }
            set { extBeyondDimLine = value; }
        }

        public double ExtBeyondTicks
        {
            get { return extBeyondTicks; }
            set { extBeyondTicks = value; }
        }

        /// <summary>
        /// Public setter, and also the route the drawers and AdjustTextLocation use to rewrite the
        /// gap during a draw.
        /// </summary>
        public double ExtFromDimLine
        {
            get { return extFromDimLine; }
            set { extFromDimLine = value; }
        }

        public double OffsetFromOrigin
        {
            get { return offsetFromOrigin; }
            set { offsetFromOrigin = value; }
        }

        /// <summary>
        /// Writes both rotate transforms directly, so an already drawn dimension turns at once
        /// without calling Draw. The path turns about rotateTransform's center and the label about
        /// textTransformCenter.
        /// </summary>
        public double RotationAngle
        {
            get { return rotationAngle; }
            set
            {
                rotationAngle = value;
                rotateTransform.Angle = value;
                textRotateTransform.Angle = value;
            }
        }

        /// <summary>
        /// Sets uniform X and Y scale on the path and the label immediately; the centers come from
        /// StartPoint, ScaleTransOrigin and the drawers.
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
                DrawCanvasUtils.ModifyTransPoint(startPoint, transformOrigin, scaleFactor);
            }
        }

        /// <summary>
        /// Font is value times textScale; for example TextSize 10 with textScale 2 renders at 20.
        /// </summary>
        public double TextSize
        {
            get { return textSize; }
            set
            {
                textSize = value;
                textBlock.FontSize = value * textScale;
            }
        }

        /// <summary>
        /// Applied on the next Draw. It also sizes the ticks, whose ends sit 2×thickness from the
        /// tick center on each axis.
        /// </summary>
        public double StrockeThickness
        {
            get { return strokeThickness; }
            set { strokeThickness = value; }
        }

        /// <summary>
        /// Updates the label immediately; the drawers copy dimensionText back into the block on
        /// every draw.
        /// </summary>
        public string Text
        {
            get { return dimensionText; }
            set
            {
                dimensionText = value;
                textBlock.Text = value;
                textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            }
        }

        /// <summary>
        /// A direct assignment that ignores distants and dimmLocation.
        /// </summary>
        public Point DimmensionPoint
        {
            get { return dimensionPoint; }
            set { dimensionPoint = value; }
        }

        /// <summary>
        /// Moves only the rotation center of the path; the scale center stays where StartPoint or
        /// ScaleTransOrigin put it.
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
        /// Sets the path's scale center. DrawHorizontalUp derives the label's scale center from
        /// this value, while the other drawers use the rotation center.
        /// </summary>
        public Point ScaleTransOrigin
        {
            get { return scaleTransOrigin; }
            set
            {
                scaleTransOrigin = value;
                scaleTransform.CenterX = value.X;
                scaleTransform.CenterY = value.Y;
            }
        }

        public Point EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        /// <summary>
        /// Resets both path transform centers and transformOrigin to the new start, so a
        /// TransformOrigin set earlier is replaced. The scaleTransOrigin field is left unchanged.
        /// </summary>
        public Point StartPoint
        {
            get { return startPoint; }
            set
            {
                startPoint = value;
                rotateTransform.CenterX = value.X;
                rotateTransform.CenterY = value.Y;
                scaleTransform.CenterX = value.X;
                scaleTransform.CenterY = value.Y;
                transformOrigin = value;
            }
        }

        public Position TextPosition
        {
            get { return textPosition; }
            set { textPosition = value; }
        }

        public Location TextLocation
        {
            get { return textLocation; }
            set { textLocation = value; }
        }

        /// <summary>
        /// Changing the side does not recompute dimensionPoint; set Distants or DimmensionPoint
        /// afterwards to move the line.
        /// </summary>
        public DimmLocation Location1
        {
            get { return dimmLocation; }
            set { dimmLocation = value; }
        }

        public Control TextBoxControl
        {
            get { return textBoxControl; }
            set { textBoxControl = value; }
        }

        /// <summary>
        /// The factor compounds: textSize and the current FontSize are both multiplied. Starting
        /// from 12, TextScale = 2 gives 24, and setting 2 again gives 48. Later TextSize values are
        /// also multiplied by the stored factor.
        /// </summary>
        public double TextScale
        {
            get { return textScale; }
            set
            {
                textScale = value;
                textSize *= value;
                textBlock.FontSize = textBlock.FontSize * value;
            }
        }

        private void DrawByLocation(Canvas canvas)
        {
            // Runs before the gap is saved, so any gap or side change it makes persists after the
            // draw.
            AdjustTextLocation();
            // Saved here and restored at the end because the drawers rewrite ExtFromDimLine.
            // Example: gap 5, HorizontUp, text Down with height 16 gives -21 during the draw and 5
            // again afterwards. Without the restore, repeated Draw calls would compound the
            // change.
            double gap = extFromDimLine;
            switch (dimmLocation)
            {
                case DimmLocation.VerticalLeft:
                    DrawVerticalLeft(canvas);
                    break;
                case DimmLocation.VerticalRight:
                    DrawVerticalRight(canvas);
                    break;
                case DimmLocation.HorizontDown:
                    DrawHorizontalDown(canvas);
                    break;
                case DimmLocation.HorizontUp:
                    DrawHorizontalUp(canvas);
                    break;
            }
            extFromDimLine = gap;
        }

        /// <summary>
        /// Measures the label. If it is wider than the horizontal span (horizontal layouts) or
        /// taller than the vertical span (vertical layouts), the gap becomes ExtBeyondDimLine + 1
        /// (11 by default), so the text clears the extension line ends.
        /// </summary>
        private void AdjustTextLocation()
        {
            double width = 0;
            double height = 0;
            DrawCanvasUtils.GetTextBlockSize(textBlock, ref width, ref height);
            // For HorizontDown, text that does not fit is forced below the line. Example: start X
            // 100, end X 130, text width 40 > 30, so Up becomes Down and the gap becomes 11.
            if (dimmLocation == DimmLocation.HorizontDown)
            {
                if (width > Math.Abs(StartPoint.X - EndPoint.X))
                {
                    if (textLocation == Location.Up)
                        TextLocation = Location.Down;
                    ExtFromDimLine = ExtBeyondDimLine + 1;
                }
            }
            else if (dimmLocation == DimmLocation.HorizontUp)
            {
                if (width > Math.Abs(StartPoint.X - EndPoint.X))
                {
                    if (textLocation == Location.Down)
                        TextLocation = Location.Up;
                    ExtFromDimLine = ExtBeyondDimLine + 1;
                }
            }

            // Horizontal layouts stop here; only vertical layouts compare the text height against
            // the vertical span.
            if (dimmLocation != DimmLocation.VerticalRight && dimmLocation != DimmLocation.VerticalLeft)
                return;
            if (height > Math.Abs(StartPoint.Y - EndPoint.Y))
                ExtFromDimLine = ExtBeyondDimLine + 1;
        }

        private void DrawHorizontalUp(Canvas canvas)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(272))
                return;
            // The end of the dimension line sits at endPoint's X on the dimension line's Y.
            var endDim = new Point(endPoint.X, dimensionPoint.Y);
            // Extension lines start offsetFromOrigin above each measured point and end
            // extBeyondDimLine above the dimension line.
            var startExtFrom = new Point(startPoint.X, startPoint.Y - offsetFromOrigin);
            var startExtTo = new Point(startPoint.X, dimensionPoint.Y - extBeyondDimLine);
            var endExtFrom = new Point(endPoint.X, endPoint.Y - offsetFromOrigin);
            var endExtTo = new Point(endPoint.X, dimensionPoint.Y - extBeyondDimLine);
            var dimLineFrom = new Point(dimensionPoint.X - extBeyondTicks, dimensionPoint.Y);
            var dimLineTo = new Point(endDim.X + extBeyondTicks, endDim.Y);
            var startExtLine = new LineGeometry(startExtFrom, startExtTo);
            var endExtLine = new LineGeometry(endExtFrom, endExtTo);
            var dimLine = new LineGeometry(dimLineFrom, dimLineTo);
            // Slanted tick centered on the line start, running from upper right to lower left.
            // With strokeThickness 1 it spans (x+2,y-2) to (x-2,y+2).
            var startTick = new LineGeometry(
                new Point(dimensionPoint.X + strokeThickness * 2, dimensionPoint.Y - strokeThickness * 2),
                new Point(dimensionPoint.X - strokeThickness * 2, dimensionPoint.Y + strokeThickness * 2));
            var endTick = new LineGeometry(
                new Point(endDim.X + strokeThickness * 2, endDim.Y - strokeThickness * 2),
                new Point(endDim.X - strokeThickness * 2, endDim.Y + strokeThickness * 2));
            geometryGroup.Children.Add(startExtLine);
            geometryGroup.Children.Add(endExtLine);
            geometryGroup.Children.Add(dimLine);
            geometryGroup.Children.Add(startTick);
            geometryGroup.Children.Add(endTick);
            textBlock.Foreground = strokeColor;
            // Signed length; it is negative when endPoint lies left of dimensionPoint, which moves
            // the centered text left of the start.
            double length = endDim.X - dimensionPoint.X;

            double height = 0;
            double width = 0;
            DrawCanvasUtils.GetTextBlockSize(textBlock, ref width, ref height);
            // For Up, the positive gap is subtracted from Y to put the text above the line. For
            // Down, it becomes -(gap + height): with gap 5 and height 16, textPoint.Y is dimension
            // Y + 21.
            if (textLocation != Location.Up)
                ExtFromDimLine = -(ExtFromDimLine + height);

            Point textPoint = default(Point);
            double offsetX = 0;
            switch (textPosition)
            {
                case Position.Left:
                    // Left: the text's right edge is anchored at the line start through SetRight,
                    // which depends on canvas.Width being set.
                    textPoint = new Point(dimensionPoint.X - (width / 2 + 5), dimensionPoint.Y - ExtFromDimLine);
                    offsetX = textPoint.X;
                    Canvas.SetRight(textBlock, canvas.Width - dimensionPoint.X);
                    break;
                case Position.Center:
                    // Center example: dimension X 100, end X 200, width 40 gives textPoint.X 150,
                    // and offsetX and Canvas.Left 130.
                    textPoint = new Point(dimensionPoint.X + length / 2, dimensionPoint.Y - ExtFromDimLine);
                    offsetX = textPoint.X - width / 2;
                    Canvas.SetLeft(textBlock, offsetX);
                    break;
                case Position.Right:
                    textPoint = new Point(endDim.X + 5, dimensionPoint.Y - ExtFromDimLine);
                    offsetX = textPoint.X;
                    // Right: the left edge sits at the line end, while offsetX uses end + 5 for
                    // the transform centers.
                    Canvas.SetLeft(textBlock, endDim.X);
                    break;
            }

            double offsetY = textPoint.Y - height;
            // The label's bottom edge is pinned to the dimension line's Y whatever textPoint.Y is;
            // textPoint.Y only feeds offsetY for the transform centers.
            Canvas.SetBottom(textBlock, canvas.Height - dimensionPoint.Y);
            textBlock.Padding = new Thickness(5);
            // Subtracting the label's offset turns canvas-space centers into label-local ones.
            // Example: origin (100,200), offsetX 130, offsetY 160 gives center (-30,40).
            textTransformCenter.X = transformOrigin.X - offsetX;
            textTransformCenter.Y = transformOrigin.Y - offsetY;
            textScaleCenter.X = scaleTransOrigin.X - offsetX;
            textScaleCenter.Y = scaleTransOrigin.Y - offsetY;
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textRotateTransform.CenterX = textTransformCenter.X;
            textRotateTransform.CenterY = textTransformCenter.Y;
            textScaleTransform.CenterX = textScaleCenter.X;
            textScaleTransform.CenterY = textScaleCenter.Y;
            textBlock.Text = dimensionText;
        }

        /// <summary>
        /// Mirror of DrawHorizontalUp below the measured points: the extension lines grow downward
        /// and the label offset is added to Y.
        /// </summary>
        private void DrawHorizontalDown(Canvas canvas)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(276))
                return;
            var endDim = new Point(endPoint.X, dimensionPoint.Y);
            var startExtFrom = new Point(startPoint.X, startPoint.Y + offsetFromOrigin);
            var startExtTo = new Point(startPoint.X, dimensionPoint.Y + extBeyondDimLine);
            var endExtFrom = new Point(endPoint.X, endPoint.Y + offsetFromOrigin);
            var endExtTo = new Point(endPoint.X, dimensionPoint.Y + extBeyondDimLine);
            var dimLineFrom = new Point(dimensionPoint.X - extBeyondTicks, dimensionPoint.Y);
            var dimLineTo = new Point(endDim.X + extBeyondTicks, endDim.Y);
            var startExtLine = new LineGeometry(startExtFrom, startExtTo);
            var endExtLine = new LineGeometry(endExtFrom, endExtTo);
            var dimLine = new LineGeometry(dimLineFrom, dimLineTo);
            var startTick = new LineGeometry(
                new Point(dimensionPoint.X + strokeThickness * 2, dimensionPoint.Y - strokeThickness * 2),
                new Point(dimensionPoint.X - strokeThickness * 2, dimensionPoint.Y + strokeThickness * 2));
            var endTick = new LineGeometry(
                new Point(endDim.X + strokeThickness * 2, endDim.Y - strokeThickness * 2),
                new Point(endDim.X - strokeThickness * 2, endDim.Y + strokeThickness * 2));
            geometryGroup.Children.Add(startExtLine);
            geometryGroup.Children.Add(endExtLine);
            geometryGroup.Children.Add(dimLine);
            geometryGroup.Children.Add(startTick);
            geometryGroup.Children.Add(endTick);
            textBlock.Foreground = strokeColor;
            double length = endDim.X - dimensionPoint.X;

            double height = 0;
            double width = 0;
            DrawCanvasUtils.GetTextBlockSize(textBlock, ref width, ref height);
            // For Up, the gap is negated so dimension Y + gap lands above the line. For Down, the
            // text height is added, so gap 5 and height 16 place textPoint.Y 21 below the line.
            if (textLocation == Location.Up)
                ExtFromDimLine = -ExtFromDimLine;
            else
                ExtFromDimLine += height;

            Point textPoint = default(Point);
            double offsetX = 0;
            switch (textPosition)
            {
                case Position.Center:
                    textPoint = new Point(dimensionPoint.X + length / 2, dimensionPoint.Y + ExtFromDimLine);
                    offsetX = textPoint.X - width / 2;
                    Canvas.SetLeft(textBlock, offsetX);
                    break;
                case Position.Right:
                    textPoint = new Point(endDim.X + 5, dimensionPoint.Y + ExtFromDimLine);
                    offsetX = textPoint.X;
                    Canvas.SetLeft(textBlock, endDim.X);
                    break;
                case Position.Left:
                    textPoint = new Point(dimensionPoint.X - (width / 2 + 5), dimensionPoint.Y + ExtFromDimLine);
                    offsetX = textPoint.X;
                    Canvas.SetRight(textBlock, canvas.Width - dimensionPoint.X);
                    break;
            }

            double offsetY = textPoint.Y - height;
            Canvas.SetBottom(textBlock, canvas.Height - dimensionPoint.Y);
            textBlock.Padding = new Thickness(5);
            // Unlike DrawHorizontalUp, the scale center here reuses the rotation center rather
            // than ScaleTransOrigin.
            textTransformCenter.X = transformOrigin.X - offsetX;
            textTransformCenter.Y = transformOrigin.Y - offsetY;
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textRotateTransform.CenterX = textTransformCenter.X;
            textRotateTransform.CenterY = textTransformCenter.Y;
            textScaleTransform.CenterX = textTransformCenter.X;
            textScaleTransform.CenterY = textTransformCenter.Y;
            textBlock.Text = dimensionText;
        }

        /// <summary>
        /// Vertical layout left of the points: the dimension line runs from dimensionPoint down the
        /// column at dimensionPoint.X to endPoint's Y, with extension lines pointing left.
        /// </summary>
        private void DrawVerticalLeft(Canvas canvas)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(280))
                return;
            // The end of the dimension line takes the dimension line's X and endPoint's Y.
            var endDim = new Point(dimensionPoint.X, endPoint.Y);
            var startExtFrom = new Point(startPoint.X - offsetFromOrigin, startPoint.Y);
            var startExtTo = new Point(dimensionPoint.X - extBeyondDimLine, startPoint.Y);
            var endExtFrom = new Point(endPoint.X - offsetFromOrigin, endPoint.Y);
            var endExtTo = new Point(endDim.X - extBeyondDimLine, endPoint.Y);
            // The line runs from below the start to above the end by extBeyondTicks; this assumes
            // the start is lower on screen (larger Y) than the end.
            var dimLineFrom = new Point(dimensionPoint.X, dimensionPoint.Y + extBeyondTicks);
            var dimLineTo = new Point(endDim.X, endDim.Y - extBeyondTicks);
            var startExtLine = new LineGeometry(startExtFrom, startExtTo);
            var endExtLine = new LineGeometry(endExtFrom, endExtTo);
            var dimLine = new LineGeometry(dimLineFrom, dimLineTo);
            // Ticks slope the other way from the horizontal layouts, from lower right to upper
            // left.
            var startTick = new LineGeometry(
                new Point(dimensionPoint.X + strokeThickness * 2, dimensionPoint.Y + strokeThickness * 2),
                new Point(dimensionPoint.X - strokeThickness * 2, dimensionPoint.Y - strokeThickness * 2));
            var endTick = new LineGeometry(
                new Point(endDim.X + strokeThickness * 2, endDim.Y + strokeThickness * 2),
                new Point(endDim.X - strokeThickness * 2, endDim.Y - strokeThickness * 2));
            geometryGroup.Children.Add(startExtLine);
            geometryGroup.Children.Add(endExtLine);
            geometryGroup.Children.Add(dimLine);
            geometryGroup.Children.Add(startTick);
            geometryGroup.Children.Add(endTick);
            textBlock.Foreground = strokeColor;
            // Positive when endPoint is above dimensionPoint; the Center case uses half of it to
            // find the vertical midpoint.
            double length = dimensionPoint.Y - endDim.Y;

            double height = 0;
            double width = 0;
            DrawCanvasUtils.GetTextBlockSize(textBlock, ref width, ref height);
            // For Up, the text width is added to the gap so the whole label clears the line on its
            // left; otherwise the gap is negated.
            if (textLocation != Location.Up)
                ExtFromDimLine = -ExtFromDimLine;
            else
                ExtFromDimLine += width;

            Point textPoint = default(Point);
            double offsetX = 0;
            switch (textPosition)
            {
                case Position.Center:
                    // Center: the vertical midpoint minus half the font size. For example,
                    // dimension Y 300 and length 100 give 250 - textSize/2.
                    textPoint = new Point(endDim.X - ExtFromDimLine, dimensionPoint.Y - length / 2 - textSize / 2);
                    offsetX = textPoint.X;
                    Canvas.SetBottom(textBlock, canvas.Height - (dimensionPoint.Y - length / 2 + height / 2));
                    break;
                case Position.Left:
                    textPoint = new Point(dimensionPoint.X - ExtFromDimLine, dimensionPoint.Y);
                    offsetX = textPoint.X;
                    // Canvas uses Top over Bottom when both are set, so this Top placement governs
                    // the Left case.
                    Canvas.SetTop(textBlock, dimensionPoint.Y);
                    break;
                case Position.Right:
                    textPoint = new Point(endDim.X - ExtFromDimLine, endDim.Y - textSize - 5);
                    offsetX = textPoint.X;
                    Canvas.SetBottom(textBlock, canvas.Height - endDim.Y);
                    break;
            }

            double offsetY = textPoint.Y;
            // The label's right edge is pinned to the dimension line's X in every case.
            Canvas.SetRight(textBlock, canvas.Width - dimensionPoint.X);
            textTransformCenter.X = transformOrigin.X - offsetX;
            textTransformCenter.Y = transformOrigin.Y - offsetY;
            textBlock.Padding = new Thickness(5);
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textRotateTransform.CenterX = textTransformCenter.X;
            textRotateTransform.CenterY = textTransformCenter.Y;
            textScaleTransform.CenterX = textTransformCenter.X;
            textScaleTransform.CenterY = textTransformCenter.Y;
            textBlock.Text = dimensionText;
            textBlock.TextAlignment = TextAlignment.Right;
        }

        /// <summary>
        /// Mirror of DrawVerticalLeft to the right of the points. The line runs from above the
        /// start to below the end, which assumes the start has the smaller Y.
        /// </summary>
        private void DrawVerticalRight(Canvas canvas)
        {
            var endDim = new Point(dimensionPoint.X, endPoint.Y);
            var startExtFrom = new Point(startPoint.X + offsetFromOrigin, startPoint.Y);
            var startExtTo = new Point(dimensionPoint.X + extBeyondDimLine, startPoint.Y);
            var endExtFrom = new Point(endPoint.X + offsetFromOrigin, endPoint.Y);
            var endExtTo = new Point(endDim.X + extBeyondDimLine, endPoint.Y);
            var dimLineFrom = new Point(dimensionPoint.X, dimensionPoint.Y - extBeyondTicks);
            var dimLineTo = new Point(endDim.X, endDim.Y + extBeyondTicks);
            var startExtLine = new LineGeometry(startExtFrom, startExtTo);
            var endExtLine = new LineGeometry(endExtFrom, endExtTo);
            var dimLine = new LineGeometry(dimLineFrom, dimLineTo);
            var startTick = new LineGeometry(
                new Point(dimensionPoint.X + strokeThickness * 2, dimensionPoint.Y + strokeThickness * 2),
                new Point(dimensionPoint.X - strokeThickness * 2, dimensionPoint.Y - strokeThickness * 2));
            var endTick = new LineGeometry(
                new Point(endDim.X + strokeThickness * 2, endDim.Y + strokeThickness * 2),
                new Point(endDim.X - strokeThickness * 2, endDim.Y - strokeThickness * 2));
            geometryGroup.Children.Add(startExtLine);
            geometryGroup.Children.Add(endExtLine);
            geometryGroup.Children.Add(dimLine);
            geometryGroup.Children.Add(startTick);
            geometryGroup.Children.Add(endTick);
            textBlock.Foreground = strokeColor;
            double length = dimensionPoint.Y - endDim.Y;

            double height = 0;
            double width = 0;
            DrawCanvasUtils.GetTextBlockSize(textBlock, ref width, ref height);
            // Text not on the Up side is moved to the left of the line by its full width plus the
            // gap; Up keeps the positive gap to the right.
            if (textLocation != Location.Up)
                ExtFromDimLine = -(width + ExtFromDimLine);

            Point textPoint = default(Point);
            double offsetX = 0;
            switch (textPosition)
            {
                case Position.Right:
                    textPoint = new Point(dimensionPoint.X + ExtFromDimLine, dimensionPoint.Y);
                    offsetX = textPoint.X;
                    Canvas.SetBottom(textBlock, canvas.Height - endDim.Y);
                    break;
                case Position.Left:
                    textPoint = new Point(endDim.X + ExtFromDimLine, endDim.Y - textSize - 5);
                    offsetX = textPoint.X;
                    Canvas.SetTop(textBlock, dimensionPoint.Y);
                    break;
                case Position.Center:
                    // Center: vertical midpoint minus half the font size, as in the left layout.
                    textPoint = new Point(endDim.X + ExtFromDimLine, dimensionPoint.Y - length / 2 - textSize / 2);
                    offsetX = textPoint.X;
                    Canvas.SetBottom(textBlock, canvas.Height - (dimensionPoint.Y - length / 2 + textSize / 2));
                    break;
            }

            double offsetY = textPoint.Y;
            // The label's left edge is pinned to the dimension line's X; Canvas uses Left over
            // Right when both are set.
            Canvas.SetLeft(textBlock, dimensionPoint.X);
            textTransformCenter.X = transformOrigin.X - offsetX;
            textTransformCenter.Y = transformOrigin.Y - offsetY;
            textBlock.Padding = new Thickness(5);
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textRotateTransform.CenterX = textTransformCenter.X;
            textRotateTransform.CenterY = textTransformCenter.Y;
            textScaleTransform.CenterX = textTransformCenter.X;
            textScaleTransform.CenterY = textTransformCenter.Y;
            textBlock.Text = dimensionText;
            textBlock.TextAlignment = TextAlignment.Left;
        }

        /// <summary>
        /// Hover highlights the path stroke, the path fill and the label with DrawSettings' active
        /// brush, so hovering either element lights up the whole annotation.
        /// </summary>
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (!isSensitive)
                return;
            dimensionPath.Stroke = DrawSettings.DimLineBrushActive;
            dimensionPath.Fill = DrawSettings.DimLineBrushActive;
            textBlock.Foreground = DrawSettings.DimLineBrushActive;
        }

        /// <summary>
        /// Restores DrawSettings.DimLineBrush rather than strokeColor, so after a hover the colors
        /// follow DrawSettings until the next Draw.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (!isSensitive)
                return;
            dimensionPath.Stroke = DrawSettings.DimLineBrush;
            dimensionPath.Fill = DrawSettings.DimLineBrush;
            textBlock.Foreground = DrawSettings.DimLineBrush;
        }

        /// <summary>
        /// Focuses the attached control and then branches on its runtime type name. One match
        /// selects all of its text as a TextBox; the other makes it focusable as a ComboBox.
        /// </summary>
        private void OnMouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(288))
                return;
            if (!isSensitive)
                return;
            if (textBoxControl == null)
                return;
            textBoxControl.Focus();
            string typeName = textBoxControl.GetType().Name;
            if (typeName.CompareTo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1510)) == 0)
            {
                ((TextBox) textBoxControl).SelectAll();
            }
            else if (typeName.CompareTo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1528)) == 0)
            {
                ((ComboBox) textBoxControl).Focusable = true;
            }
        }

        /// <summary>
        /// Horizont values put a horizontal dimension line above or below the points; Vertical
        /// values put a vertical line to their left or right.
        /// </summary>
        public enum DimmLocation
        {
            HorizontUp = 0,
            HorizontDown = 1,
            VerticalLeft = 2,
            VerticalRight = 3,
        }

        /// <summary>
        /// Side of the dimension line the label goes on; AdjustTextLocation may change it when the
        /// text does not fit.
        /// </summary>
        public enum Location
        {
            Up = 0,
            Down = 1,
        }

        /// <summary>
        /// Placement of the label along the dimension line: at the start, in the middle or at the
        /// end.
        /// </summary>
        public enum Position
        {
            Left = 0,
            Center = 1,
            Right = 2,
        }
    }
}
