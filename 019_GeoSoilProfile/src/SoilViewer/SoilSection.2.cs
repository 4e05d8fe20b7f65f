/*
 * Draws one soil layer on a WPF Canvas as a filled rectangle spanning the vertical gap between two
 * level lines, plus an id label, a minor description label and, when the major description is
 * shown, a parameter text. The constructor styles the rectangle, fills the text blocks and then
 * calls Draw to set every Canvas position. Callers take the elements from GetSoilSectionShapes and
 * add them to a canvas. Resize later recomputes the rectangle's size from the stored level lines
 * and redraws at the same inset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows;
using System.Globalization;
using BIMCommonUtils.Controls;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Class representing a soil section, drawn as a rectangle between two level lines
    /// </summary>
    public class SoilSection
    {
        #region Fields

        // Rectangle will be rendered in canvas
        Rectangle sectionRectangle;

        // Textblocks with major and minor letters
        TextBlock majorText;
        TextBlock minorText;

        /// <summary>
        /// This is the element that shows the major description on the canvas, while majorText is
        /// never returned by GetShapes and only serves as the size reference for centring in Draw.
        /// </summary>
        LightweightParameterTextBlock majorParameterText;
        TextBlock idText;

        /// <summary>
        /// Set once in the constructor, it decides whether the major texts are filled, positioned
        /// and returned by GetShapes.
        /// </summary>
        bool majorVisible; // True if major description is visible
        Rect textArrangeRect; // Text arrange rectangle

        /// <summary>
        /// Both lines are stored so Resize can read their current coordinates instead of the values
        /// given at construction.
        /// </summary>
        LevelLine upperLevelLine; // Upper line
        LevelLine lowerLevelLine; // Lower line

        // Temporary dimension variables
        double textWidth;
        double textHeight;

        #endregion

        #region Constructor

        public SoilSection(LevelLine upperLine, LevelLine lowerLine, Color newColor, Visibility isMajorVisible, string majorDescription, string minorDescription, string id, double offset, ViewerSettings vSettings)
        {
            // Create visual elements
            sectionRectangle = new Rectangle();
            majorText = new TextBlock();
            minorText = new TextBlock();
            majorParameterText = new LightweightParameterTextBlock();
            idText = new TextBlock();

            // Set variables
            upperLevelLine = upperLine;
            lowerLevelLine = lowerLine;
            // Only Visibility.Visible counts, so Hidden and Collapsed both hide the major text.
            majorVisible = isMajorVisible == Visibility.Visible;

            // Set visuals properties
            SetVisualProperties(newColor, upperLine.Width - 2 * offset, Math.Abs(upperLine.YCoord - lowerLine.YCoord) + upperLine.LineThickness / 2, vSettings.strokeBrush);

            // Create texts
            CreateTexts(majorDescription, minorDescription, id);

            // Initial draw
            Draw(upperLine, lowerLine, offset);

            // Set default size of arrange rectangle
            textArrangeRect = new Rect();
        }

        #endregion

        #region UI visual properties

        void SetVisualProperties(Color color, double width, double height, Brush strokeBrush)
        {
            // Set property that this rectangle should be on foreground
            sectionRectangle.SetValue(Panel.ZIndexProperty, 1);

            // The rectangle's ZIndex of 1 keeps it below the texts, which all get ZIndex 2.
            sectionRectangle.StrokeThickness = 1;
            sectionRectangle.Stroke = strokeBrush;
            sectionRectangle.Fill = new SolidColorBrush(color);
            sectionRectangle.Width = width;
            // The extra 0.5 matches the 0.5 added in Resize, so the constructor and Resize produce
            // the same height for the same lines.
            sectionRectangle.Height = height + 0.5;
        }

        void MeasureText(TextBlock textBlock)
        {
            FormattedText formattedText = new FormattedText(textBlock.Text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch), textBlock.FontSize, textBlock.Foreground);
            textWidth = formattedText.Width;
            textHeight = formattedText.Height;
        }

        #endregion

        #region Other functions

        void CreateTexts(string majorDescription, string minorDescription, string id)
        {
            // The major text blocks are only filled when visible, so they stay empty otherwise.
            if (majorVisible)
            {
                majorText.Text = majorDescription;
                majorText.FontSize = 11;
                majorParameterText.TextToParse = majorDescription;
                majorParameterText.SetValue(Panel.ZIndexProperty, 2);
            }

            minorText.Text = minorDescription;
            minorText.FontSize = 10;
            minorText.Foreground = new SolidColorBrush(Colors.Black);
            minorText.SetValue(Panel.ZIndexProperty, 2);

            idText.Text = id;
            idText.FontSize = 10;
            idText.Foreground = new SolidColorBrush(Colors.Black);
            idText.SetValue(Panel.ZIndexProperty, 2);

            // Text arrange
            majorText.Arrange(textArrangeRect);
            idText.Arrange(textArrangeRect);
            minorText.Arrange(textArrangeRect);
        }

        // Text arrange
        public void SetText(double x)
        {
            // The single value is used for both the top and left coordinates of the minor text.
            minorText.SetValue(Canvas.TopProperty, x);
            minorText.SetValue(Canvas.LeftProperty, x);
        }

        #endregion

        #region Overloaded drawing functions

        void Draw(LevelLine upperLine, LevelLine lowerLine, double offset)
        {
            // Moving the top up by half the line thickness makes the rectangle start at the upper
            // edge of the line's stroke rather than at its centre.
            sectionRectangle.SetValue(Canvas.TopProperty, upperLine.YCoord - upperLine.LineThickness / 2);
            sectionRectangle.SetValue(Canvas.LeftProperty, upperLine.X1 + offset);

            if (majorVisible)
            {
                // Centring uses majorText's actual size because majorParameterText is the one
                // drawn, and the fixed 2 and 37 shift that centred position.
                majorParameterText.SetValue(Canvas.TopProperty, upperLine.YCoord + sectionRectangle.Height / 2 - majorText.ActualHeight / 2 - 2);
                majorParameterText.SetValue(Canvas.LeftProperty, upperLine.X1 + offset + (sectionRectangle.Width - majorText.ActualWidth) / 2 + 37);
            }

            // Text arrange
            if (sectionRectangle.Height > 2 * offset)
            {
                idText.SetValue(Canvas.TopProperty, upperLine.YCoord + offset / 3);
                idText.SetValue(Canvas.LeftProperty, upperLine.X1 + offset * 1.5);
                minorText.SetValue(Canvas.TopProperty, lowerLine.YCoord - offset);
                minorText.SetValue(Canvas.LeftProperty, upperLine.X1 + offset * 1.5);
            }
            else
            {
                idText.SetValue(Canvas.TopProperty, upperLine.YCoord + sectionRectangle.Height / 2 - idText.ActualHeight / 2);
                idText.SetValue(Canvas.LeftProperty, upperLine.X1 + offset * 1.1);
                minorText.SetValue(Canvas.TopProperty, upperLine.YCoord + sectionRectangle.Height / 2 - minorText.ActualHeight / 2);
                minorText.SetValue(Canvas.LeftProperty, upperLine.X1 + offset * 1.7);
            }
        }

        List<FrameworkElement> GetShapes()
        {
            // The rectangle is listed first, followed by the texts, and majorParameterText is
            // included only when the major description is visible.
            var shapes = new List<FrameworkElement>();
            shapes.Add(sectionRectangle);
            if (majorVisible)
            {
                shapes.Add(majorParameterText);
            }
            shapes.Add(idText);
            shapes.Add(minorText);
            return shapes;
        }

        public List<FrameworkElement> GetSoilSectionShapes()
        {
            return GetShapes();
        }

        // Resize section
        public void Resize(double horizontalOffset)
        {
            // Reading the stored lines here picks up any change to their Y coordinates or
            // thickness since construction.
            sectionRectangle.Height = Math.Abs(upperLevelLine.YCoord - lowerLevelLine.YCoord) + 0.5 + upperLevelLine.LineThickness / 2;
            sectionRectangle.Width = Math.Abs(upperLevelLine.Width - 2 * horizontalOffset);

            // Draw last set Left to X1 + offset, so subtracting the current X1 recovers that
            // offset (Left 110 with X1 100 gives 10). The horizontalOffset argument therefore
            // affects only the width, not the position.
            Draw(
                upperLevelLine,
                lowerLevelLine,
                (double)sectionRectangle.GetValue(Canvas.LeftProperty) - upperLevelLine.X1
            );
        }

        #endregion
    }
}
