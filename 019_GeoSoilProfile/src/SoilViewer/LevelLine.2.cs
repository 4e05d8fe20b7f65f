/*
 * Draws a horizontal dashed level line on a WPF Canvas, with a text label placed just left of
 * where the line starts. Each constructor creates the Line and TextBlock, then sets coordinates,
 * stroke and label text, and callers put the elements from GetLevelLineShapes on the canvas. Label
 * placement uses the text size measured into textWidth and textHeight, so it is correct only when
 * measured after the text and font are set. Resize later moves the line and label to a new Y and
 * chart width, reusing the last measured size.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using GeoSoilProfile.Resources;

namespace GeoSoilProfile.SoilViewer
{
    public class LevelLine
    {

        protected Line levelLine;
        protected TextBlock descriptionTextBlock;
        protected double leftOffset;
        protected double z;

        /// <summary>
        /// Rendered label size, refreshed only by SetTextBlockSize; Resize reads these without
        /// measuring again.
        /// </summary>
        double textWidth;
        double textHeight;

        public double YCoord
        {
            get { return levelLine.Y1; }
            // Writing both Y1 and Y2 keeps the line horizontal, so the getter can return Y1 alone.
            set 
            {
                levelLine.Y1 = value;
                levelLine.Y2 = value;
            }
        }

        public double X1
        {
            get { return levelLine.X1; } 
            set { levelLine.X1 = value; }
        }

        public double X2
        {
            get { return levelLine.X2; }
            set { levelLine.X2 = value; } 
        }

        public double Width
        {
            // The order of X1 and X2 does not matter: X1 = 40 and X2 = 10 give 30.
            get 
            {
                //returns the absolute value of the line length
                return Math.Abs(levelLine.X1 - levelLine.X2);
            }
            private set { }
        }

        private bool IsLastLayer;

        public double LineThickness 
        {
            get { return levelLine.StrokeThickness; }
            set { }
        }

        public string LevelDescription
        { 
            get { return descriptionTextBlock.Text; }
            // Only the text changes; the label is not measured or moved until SetPosition or
            // Resize runs.
            set { descriptionTextBlock.Text = value; }
        }

        public LevelLine(double X1, double X2, double Y, string description, ViewerSettings vSettings)
        {
            levelLine = new Line();
            this.descriptionTextBlock = new TextBlock();
            this.leftOffset = 3;

            SetPosition(X1, Y, X2, Y);
            SetStrokeThickness(1);
            SetStroke(vSettings.levelLineBrush);
            SetTextBlockProperties(description, vSettings.levelLineBrush);
            // SetPosition ran before the text was set, so it measured an empty label; measuring
            // again here lines up the real description.
            SetTextBlockPosition();
        }
        public LevelLine(Canvas viewer, double viewerOffset, double Y, string description, ViewerSettings vSettings, bool isLastLayer = false)
        {
            levelLine = new Line();
            this.descriptionTextBlock = new TextBlock();
            this.leftOffset = 3;

            // Must be set before SetTextBlockProperties, which reads it to choose the end text and
            // font size.
            this.IsLastLayer = isLastLayer;

            double bottomY;

            if (isLastLayer == false)
            {
                bottomY = Y;
            }
            else
            {
                // The last layer ignores Y and sits at the canvas bottom minus the configured
                // offset.
                bottomY = viewer.ActualHeight - vSettings.BottomInternalOffset;
            }
            
            // Set first so that SetPosition measures the final text when it places the label.
            SetTextBlockProperties(description, vSettings.levelLineBrush);
            // The line ends half an offset from the right edge: ActualWidth 500 and viewerOffset
            // 40 span X from 40 to 480.
            SetPosition(viewerOffset, bottomY, viewer.ActualWidth - viewerOffset / 2, bottomY);
            SetStrokeThickness(1);
            SetStroke(vSettings.levelLineBrush);
        }

        /// <summary>
        /// Sets a new width of the line
        /// </summary>
        /// <param name="newThickness">New width of the line</param>
        public void SetStrokeThickness(double newThickness)
        {
            levelLine.StrokeThickness = newThickness;
        }

        private void SetTextBlockSize(TextBlock c)
        {
            FormattedText desiredS;

            // Measures with the block's own font settings, so the size can be known without a
            // layout pass.
            desiredS = new FormattedText(c.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(c.FontFamily, c.FontStyle, c.FontWeight, c.FontStretch), c.FontSize, c.Foreground);

            textWidth = desiredS.Width;
            textHeight = desiredS.Height;
        }

        /// <summary>
        /// Sets the sets stroke color of the layer line.
        /// </summary>
        /// <param name="newColor">New stroke color.</param>
        protected virtual void SetStroke(SolidColorBrush newColor)
        {
            DoubleCollection myStrokeDashArray;
            
            myStrokeDashArray = new DoubleCollection();
            // A single dash entry repeats, giving dashes and gaps each 1.5 times the stroke
            // thickness.
            myStrokeDashArray.Add(1.5);

            levelLine.StrokeDashArray = myStrokeDashArray;
            
            levelLine.Stroke = newColor;
            // A high Z index keeps the line drawn above siblings with lower Z indexes on the same
            // panel.
            levelLine.SetValue(Panel.ZIndexProperty, 100);
        }

        /// <summary>
        /// Sets the position of the level text on the chart.
        /// </summary>
        /// <param name="X1">Left most X coordinate of the text line.</param>
        /// <param name="Y1">Left most Y coordinate of the text line.</param>
        /// <param name="X2">Right most X coordinate of the text line.</param>
        /// <param name="Y2">Right most Y coordinate of the text line.</param>
        public void SetPosition(double X1, double Y1, double X2, double Y2)
        {
            this.YCoord = Y1;
            this.X1 = X1;
            this.X2 = X2;
            levelLine.SnapsToDevicePixels = true;
            
            SetTextBlockPosition();
        }

        /// <summary>
        /// Sets the a new string for the stratum level description.
        /// </summary>
        /// <param name="description">New description.</param>
        /// <param name="newColor">New color.</param>
        protected virtual void SetTextBlockProperties(string description, SolidColorBrush newColor)
        {

            if (IsLastLayer)
            {
                descriptionTextBlock.FontSize = 11;
                descriptionTextBlock.Text = Strings.strEnd;
            }
            else
            {
                descriptionTextBlock.FontSize = 10;
                descriptionTextBlock.Text = description;
            }

            descriptionTextBlock.Foreground = newColor;
        }

        protected void SetTextBlockPosition()
        {
            // Measurement must come first because both offsets below depend on it.
            SetTextBlockSize(descriptionTextBlock);
            // Centres the label vertically on the line, one pixel higher.
            descriptionTextBlock.SetValue(Canvas.TopProperty, YCoord - textHeight / 2 - 1);

            // Right-aligns the label to end leftOffset before the line: X1 = 40 and textWidth = 25
            // give Left = 12.
            descriptionTextBlock.SetValue(Canvas.LeftProperty, X1 - textWidth - leftOffset);
        }

        /// <summary>
        /// Subclasses can override this to return extra elements; the base returns the label and
        /// the line.
        /// </summary>
        protected virtual List<FrameworkElement> GetShapes()
        {
            return new List<FrameworkElement>() { descriptionTextBlock, levelLine };
        }

        public List<FrameworkElement> GetLevelLineShapes()
        {
            return GetShapes();
        }

        public void Resize(double chartPixelWidth, double Y)
        {

            YCoord = Y;
            descriptionTextBlock.SetValue(Canvas.TopProperty, YCoord - textHeight / 2 - 1);
            X1 = X1;
            // Uses the same right margin as the canvas constructor: width 600 and X1 = 40 give X2
            // = 580.
            levelLine.X2 = chartPixelWidth - X1 / 2;
            descriptionTextBlock.SetValue(Canvas.LeftProperty, X1 - textWidth - leftOffset);

        }
    }
}
