/*
 * Draws a linear dimension on a WPF Canvas: two extension lines from the measured points, a
 * dimension line with slash ticks, and a TextBlock label. Draw clears the shared geometry and
 * transform groups, then CalculateDimensionLine runs AdjustTextPlacement and one of four Calculate
 * methods chosen by Location1; each adds five LineGeometry pieces and positions the label. One
 * rotate/scale pair transforms the line Path and a second pair transforms the label, whose centres
 * are recomputed on each Draw from the shared origin. RotationAngle and ScaleFactor update the
 * transforms at once, while points, colours and offsets take effect on the next Draw. Hovering
 * over or clicking either element recolours it or calls DimAction, but only while IsSensitive is
 * true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EC7.TmpViewer
{
    public class Dimension
    {
        #region Fields
        /// <summary>
        /// relative odległość punktu dimmension point od startowego i koncowego
        /// </summary>
        private double distants;

        /// <summary>
        /// odległość w pikselach na ile linia pomiarowa będzie wystawać poza cięgno wyznaczane przez punktu pomiarów
        /// </summary>
        private double extBeyondDimLine;

        /// <summary>
        /// How far the dimension line runs past each tick. startTick and endTick add or subtract it
        /// along the line's direction, so the line overshoots both ticks by this many units.
        /// </summary>
        private double extBeyondTicks;

        /// <summary>
        /// Gap between the dimension line and the label. During a Draw it is temporarily
        /// overwritten with a signed offset that includes the text size, and CalculateDimensionLine
        /// restores it at the end.
        /// </summary>
        private double extFromDimLine;

        //wielkosc tekstu pomiaru
        private double textSize;

        //punkty wyznaczajace pocztaek i koniec lini pomiarowych
        private System.Windows.Point startPoint, endPoint;

        //punkt poprzez który przechodzi .
        private System.Windows.Point dimmensionPoint;

        /// <summary>
        /// Pivot shared by the line's rotation and, after conversion to label-local coordinates, by
        /// the label's rotation. The StartPoint setter and the constructors reset it to the start
        /// point.
        /// </summary>
        private System.Windows.Point transformOrigin;

        //punkt obrotu scale transform
        private System.Windows.Point scaleTransOrigin;

        //punkt obrotu tekstu
        private System.Windows.Point textTransOrigin;

        //punkt skalowania tekstu
        private System.Windows.Point textScaleOrigin;

        //współczynnik skali
        private double scaleFactor;

        //grubosc linii
        private double strockeThickness;

        private string text;

        /// <summary>
        /// Where the label sits along the dimension line (Left, Center or Right). Each Calculate
        /// method reads it to pick the canvas anchor.
        /// </summary>
        private Position position;
        /// <summary>
        /// Which side of the dimension line the label sits on. AdjustTextPlacement can overwrite
        /// it, and the change persists after the Draw.
        /// </summary>
        private Location location;

        /// <summary>
        /// Chooses the Calculate method used by Draw and the direction in which the Distants setter
        /// offsets dimmensionPoint from startPoint.
        /// </summary>
        private DimmLocation location1;

        /// <summary>
        /// Multiplier on the label font size. TextSize multiplies by it, and the TextScale setter
        /// applies it to the values already stored.
        /// </summary>
        private double textScale;

        /// <summary>
        /// Gap between each measured point and the start of its extension line. For HorizontUp, a
        /// start point at y 200 with the default 10 gives an extension line that starts at y 190.
        /// </summary>
        private double offsetFromOrigin;

        private double rotationAngle;

        //kolor linii
        private System.Windows.Media.SolidColorBrush strokeColor;

        private System.Windows.Media.SolidColorBrush backgroundColor;

        private System.Windows.Media.SolidColorBrush activeColor;

        /// <summary>
        /// The Path that renders every line and tick. Its Data, Stroke and RenderTransform are
        /// reassigned on every Draw.
        /// </summary>
        private Path dimmension;

        /// <summary>
        /// Holds the five LineGeometry children added by the Calculate method. Draw clears it
        /// first, so repeated Draws replace the children rather than adding to them.
        /// </summary>
        private GeometryGroup dimmensionGeometry;

        private PathGeometry line;

        private ScaleTransform scale;

        private RotateTransform rotate;

        /// <summary>
        /// Rebuilt on every Draw with rotate first and scale second. A TransformGroup applies its
        /// children in that order.
        /// </summary>
        private TransformGroup dimmensionTransform;

        //transformacje tekstu
        private ScaleTransform scaleText;

        private RotateTransform rotateText;

        /// <summary>
        /// The label's own transform pair. Its centres are expressed relative to the TextBlock
        /// rather than to the canvas.
        /// </summary>
        private TransformGroup textTransform;

        private TextBlock textBlock;

        /// <summary>
        /// Gates the hover recolouring and the click callback. Both constructors set it to true.
        /// </summary>
        private bool isSensitive = false;

        /// <summary>
        /// Called with the current Text when either element is clicked. Its return value is
        /// discarded.
        /// </summary>
        private Func<string, string> dimAction;
        #endregion

        #region Properties

        /// <summary>
        /// Read only in Draw and the Calculate methods, so a new brush appears on the next Draw.
        /// </summary>
        public SolidColorBrush StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        public bool IsSensitive
        {
            get { return isSensitive; }
            set { isSensitive = value; }
        }

        /// <summary>
        /// Places dimmensionPoint at this offset from startPoint on the side named by Location1. It
        /// reads location1 and startPoint as they are at that moment, so set those first. Example:
        /// HorizontUp with start (100,200) and 50 gives (100,150).
        /// </summary>
        public double Distants
        {
            get { return distants; }
            set
            {
                // Nothing recomputes this later, so changing StartPoint or Location1 afterwards
                // leaves dimmensionPoint where it was.
                distants = value;

                switch (location1)
                {
                    case DimmLocation.HorizontDown:
                        dimmensionPoint.X = startPoint.X;
                        dimmensionPoint.Y = startPoint.Y + distants;
                        break;

                    case DimmLocation.HorizontUp:
                        dimmensionPoint.X = startPoint.X;
                        dimmensionPoint.Y = startPoint.Y - distants;
                        break;

                    case DimmLocation.VerticalLeft:
                        dimmensionPoint.X = startPoint.X - distants;
                        dimmensionPoint.Y = startPoint.Y;
                        break;

                    case DimmLocation.VerticalRight:
                        dimmensionPoint.X = startPoint.X + distants;
                        dimmensionPoint.Y = startPoint.Y;
                        break;

                    default:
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
        /// Sets both the line rotation and the label rotation, so the two turn by the same angle at
        /// once without a Draw.
        /// </summary>
        public double RotationAngle
        {
            get { return rotationAngle; }
            set
            {
                rotationAngle = value;
                rotate.Angle = value;
                rotateText.Angle = value;
            }
        }

        /// <summary>
        /// Applies the factor to both the line scale and the label scale. The line scales about
        /// ScaleTransOrigin or StartPoint, and the label scales about the centre computed in the
        /// last Draw.
        /// </summary>
        public double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                scale.ScaleX = value;
                scale.ScaleY = value;
                scaleText.ScaleX = value;
                scaleText.ScaleY = value;
                TransformPoint(startPoint, transformOrigin, scaleFactor);
            }
        }

        /// <summary>
        /// Sets the font size directly as value times textScale. Example: with textScale 2,
        /// TextSize 10 gives FontSize 20 while textSize stores 10.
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
        /// Also sizes the ticks, because CreateTick offsets each tick end by twice this value. With
        /// 1, a tick spans 4 units in both x and y.
        /// </summary>
        public double StrockeThickness
        {
            get { return strockeThickness; }
            set { strockeThickness = value; }
        }

        /// <summary>
        /// Updates the TextBlock at once. The label's position is recomputed only on the next Draw,
        /// which measures the new text.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                textBlock.Text = value;
                textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
            }
        }

        /// <summary>
        /// Assigns the point directly without touching Distants. The dimension line is then drawn
        /// through this point's coordinate on the next Draw.
        /// </summary>
        public System.Windows.Point DimmensionPoint
        {
            get { return dimmensionPoint; }
            set { dimmensionPoint = value; }
        }

        /// <summary>
        /// Moves only the line rotation centre. The label rotation centre is derived from this
        /// value during the next Draw.
        /// </summary>
        public System.Windows.Point TransformOrigin
        {
            get { return transformOrigin; }
            set
            {
                transformOrigin = value;
                rotate.CenterX = value.X;
                rotate.CenterY = value.Y;
            }
        }

        /// <summary>
        /// Moves only the line scale centre. HorizontUp also derives the label scale centre from
        /// it, while the other Calculate methods use the rotation origin.
        /// </summary>
        public System.Windows.Point ScaleTransOrigin
        {
            get { return scaleTransOrigin; }
            set
            {
                scaleTransOrigin = value;
                scale.CenterX = value.X;
                scale.CenterY = value.Y;
            }
        }

        /// <summary>
        /// Stored without any transform update. It is read on the next Draw.
        /// </summary>
        public System.Windows.Point EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        /// <summary>
        /// Sets the point and also resets the line's rotate and scale centres and transformOrigin
        /// to it. A different TransformOrigin or ScaleTransOrigin therefore has to be set after
        /// this.
        /// </summary>
        public System.Windows.Point StartPoint
        {
            get { return startPoint; }
            set
            {
                startPoint = value;
                rotate.CenterX = value.X;
                rotate.CenterY = value.Y;
                scale.CenterX = value.X;
                scale.CenterY = value.Y;
                transformOrigin = value;
            }
        }

        public Position TextPosition
        {
            get { return position; }
            set { position = value; }
        }

        public Location TextLocation
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Changing it does not move dimmensionPoint. Reassign Distants afterwards if the line
        /// should move to the new side.
        /// </summary>
        public DimmLocation Location1
        {
            get { return location1; }
            set { location1 = value; }
        }

        /// <summary>
        /// Multiplies the current FontSize and textSize in place, so repeated sets compound.
        /// Starting from textSize 12, setting 2 gives 24, and setting 2 again gives 48.
        /// </summary>
        public double TextScale
        {
            get { return textScale; }
            set
            {
                textScale = value;
                textBlock.FontSize *= value;
                textSize = textSize * value;
            }
        }

        public Func<string, string> DimAction
        {
            get { return dimAction; }
            set { dimAction = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// The transform and TextBlock objects must be created before StartPoint is assigned,
        /// because its setter writes into rotate and scale. This overload always starts with
        /// HorizontUp.
        /// </summary>
        public Dimension(System.Windows.Point startP, System.Windows.Point endP, System.Windows.Point dimmensionP, string text)
        {
            //glowna lini poziomo w górze
            isSensitive = true;
            ExtBeyondDimLine = 10;
            ExtBeyondTicks = 10;
            ExtFromDimLine = 5;
            OffsetFromOrigin = 10;
            scaleFactor = 1;
            textSize = 12;
            textScale = 1;
            StrockeThickness = 1;
            backgroundColor = Brushes.White;
            StrokeColor = Brushes.Black;
            activeColor = Brushes.Red;
            dimmension = new Path();
            dimmensionGeometry = new GeometryGroup();
            line = new PathGeometry();
            scale = new ScaleTransform();
            rotate = new RotateTransform();
            dimmensionTransform = new TransformGroup();
            scaleText = new ScaleTransform();
            rotateText = new RotateTransform();
            textTransform = new TransformGroup();
            textBlock = new TextBlock();

            // Goes through the property so the rotate and scale centres follow the start point.
            // endPoint and dimmensionPoint are assigned as raw fields.
            StartPoint = startP;
            endPoint = endP;
            dimmensionPoint = dimmensionP;
            this.text = text;
            textBlock.Text = text;
            textBlock.FontSize = textSize;

            location1 = DimmLocation.HorizontUp;
            TextLocation = Location.Up;
            TextPosition = Position.Center;
            transformOrigin = startPoint;

            // The same handlers are attached to the line and to the label, so hovering over or
            // clicking either one has the same effect.
            dimmension.MouseEnter += CustomDimension_MouseEnter;
            dimmension.MouseLeave += CustomDimension_MouseLeave;
            dimmension.MouseLeftButtonUp += CustomDimension_MouseLeftButtonUp;
            textBlock.MouseEnter += CustomDimension_MouseEnter;
            textBlock.MouseLeave += CustomDimension_MouseLeave;
            textBlock.MouseLeftButtonUp += CustomDimension_MouseLeftButtonUp;
        }

        /// <summary>
        /// Konstruktor z jawnym uwzględnienniem położenia względem punktów pomiaru
        /// </summary>
        /// <param name="startP"></param>
        /// <param name="endP"></param>
        /// <param name="dimmensionP"></param>
        /// <param name="text"></param>
        /// <param name="location"></param>
        public Dimension(System.Windows.Point startP, System.Windows.Point endP, System.Windows.Point dimmensionP, string text, DimmLocation location)
        {
            // Identical to the first constructor apart from the caller-chosen location. Here too,
            // the transforms are created before the StartPoint property is used.
            isSensitive = true;
            ExtBeyondDimLine = 10;
            ExtBeyondTicks = 10;
            ExtFromDimLine = 5;
            OffsetFromOrigin = 10;
            scaleFactor = 1;
            textSize = 12;
            textScale = 1;
            StrockeThickness = 1;
            backgroundColor = Brushes.White;
            StrokeColor = Brushes.Black;
            activeColor = Brushes.Red;
            dimmension = new Path();
            dimmensionGeometry = new GeometryGroup();
            line = new PathGeometry();
            scale = new ScaleTransform();
            rotate = new RotateTransform();
            dimmensionTransform = new TransformGroup();
            scaleText = new ScaleTransform();
            rotateText = new RotateTransform();
            textTransform = new TransformGroup();
            textBlock = new TextBlock();

            StartPoint = startP;
            endPoint = endP;
            dimmensionPoint = dimmensionP;
            this.text = text;

            textBlock.Text = text;
            textBlock.FontSize = textSize;

            // Assigned as a raw field, so dimmensionPoint stays exactly as passed and is not
            // derived from a distance.
            location1 = location;
            TextLocation = Location.Up;
            TextPosition = Position.Center;
            transformOrigin = startPoint;

            dimmension.MouseEnter += CustomDimension_MouseEnter;
            dimmension.MouseLeave += CustomDimension_MouseLeave;
            dimmension.MouseLeftButtonUp += CustomDimension_MouseLeftButtonUp;
            textBlock.MouseEnter += CustomDimension_MouseEnter;
            textBlock.MouseLeave += CustomDimension_MouseLeave;
            textBlock.MouseLeftButtonUp += CustomDimension_MouseLeftButtonUp;
        }

        /// <summary>
        /// A dimension whose line lies the given distance from startP, on the side the location
        /// names (see Distants).
        /// </summary>
        public Dimension(System.Windows.Point startP, System.Windows.Point endP, double distants, string text, DimmLocation location)
            : this(startP, endP, default(System.Windows.Point), text, location)
        {
            // Runs after the chained constructor has set location1 and startPoint, which the
            // Distants setter needs in order to place dimmensionPoint.
            Distants = distants;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds everything on each call. All geometry and transform collections are cleared
        /// first so repeated Draws don't stack lines or transforms. The Path and TextBlock are
        /// added to the canvas only when they are not already on it.
        /// </summary>
        public void Draw(Canvas c)
        {
            line.Clear();
            dimmensionGeometry.Children.Clear();
            dimmensionTransform.Children.Clear();
            textTransform.Children.Clear();
            dimmension.Data = null;
            CalculateDimensionLine(c);
            dimmension.Data = dimmensionGeometry;
            dimmension.Stroke = strokeColor;
            dimmension.StrokeThickness = strockeThickness;
            // Rotation is applied before scaling, each about its own centre. Reordering these
            // changes where a rotated and scaled dimension ends up.
            dimmensionTransform.Children.Add(rotate);
            dimmensionTransform.Children.Add(scale);
            textTransform.Children.Add(rotateText);
            textTransform.Children.Add(scaleText);
            dimmension.RenderTransform = dimmensionTransform;
            textBlock.RenderTransform = textTransform;
            textBlock.Foreground = Brushes.Black;
            // Tags identify the Path and the TextBlock among the canvas children by role.
            dimmension.Tag = ShapeNames.Dimmension;
            textBlock.Tag = ShapeNames.DimText;
            if (!c.Children.Contains(dimmension))
                c.Children.Add(dimmension);
            if (!c.Children.Contains(textBlock))
                c.Children.Add(textBlock);
        }

        /// <summary>
        /// Runs the label-fit check, then the layout for the current location1. AdjustTextPlacement
        /// and the chosen method both rewrite ExtFromDimLine during the call.
        /// </summary>
        private void CalculateDimensionLine(Canvas a)
        {
            AdjustTextPlacement();
            // Saves the caller's gap so the temporary signed values do not build up over repeated
            // Draws. Example: 5 becomes 21 for HorizontDown with label Down and text height 16,
            // and is back to 5 afterwards.
            double gap = ExtFromDimLine;

            switch (location1)
            {
                case DimmLocation.HorizontUp:
                    CalculateHorizontUp(a);
                    break;

                case DimmLocation.HorizontDown:
                    CalculateHorizontDown(a);
                    break;

                case DimmLocation.VerticalLeft:
                    CalculateVerticalLeft(a);
                    break;

                case DimmLocation.VerticalRight:
                    CalculateVerticalRight(a);
                    break;

                default:
                    break;
            }
            // Restores the saved gap. The TextLocation change made by AdjustTextPlacement is not
            // undone.
            ExtFromDimLine = gap;
        }

        /// <summary>
        /// Sprawdzenie czy tekst mieści się pomiędzy punktami pomiaru, jeśli nie - odsunięcie go od linii pomiarowej
        /// </summary>
        private void AdjustTextPlacement()
        {
            // Measures the label and, when it is longer than the span it labels, widens the gap to
            // ExtBeyondDimLine + 1 (11 with the defaults). Example: text width 40 between x 100
            // and x 130 gives a span of 30, so the gap becomes 11.
            double textWidth = 0, textHight = 0, dimmLength = 0;

            MeasureText(textBlock, ref textWidth, ref textHight);

            // For HorizontDown an oversized label is forced below (Up becomes Down). For
            // HorizontUp it is forced above. Math.Abs makes the check independent of whether start
            // or end is to the left.
            if (location1 == DimmLocation.HorizontDown)
            {
                dimmLength = StartPoint.X - EndPoint.X;
                if (textWidth > Math.Abs(dimmLength))
                {
                    if (TextLocation == Location.Up)
                        TextLocation = Location.Down;
                    ExtFromDimLine = ExtBeyondDimLine + 1;
                }
            }
            else if (location1 == DimmLocation.HorizontUp)
            {
                dimmLength = StartPoint.X - EndPoint.X;
                if (textWidth > Math.Abs(dimmLength))
                {
                    if (TextLocation == Location.Down)
                        TextLocation = Location.Up;
                    ExtFromDimLine = ExtBeyondDimLine + 1;
                }
            }

            // Vertical dimensions compare the text height with the vertical span and only widen
            // the gap. TextLocation is left alone.
            if (location1 == DimmLocation.VerticalRight || location1 == DimmLocation.VerticalLeft)
            {
                dimmLength = StartPoint.Y - EndPoint.Y;
                if (textHight > Math.Abs(dimmLength))
                    ExtFromDimLine = ExtBeyondDimLine + 1;
            }
        }

        /// <summary>
        /// Builds a dimension whose line lies above the measured points, since smaller y is higher
        /// on screen. Extension lines rise from offsetFromOrigin above each point to
        /// extBeyondDimLine past the line. Example: start (100,200), end (300,200), dim (100,150)
        /// give extensions (100,190)-(100,140) and (300,190)-(300,140) and a line from (90,150) to
        /// (310,150).
        /// </summary>
        private void CalculateHorizontUp(Canvas a)
        {
            //wektory
            System.Windows.Point dimmEnd, extStart, extStartEnd, extedn, extednEnd, startTick, endTick;
            System.Windows.Media.LineGeometry startTickLine, endTickLine, dimmLine, dimmensionTickLine, dimmensionTickLine2;

            //wymiary tekstu i odleglosc na jaką musi być ustwaiony
            double textWidth = 0, textHight = 0, dimmLength, translX = 0, translY;
            System.Windows.Point translPoint;

            // Infinite coordinates are clamped to double.MaxValue before any geometry is built
            // from them.
            if (double.IsInfinity(dimmensionPoint.X))
                dimmensionPoint.X = double.MaxValue;
            if (double.IsInfinity(dimmensionPoint.Y))
                dimmensionPoint.Y = double.MaxValue;

            // The line's far end takes x from endPoint and y from dimmensionPoint, so the line is
            // always horizontal. Its near end uses dimmensionPoint.X, not startPoint.X.
            dimmEnd = new System.Windows.Point(endPoint.X, dimmensionPoint.Y);
            extStart = new System.Windows.Point(startPoint.X, startPoint.Y - offsetFromOrigin);
            extStartEnd = new System.Windows.Point(startPoint.X, dimmensionPoint.Y - extBeyondDimLine);
            extedn = new System.Windows.Point(endPoint.X, endPoint.Y - offsetFromOrigin);
            extednEnd = new System.Windows.Point(endPoint.X, dimmensionPoint.Y - extBeyondDimLine);
            startTick = new System.Windows.Point(dimmensionPoint.X - extBeyondTicks, dimmensionPoint.Y);
            endTick = new System.Windows.Point(dimmEnd.X + extBeyondTicks, dimmEnd.Y);

            startTickLine = new System.Windows.Media.LineGeometry(extStart, extStartEnd);
            endTickLine = new System.Windows.Media.LineGeometry(extedn, extednEnd);
            dimmLine = new System.Windows.Media.LineGeometry(startTick, endTick);
            // A slope of -1 gives a slash from lower left to upper right in screen coordinates.
            // With thickness 1, the tick at (100,150) runs from (102,148) to (98,152).
            dimmensionTickLine = CreateTick(dimmensionPoint, -1);
            dimmensionTickLine2 = CreateTick(dimmEnd, -1);

            dimmensionGeometry.Children.Add(startTickLine);
            dimmensionGeometry.Children.Add(endTickLine);
            dimmensionGeometry.Children.Add(dimmLine);
            dimmensionGeometry.Children.Add(dimmensionTickLine);
            dimmensionGeometry.Children.Add(dimmensionTickLine2);

            // Draw set Foreground to black just before this call, and this assignment replaces it
            // with the stroke colour.
            textBlock.Foreground = strokeColor;
            // Signed horizontal length of the line. It is negative when the end lies left of the
            // dimension point.
            dimmLength = dimmEnd.X - dimmensionPoint.X;
            MeasureText(textBlock, ref textWidth, ref textHight);

            // This writes the result back into ExtFromDimLine until the Draw ends. Example: with 5
            // and a text height of 16, Down gives -21.
            if (TextLocation != Location.Up)
                ExtFromDimLine = -(ExtFromDimLine + textHight);

            // If TextPosition matches no case, translPoint stays at (0,0) and translX at 0, so
            // only the label's bottom is set.
            translPoint = new System.Windows.Point();
            switch (TextPosition)
            {
                case Position.Left:
                    // Left anchors the label's right edge at the dimension point through
                    // Canvas.SetRight. a.Width is the canvas Width property, which WPF leaves NaN
                    // unless set.
                    translPoint = new System.Windows.Point(dimmensionPoint.X - (textWidth / 2 + 5), dimmensionPoint.Y - ExtFromDimLine);
                    translX = translPoint.X;
                    Canvas.SetRight(textBlock, a.Width - dimmensionPoint.X);
                    break;

                case Position.Center:
                    // Center puts the label's left edge at the line midpoint minus half the text
                    // width. Example: dim x 100, length 200, width 40 gives Canvas.Left 180.
                    translPoint = new System.Windows.Point(dimmensionPoint.X + dimmLength / 2, dimmensionPoint.Y - ExtFromDimLine);
                    translX = translPoint.X - textWidth / 2;
                    Canvas.SetLeft(textBlock, translX);
                    break;

                case Position.Right:
                    // Right anchors the label's left edge at the line's far end.
                    translPoint = new System.Windows.Point(dimmEnd.X + 5, dimmensionPoint.Y - ExtFromDimLine);
                    translX = translPoint.X;
                    Canvas.SetLeft(textBlock, dimmEnd.X);
                    break;

                default:
                    break;
            }

            // translX and translY estimate the label's top-left. They feed only the transform
            // centres below, because the canvas position comes from the SetLeft/SetRight/SetBottom
            // calls.
            translY = translPoint.Y - textHight;
            // The label's bottom edge sits on the dimension line for every TextPosition.
            // ExtFromDimLine influences only the pivot estimate in this method.
            Canvas.SetBottom(textBlock, a.Height - dimmensionPoint.Y);
            // Padding is part of DesiredSize, so measurements from the next Draw onward are 10
            // larger in each dimension.
            textBlock.Padding = new Thickness(5);
            // Converts the shared pivot from canvas coordinates to coordinates relative to the
            // estimated label corner, because a RenderTransform centre is relative to the element
            // it transforms. Example: origin (100,200) with translX 180 and translY 134 gives
            // (-80,66).
            textTransOrigin.X = transformOrigin.X - translX;
            textTransOrigin.Y = transformOrigin.Y - translY;
            textScaleOrigin.X = scaleTransOrigin.X - translX;
            textScaleOrigin.Y = scaleTransOrigin.Y - translX;
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            rotateText.CenterX = textTransOrigin.X;
            rotateText.CenterY = textTransOrigin.Y;
            scaleText.CenterX = textScaleOrigin.X;
            scaleText.CenterY = textScaleOrigin.Y;
            textBlock.Text = text;
        }

        /// <summary>
        /// Mirror of CalculateHorizontUp with the line below the points. Offsets are added to y, so
        /// extension lines run downward from offsetFromOrigin below each point to extBeyondDimLine
        /// past the line.
        /// </summary>
        private void CalculateHorizontDown(Canvas a)
        {
            //wektory
            System.Windows.Point dimmEnd, extStart, extStartEnd, extedn, extednEnd, startTick, endTick;
            System.Windows.Media.LineGeometry startTickLine, endTickLine, dimmLine, dimmensionTickLine, dimmensionTickLine2;

            //wymiary tekstu i odleglosc na jaką musi być ustwaiony
            double textWidth = 0, textHight = 0, dimmLength, translX = 0, translY;
            System.Windows.Point translPoint;

            dimmEnd = new System.Windows.Point(endPoint.X, dimmensionPoint.Y);
            extStart = new System.Windows.Point(startPoint.X, startPoint.Y + offsetFromOrigin);
            extStartEnd = new System.Windows.Point(startPoint.X, dimmensionPoint.Y + extBeyondDimLine);
            extedn = new System.Windows.Point(endPoint.X, endPoint.Y + offsetFromOrigin);
            extednEnd = new System.Windows.Point(endPoint.X, dimmensionPoint.Y + extBeyondDimLine);
            startTick = new System.Windows.Point(dimmensionPoint.X - extBeyondTicks, dimmensionPoint.Y);
            endTick = new System.Windows.Point(dimmEnd.X + extBeyondTicks, dimmEnd.Y);

            startTickLine = new System.Windows.Media.LineGeometry(extStart, extStartEnd);
            endTickLine = new System.Windows.Media.LineGeometry(extedn, extednEnd);
            dimmLine = new System.Windows.Media.LineGeometry(startTick, endTick);
            dimmensionTickLine = CreateTick(dimmensionPoint, -1);
            dimmensionTickLine2 = CreateTick(dimmEnd, -1);

            dimmensionGeometry.Children.Add(startTickLine);
            dimmensionGeometry.Children.Add(endTickLine);
            dimmensionGeometry.Children.Add(dimmLine);
            dimmensionGeometry.Children.Add(dimmensionTickLine);
            dimmensionGeometry.Children.Add(dimmensionTickLine2);

            textBlock.Foreground = strokeColor;
            dimmLength = dimmEnd.X - dimmensionPoint.X;
            MeasureText(textBlock, ref textWidth, ref textHight);

            // Turns the gap into a signed y offset from the line. Up gives -5 (above), and Down
            // with text height 16 gives 21 (below), using the default 5.
            if (TextLocation == Location.Up)
                ExtFromDimLine = -ExtFromDimLine;
            else
                ExtFromDimLine += textHight;

            translPoint = new System.Windows.Point();
            switch (TextPosition)
            {
                case Position.Left:
                    // Same horizontal anchoring as in CalculateHorizontUp: right edge at the
                    // dimension point for Left, left edge at the midpoint minus half the width for
                    // Center, and left edge at the far end for Right.
                    translPoint = new System.Windows.Point(dimmensionPoint.X - (textWidth / 2 + 5), dimmensionPoint.Y + ExtFromDimLine);
                    translX = translPoint.X;
                    Canvas.SetRight(textBlock, a.Width - dimmensionPoint.X);
                    break;

                case Position.Center:
                    translPoint = new System.Windows.Point(dimmensionPoint.X + dimmLength / 2, dimmensionPoint.Y + ExtFromDimLine);
                    translX = translPoint.X - textWidth / 2;
                    Canvas.SetLeft(textBlock, translX);
                    break;

                case Position.Right:
                    translPoint = new System.Windows.Point(dimmEnd.X + 5, dimmensionPoint.Y + ExtFromDimLine);
                    translX = translPoint.X;
                    Canvas.SetLeft(textBlock, dimmEnd.X);
                    break;

                default:
                    break;
            }

            translY = translPoint.Y - textHight;
            // As in CalculateHorizontUp, the label's bottom edge is pinned to the dimension line's
            // y whatever the signed gap is.
            Canvas.SetBottom(textBlock, a.Height - dimmensionPoint.Y);
            textBlock.Padding = new Thickness(5);
            textTransOrigin.X = transformOrigin.X - translX;
            textTransOrigin.Y = transformOrigin.Y - translY;
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            rotateText.CenterX = textTransOrigin.X;
            rotateText.CenterY = textTransOrigin.Y;
            // Here the label scale centre equals the label rotation centre, which is derived from
            // transformOrigin.
            scaleText.CenterX = textTransOrigin.X;
            scaleText.CenterY = textTransOrigin.Y;
            textBlock.Text = text;
        }

        /// <summary>
        /// Builds a vertical dimension to the left of the points. Extension lines run leftward from
        /// offsetFromOrigin left of each point to extBeyondDimLine past the line's x. The line
        /// overshoots both ticks only when dimmensionPoint.Y is greater than endPoint.Y, that is,
        /// when the start is lower on screen.
        /// </summary>
        private void CalculateVerticalLeft(Canvas a)
        {
            //wektory
            System.Windows.Point dimmEnd, extStart, extStartEnd, extedn, extednEnd, startTick, endTick;
            System.Windows.Media.LineGeometry startTickLine, endTickLine, dimmLine, dimmensionTickLine, dimmensionTickLine2;

            //wymiary tekstu i odleglosc na jaką musi być ustwaiony
            double textWidth = 0, textHight = 0, dimmLength, translX = 0, translY;
            System.Windows.Point translPoint;

            // The far end takes x from dimmensionPoint and y from endPoint, so the line is always
            // vertical at the dimension point's x.
            dimmEnd = new System.Windows.Point(dimmensionPoint.X, endPoint.Y);
            extStart = new System.Windows.Point(startPoint.X - offsetFromOrigin, startPoint.Y);
            extStartEnd = new System.Windows.Point(dimmensionPoint.X - extBeyondDimLine, startPoint.Y);
            extedn = new System.Windows.Point(endPoint.X - offsetFromOrigin, endPoint.Y);
            extednEnd = new System.Windows.Point(dimmEnd.X - extBeyondDimLine, endPoint.Y);
            startTick = new System.Windows.Point(dimmensionPoint.X, dimmensionPoint.Y + extBeyondTicks);
            endTick = new System.Windows.Point(dimmEnd.X, dimmEnd.Y - extBeyondTicks);

            startTickLine = new System.Windows.Media.LineGeometry(extStart, extStartEnd);
            endTickLine = new System.Windows.Media.LineGeometry(extedn, extednEnd);
            dimmLine = new System.Windows.Media.LineGeometry(startTick, endTick);
            // A slope of 1 gives a slash from upper left to lower right. With thickness 1, a tick
            // at (50,300) runs from (52,302) to (48,298).
            dimmensionTickLine = CreateTick(dimmensionPoint, 1);
            dimmensionTickLine2 = CreateTick(dimmEnd, 1);

            dimmensionGeometry.Children.Add(startTickLine);
            dimmensionGeometry.Children.Add(endTickLine);
            dimmensionGeometry.Children.Add(dimmLine);
            dimmensionGeometry.Children.Add(dimmensionTickLine);
            dimmensionGeometry.Children.Add(dimmensionTickLine2);

            textBlock.Foreground = strokeColor;
            // Positive when the dimension point lies below the end point. Center uses it to find
            // the midpoint y.
            dimmLength = dimmensionPoint.Y - dimmEnd.Y;
            MeasureText(textBlock, ref textWidth, ref textHight);

            // Up places the label left of the line, so the offset grows by the text width. Down
            // makes the gap negative, placing the label to the right. Example: gap 5 with width 40
            // gives 45 or -5.
            if (TextLocation == Location.Up)
                ExtFromDimLine += textWidth;
            else
                ExtFromDimLine = -ExtFromDimLine;

            translPoint = new System.Windows.Point();
            switch (TextPosition)
            {
                case Position.Right:
                    // Right anchors the label's bottom at the end point's y, and Left anchors its
                    // top at the dimension point's y.
                    translPoint = new System.Windows.Point(dimmEnd.X - ExtFromDimLine, dimmEnd.Y - textSize - 5);
                    translX = translPoint.X;
                    Canvas.SetBottom(textBlock, a.Height - dimmEnd.Y);
                    break;

                case Position.Center:
                    translPoint = new System.Windows.Point(dimmEnd.X - ExtFromDimLine, dimmensionPoint.Y - dimmLength / 2 - textSize / 2);
                    translX = translPoint.X;
                    // Center puts the label's bottom half a text height below the midpoint, so the
                    // label is centred on it. Example: dim y 300, end y 100, height 16 gives a
                    // bottom edge at y 208.
                    Canvas.SetBottom(textBlock, a.Height - (dimmensionPoint.Y - dimmLength / 2 + textHight / 2));
                    break;

                case Position.Left:
                    translPoint = new System.Windows.Point(dimmensionPoint.X - ExtFromDimLine, dimmensionPoint.Y);
                    translX = translPoint.X;
                    Canvas.SetTop(textBlock, dimmensionPoint.Y);
                    break;

                default:
                    break;
            }

            translY = translPoint.Y;
            // For every TextPosition, the label's right edge is pinned to the line's x, so the
            // label sits left of the line.
            Canvas.SetRight(textBlock, a.Width - dimmensionPoint.X);
            textTransOrigin.X = transformOrigin.X - translX;
            textTransOrigin.Y = transformOrigin.Y - translY;
            textBlock.Padding = new Thickness(5);
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            rotateText.CenterX = textTransOrigin.X;
            rotateText.CenterY = textTransOrigin.Y;
            scaleText.CenterX = textTransOrigin.X;
            scaleText.CenterY = textTransOrigin.Y;
            textBlock.Text = text;
            // Right alignment lines up multi-line labels against the dimension line.
            textBlock.TextAlignment = TextAlignment.Right;
        }

        /// <summary>
        /// Mirror of CalculateVerticalLeft on the right of the points, with offsets added to x. The
        /// line overshoots both ticks only when dimmensionPoint.Y is less than endPoint.Y.
        /// </summary>
        private void CalculateVerticalRight(Canvas a)
        {
            //wektory
            System.Windows.Point dimmEnd, extStart, extStartEnd, extedn, extednEnd, startTick, endTick;
            System.Windows.Media.LineGeometry startTickLine, endTickLine, dimmLine, dimmensionTickLine, dimmensionTickLine2;

            //wymiary tekstu i odleglosc na jaką musi być ustwaiony
            double textWidth = 0, textHight = 0, dimmLength, translX = 0, translY;
            System.Windows.Point translPoint;

            dimmEnd = new System.Windows.Point(dimmensionPoint.X, endPoint.Y);
            extStart = new System.Windows.Point(startPoint.X + offsetFromOrigin, startPoint.Y);
            extStartEnd = new System.Windows.Point(dimmensionPoint.X + extBeyondDimLine, startPoint.Y);
            extedn = new System.Windows.Point(endPoint.X + offsetFromOrigin, endPoint.Y);
            extednEnd = new System.Windows.Point(dimmEnd.X + extBeyondDimLine, endPoint.Y);
            startTick = new System.Windows.Point(dimmensionPoint.X, dimmensionPoint.Y - extBeyondTicks);
            endTick = new System.Windows.Point(dimmEnd.X, dimmEnd.Y + extBeyondTicks);

            startTickLine = new System.Windows.Media.LineGeometry(extStart, extStartEnd);
            endTickLine = new System.Windows.Media.LineGeometry(extedn, extednEnd);
            dimmLine = new System.Windows.Media.LineGeometry(startTick, endTick);
            dimmensionTickLine = CreateTick(dimmensionPoint, 1);
            dimmensionTickLine2 = CreateTick(dimmEnd, 1);

            dimmensionGeometry.Children.Add(startTickLine);
            dimmensionGeometry.Children.Add(endTickLine);
            dimmensionGeometry.Children.Add(dimmLine);
            dimmensionGeometry.Children.Add(dimmensionTickLine);
            dimmensionGeometry.Children.Add(dimmensionTickLine2);

            textBlock.Foreground = strokeColor;
            dimmLength = dimmensionPoint.Y - dimmEnd.Y;
            MeasureText(textBlock, ref textWidth, ref textHight);

            // Up keeps the gap positive, placing the label right of the line. Otherwise the gap
            // becomes -(width + gap), for example -45 with width 40 and gap 5.
            if (TextLocation != Location.Up)
                ExtFromDimLine = -(textWidth + ExtFromDimLine);

            translPoint = new System.Windows.Point();
            switch (TextPosition)
            {
                case Position.Center:
                    // Center centres the label on the midpoint using the font size, not the
                    // measured height, as the label height.
                    translPoint = new System.Windows.Point(dimmEnd.X + ExtFromDimLine, dimmensionPoint.Y - dimmLength / 2 - textSize / 2);
                    translX = translPoint.X;
                    Canvas.SetBottom(textBlock, a.Height - (dimmensionPoint.Y - dimmLength / 2 + textSize / 2));
                    break;

                // Right anchors the label's bottom at the end point's y, and Left anchors its top
                // at the dimension point's y.
                case Position.Right:
                    translPoint = new System.Windows.Point(dimmensionPoint.X + ExtFromDimLine, dimmensionPoint.Y);
                    translX = translPoint.X;
                    Canvas.SetBottom(textBlock, a.Height - dimmEnd.Y);
                    break;

                case Position.Left:
                    translPoint = new System.Windows.Point(dimmEnd.X + ExtFromDimLine, dimmEnd.Y - textSize - 5);
                    translX = translPoint.X;
                    Canvas.SetTop(textBlock, dimmensionPoint.Y);
                    break;

                default:
                    break;
            }

            translY = translPoint.Y;
            // For every TextPosition, the label's left edge is pinned to the line's x, so the
            // label sits right of the line.
            Canvas.SetLeft(textBlock, dimmensionPoint.X);
            textTransOrigin.X = transformOrigin.X - translX;
            textTransOrigin.Y = transformOrigin.Y - translY;
            textBlock.Padding = new Thickness(5);
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            rotateText.CenterX = textTransOrigin.X;
            rotateText.CenterY = textTransOrigin.Y;
            scaleText.CenterX = textTransOrigin.X;
            scaleText.CenterY = textTransOrigin.Y;
            textBlock.Text = text;
            textBlock.TextAlignment = TextAlignment.Left;
        }

        /// <summary>
        /// Returns a short diagonal through p whose half-extent is twice the stroke thickness. The
        /// slope chooses which way the slash leans in screen coordinates.
        /// </summary>
        private System.Windows.Media.LineGeometry CreateTick(System.Windows.Point p, double slope)
        {
            double d = strockeThickness * 2;
            return new System.Windows.Media.LineGeometry(new System.Windows.Point(p.X + d, p.Y + slope * d), new System.Windows.Point(p.X - d, p.Y - slope * d));
        }

        /// <summary>
        /// Measures against unbounded space so DesiredSize is the label's natural size, padding
        /// included. measured refers to the same TextBlock, so the measure pass runs on the
        /// displayed label.
        /// </summary>
        private void MeasureText(TextBlock t, ref double width, ref double height)
        {
            TextBlock measured = t;
            measured.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Size size = measured.DesiredSize;
            width = size.Width;
            height = size.Height;
        }

        /// <summary>
        /// Wydarzenia odpowiedzialne za możliwość zmiany tekstu z poziomu dodatkowego okna
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomDimension_MouseLeftButtonUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsSensitive)
            {
                if (DimAction != null)
                {
                    DimAction(Text);
                }
            }
        }

        /// <summary>
        /// Restores the DrawEC7 line brush on both elements. This can differ from StrokeColor,
        /// which is reapplied only on the next Draw.
        /// </summary>
        private void CustomDimension_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsSensitive)
            {
                dimmension.Stroke = DrawEC7.DimLineBrush;
                dimmension.Fill = DrawEC7.DimLineBrush;
                textBlock.Foreground = DrawEC7.DimLineBrush;
            }
        }

        /// <summary>
        /// Switches both elements to the DrawEC7 active brush, whichever of the two the pointer
        /// entered.
        /// </summary>
        private void CustomDimension_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsSensitive)
            {
                dimmension.Stroke = DrawEC7.DimLineBrushActive;
                dimmension.Fill = DrawEC7.DimLineBrushActive;
                textBlock.Foreground = DrawEC7.DimLineBrushActive;
            }
        }

        /// <summary>
        /// Computes the offset of a from b and the point a minus that offset times scaleF. Example:
        /// a (100,200), b (80,150), factor 2 gives (60,100), assigned to the parameter b.
        /// </summary>
        private void TransformPoint(System.Windows.Point a, System.Windows.Point b, double scaleF)
        {
            System.Windows.Point sPoint = new System.Windows.Point();
            sPoint.X = a.X - b.X;
            sPoint.Y = a.Y - b.Y;

            b.X = a.X - sPoint.X * scaleF;
            b.Y = a.Y - sPoint.Y * scaleF;
        }

        #endregion

        /// <summary>
        /// Selects the side of the measured points on which the dimension line is drawn. The names
        /// give the line's direction and its side.
        /// </summary>
        public enum DimmLocation
        {
            HorizontUp = 0,
            HorizontDown = 1,
            VerticalLeft = 2,
            VerticalRight = 3,
        }

        /// <summary>
        /// Side of the dimension line for the label. The vertical layouts treat Up as left for
        /// VerticalLeft and as right for VerticalRight.
        /// </summary>
        public enum Location
        {
            Up = 0,
            Down = 1,
        }

        /// <summary>
        /// Label position along the line. The vertical layouts map Left and Right to the dimension
        /// point or end point as their Calculate methods show.
        /// </summary>
        public enum Position
        {
            Left = 0,
            Center = 1,
            Right = 2,
        }
    }
}
