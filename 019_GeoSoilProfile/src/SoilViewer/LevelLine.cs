using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.TextFormatting;
using System.Globalization;
using GeoSoilProfile.Soils;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// A dashed horizontal marker plus a label placed to the left of where the line starts. Both
    /// elements are created here and handed to the caller through GetLevelLineShapes.
    /// </summary>
    public class LevelLine
    {
        /// <summary>
        /// Line defining the shape of this level line
        /// </summary>
        protected Line levelLine;

        /// <summary>
        /// Text to display on this level line, such as the title or bottom depth
        /// </summary>
        protected TextBlock descriptionTextBlock;

        /// <summary>
        /// Where on the canvas is this line located
        /// </summary>
        public double YCoord { get { return levelLine.Y1; } set { levelLine.Y1 = value; levelLine.Y2 = value; } }

        /// <summary>
        /// Where on the canvas is this line located
        /// </summary>
        public double X1 { get { return levelLine.X1; } set { levelLine.X1 = value; } }

        /// <summary>
        /// Where on the canvas is this line located
        /// </summary>
        public double X2 { get { return levelLine.X2; } set { levelLine.X2 = value; } }

        /// <summary>
        /// Taking the absolute value makes the result independent of which end is larger.
        /// </summary>
        public double Width { get { return Math.Abs(levelLine.X1 - levelLine.X2); } private set { } }

        public double LineThickness { 
            get { return levelLine.StrokeThickness; } 
            set { } 
        }

        /// <summary>
        /// The name of this dashed level line
        /// </summary>
        public string LevelDescription
        {
            get { return (string)descriptionTextBlock.Text; }
            set
            {
                descriptionTextBlock.Text = value;
            }
        }

        /// <summary>
        /// How far to left-offset the description text
        /// </summary>
        protected double leftOffset;

        protected double z;

        /// <summary>
        /// A dashed level line defining a horizontal depth and a short description. Used to mark the top of a layer, for example.
        /// </summary>
        /// <param name="X1">X value of starting point of line</param>
        /// <param name="X2">X value of ending point of line</param>
        /// <param name="Y">Y value of this line (level)</param>
        /// <param name="description">Text to be displayed</param>
        /// <param name="vSettings">Settings holding the color of the line and its text</param>
        public LevelLine(double X1, double X2, double Y, string description, ViewerSettings vSettings)
        {
            //Make the line
            levelLine = new Line();

            //MAKE THE TEXTBLOCK
            descriptionTextBlock = new TextBlock();

            // This must be set before SetPosition, which places the label using leftOffset.
            leftOffset = 3;

            SetPosition(X1, Y, X2, Y);
            SetStrokeThickness(1);
            SetStroke(vSettings.levelLineBrush);

            SetTextBlockProperties(description, vSettings.levelLineBrush);
            // The text and font size are set only now, so the label is measured and placed again.
            SetTextBlockPosition();
        }


        public void SetStrokeThickness(double newThickness)
        {
            levelLine.StrokeThickness = newThickness;
        }

        /// <summary>
        /// Changes the distances on the textblock based on the size of the text strings.
        /// </summary>
        /// <remarks>
        /// I can't use a ratio to figure out the location of the textblock because I don't know font sizes. 
        /// I have to put it slightly above the line.
        /// So I have to measure the size of the text, and move the textblock to the left so it's cut off.
        /// </remarks>
        private void SetLengthBasedOnTextSize(TextBlock c)
        {
            //Measure how much to offset the text by. 
            FormattedText formattedText = new FormattedText(
                        c.Text,
                        CultureInfo.CurrentCulture,
                        System.Windows.FlowDirection.LeftToRight,
                        new Typeface(c.FontFamily, c.FontStyle, c.FontWeight, c.FontStretch),
                        c.FontSize,
                        c.Foreground);
            // FormattedText measures the text without a layout pass, so this works before the
            // TextBlock is on a canvas.
            textWidth = formattedText.Width;
            textHeight = formattedText.Height;
        }

        double textWidth;
        double textHeight;

        protected virtual void SetStroke(SolidColorBrush newColor)
        {
            // A new collection replaces any earlier dash pattern rather than adding to it.
            levelLine.StrokeDashArray = new DoubleCollection();
            // In WPF, dash values are multiples of StrokeThickness. A single value repeats for
            // both the dash and the gap, so at thickness 1 each is 1.5 pixels.
            levelLine.StrokeDashArray.Add(1.5);

            levelLine.Stroke = newColor;
            // Draws above canvas children with a lower ZIndex. It only takes effect once the line
            // is a child of a Panel.
            levelLine.SetValue(Panel.ZIndexProperty, 100);
        }

        /// <summary>
        /// Set the line at start location onto new (x,y) end location
        /// </summary>
        public void SetPosition(double X1, double Y1, double X2, double Y2) 
        {
            // The YCoord setter writes both Y1 and Y2, which keeps the line horizontal.
            YCoord = Y1;
            levelLine.X1 = X1; levelLine.X2 = X2;
            levelLine.SnapsToDevicePixels = true;

            // This runs after the coordinates are set, because the label position reads X1 and
            // YCoord.
            SetTextBlockPosition();
        }


        /// <summary>
        /// Sets visual (color, etc.) data for the text block
        /// </summary>
        protected virtual void SetTextBlockProperties(string description, SolidColorBrush newColor) 
        {
            // The font size feeds the text measurement, so it must be set before positioning.
            descriptionTextBlock.FontSize = 10;
            descriptionTextBlock.Text = description;
            descriptionTextBlock.Foreground = newColor;
        }

        /// <summary>
        /// Used when the graph's pixel width and X value of the line changes. Will maintain the relative position on the line.
        /// </summary>
        protected void SetTextBlockPosition()
        {
            SetLengthBasedOnTextSize(descriptionTextBlock);
            // The label's right edge sits leftOffset pixels left of the line start. With X1 = 50
            // and a text width of 20, Canvas.Left = 27. The label is centred on the line and
            // raised by 1 pixel: with YCoord = 100 and a text height of 13, Canvas.Top = 92.5.
            descriptionTextBlock.SetValue(Canvas.LeftProperty, X1 - textWidth - leftOffset);
            //Since the TextBlock hasn't been made yet when I call this function, its height is NaN. So use the text height in place.
            descriptionTextBlock.SetValue(Canvas.TopProperty, YCoord - textHeight / 2 - 1);
        }

        /// <summary>
        /// List interaction-allowed shapes that comprise this level line
        /// </summary>
        protected virtual List<FrameworkElement> GetShapes()
        {
            return new List<FrameworkElement>() { 
                descriptionTextBlock, 
                levelLine 
            };
        }

        /// <summary>
        /// List interaction-allowed shapes that comprise this level line
        /// </summary>
        public List<FrameworkElement> GetLevelLineShapes() {
            return GetShapes();
        }


        /// <summary>
        /// Stretches this line to fit the overall graph size
        /// </summary>
        /// <param name="chartPixelWidth"></param>
        public void Resize(double chartPixelWidth, double Y)
        {
            // This uses textWidth and textHeight from the last SetTextBlockPosition call. They are
            // not measured again here.
            descriptionTextBlock.SetValue(Canvas.LeftProperty, X1 - textWidth - leftOffset);

            levelLine.X1 = X1;
            // With chartPixelWidth = 400 and X1 = 40, X2 = 380.
            levelLine.X2 = chartPixelWidth - X1/2;

            this.YCoord = Y;
            descriptionTextBlock.SetValue(Canvas.TopProperty, YCoord - textHeight / 2 - 1);
        }
    }
}
