using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using BIMCommonUtils.Controls;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Class to represent one soil layer in the profile. It is a rectangle with some text. It can be resized to be presented during zoom and pan operations
    /// </summary>
    public class SoilSection
    {
        /// <summary>
        /// Rectangle of the layer
        /// </summary>
        Rectangle rectangle;
        /// <summary>
        /// Major description of the layer
        /// </summary>
        TextBlock majorDescriptionTextBlock;
        /// <summary>
        /// Minor description of the layer
        /// </summary>
        TextBlock minorDescriptionTextBlock;
        /// <summary>
        /// Major description of the layer with parsed parameters
        /// </summary>
        LightweightParameterTextBlock majorDescriptionTextBlockWithParam;
        /// <summary>
        /// ID of the layer
        /// </summary>
        TextBlock depthTextBlock;

        /// <summary>
        /// Flag if major description of the layer has to be visible
        /// </summary>
        bool isMajorVisible;

        /// <summary>
        /// Rectangle used to arrange the text blocks
        /// </summary>
        Rect arrangeRect;

        /// <summary>
        /// Upper line of the layer
        /// </summary>
        LevelLine upperLevelLine;
        /// <summary>
        /// Lower line of the layer
        /// </summary>
        LevelLine lowerLevelLine;

        /// <summary>
        /// Measured width of a text
        /// </summary>
        double textWidth;
        /// <summary>
        /// Measured height of a text
        /// </summary>
        double textHeight;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="upperLine">Upper LevelLine</param>
        /// <param name="lowerLine">Lower LevelLine</param>
        /// <param name="newColor">Color of the layer</param>
        /// <param name="isMajorVisible">Major description visibility</param>
        /// <param name="majorDescription">Major description</param>
        /// <param name="minorDescription">Minor description</param>
        /// <param name="id">ID</param>
        /// <param name="offset">Indent of major and minor descriptions</param>
        /// <param name="vSettings">Viewer settings</param>
        public SoilSection(LevelLine upperLine, LevelLine lowerLine, Color newColor, Visibility isMajorVisible, string majorDescription, string minorDescription, string id, double offset, ViewerSettings vSettings)
        {
            //Create texts
            majorDescriptionTextBlock = new TextBlock();
            minorDescriptionTextBlock = new TextBlock();
            majorDescriptionTextBlockWithParam = new LightweightParameterTextBlock();
            depthTextBlock = new TextBlock();
            // This flag decides whether the major text is filled, positioned and returned with the
            // shapes.
            this.isMajorVisible = isMajorVisible == Visibility.Visible;
            rectangle = new Rectangle();
            //Set params
            upperLevelLine = upperLine;
            lowerLevelLine = lowerLine;
            // Height is the line gap plus half the upper line thickness. ResizeRectangle then adds
            // 0.5. For lines at Y 100 and 160 with thickness 2, that is 60 + 1 + 0.5 = 61.5. Width
            // is the line width less the offset on both sides, so 200 with offset 10 gives 180.
            ResizeRectangle(newColor, upperLine.Width - 2.0 * offset, Math.Abs(upperLine.YCoord - lowerLine.YCoord) + upperLine.LineThickness / 2.0, vSettings.strokeBrush);
            //Fill texts
            FillTextBlocks(majorDescription, minorDescription, id);
            //Position shapes
            MoveTexts(upperLine, lowerLine, offset);
        }

        /// <summary>
        /// Method that sets the rectangle size
        /// </summary>
        /// <param name="color">Fill color</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="strokeBrush">Border brush</param>
        void ResizeRectangle(Color color, double width, double height, Brush strokeBrush)
        {
            rectangle.Fill = new SolidColorBrush(color);
            rectangle.Width = width;
            // The extra 0.5 is also added in Resize, so the constructor and later resizes give the
            // same height for the same lines.
            rectangle.Height = height + 0.5;
            rectangle.StrokeThickness = 1;
            rectangle.Stroke = strokeBrush;
            // The rectangle is at Z 1 and the texts at Z 2, so the fill never hides the texts.
            rectangle.SetValue(Canvas.ZIndexProperty, 1);
        }

        /// <summary>
        /// Method that measures the text size
        /// </summary>
        /// <param name="textBlock"></param>
        void SetTextSize(TextBlock textBlock)
        {
            // The result overwrites textWidth and textHeight, so only the last measured block's
            // size is kept.
            FormattedText formattedText = new FormattedText(
                textBlock.Text,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                textBlock.FontSize,
                textBlock.Foreground);
            textWidth = formattedText.Width;
            textHeight = formattedText.Height;
        }

        /// <summary>
        /// Fill text blocks with the text data
        /// </summary>
        /// <param name="majorDescription">Major description</param>
        /// <param name="minorDescription">Minor description</param>
        /// <param name="id">ID</param>
        void FillTextBlocks(string majorDescription, string minorDescription, string id)
        {
            // When the major description is hidden, both major blocks stay empty.
            if (isMajorVisible)
            {
                majorDescriptionTextBlock.Text = majorDescription;
                majorDescriptionTextBlock.FontSize = 11d;
                majorDescriptionTextBlockWithParam.TextToParse = majorDescription;
                majorDescriptionTextBlockWithParam.SetValue(Canvas.ZIndexProperty, 2);
            }
            minorDescriptionTextBlock.Text = minorDescription;
            minorDescriptionTextBlock.FontSize = 10d;
            minorDescriptionTextBlock.Foreground = new SolidColorBrush(Colors.Black);
            minorDescriptionTextBlock.SetValue(Canvas.ZIndexProperty, 2);
            depthTextBlock.Text = id;
            depthTextBlock.FontSize = 10d;
            depthTextBlock.Foreground = new SolidColorBrush(Colors.Black);
            depthTextBlock.SetValue(Canvas.ZIndexProperty, 2);
            majorDescriptionTextBlock.Arrange(arrangeRect);
            depthTextBlock.Arrange(arrangeRect);
            minorDescriptionTextBlock.Arrange(arrangeRect);
        }

        /// <summary>
        /// Set the position of the minor description
        /// </summary>
        /// <param name="x"></param>
        public void SetText(double x)
        {
            // The same value is used for both top and left.
            minorDescriptionTextBlock.SetValue(Canvas.TopProperty, x);
            minorDescriptionTextBlock.SetValue(Canvas.LeftProperty, x);
        }

        /// <summary>
        /// Resize the layer when resizing events appear
        /// </summary>
        /// <param name="horizontalOffset">Offset for major and minor descriptions</param>
        public void Resize(double horizontalOffset)
        {
            rectangle.Height = Math.Abs(upperLevelLine.YCoord - lowerLevelLine.YCoord) + 0.5 + upperLevelLine.LineThickness / 2;
            // Math.Abs keeps the width non-negative when twice the offset exceeds the line width.
            rectangle.Width = Math.Abs(upperLevelLine.Width - 2.0 * horizontalOffset);
            // The left offset passed on is read back from the rectangle's current Canvas.Left, not
            // taken from horizontalOffset. This relies on MoveTexts having placed the rectangle
            // once, which the constructor does.
            MoveTexts(upperLevelLine, lowerLevelLine, (double)rectangle.GetValue(Canvas.LeftProperty) - upperLevelLine.X1);
        }

        /// <summary>
        /// Util method to move the rectangle and texts to their positions
        /// </summary>
        /// <param name="upperLine">Upper line</param>
        /// <param name="lowerLine">Lower line</param>
        /// <param name="horizontalOffset">Horizontal offset</param>
        void MoveTexts(LevelLine upperLine, LevelLine lowerLine, double horizontalOffset)
        {
            // The top starts half a line thickness above the upper line, so the fill reaches under
            // that line's lower half.
            rectangle.SetValue(Canvas.TopProperty, upperLine.YCoord - upperLine.LineThickness / 2);
            rectangle.SetValue(Canvas.LeftProperty, upperLine.X1 + horizontalOffset);
            if (isMajorVisible)
            {
                // The plain major block is never returned as a canvas shape. Its measured size is
                // used only to centre the parsed version, so both must hold the same text.
                majorDescriptionTextBlockWithParam.SetValue(Canvas.TopProperty, upperLine.YCoord + rectangle.Height / 2 - majorDescriptionTextBlock.ActualHeight / 2 - 2);
                majorDescriptionTextBlockWithParam.SetValue(Canvas.LeftProperty, upperLine.X1 + horizontalOffset + (rectangle.Width - majorDescriptionTextBlock.ActualWidth) / 2 + 37);
            }
            // A band taller than twice the offset puts the ID near its top and the minor
            // description near its bottom. A thinner band puts both on one centred row, indented
            // 1.1 and 1.7 times the offset so they sit side by side. With offset 10 the switch
            // happens at a height of 20.
            if (rectangle.Height > 2 * horizontalOffset)
            {
                depthTextBlock.SetValue(Canvas.TopProperty, upperLine.YCoord + horizontalOffset / 3);
                depthTextBlock.SetValue(Canvas.LeftProperty, upperLine.X1 + horizontalOffset * 1.5);
                minorDescriptionTextBlock.SetValue(Canvas.TopProperty, lowerLine.YCoord - horizontalOffset);
                minorDescriptionTextBlock.SetValue(Canvas.LeftProperty, upperLine.X1 + horizontalOffset * 1.5);
            }
            else
            {
                depthTextBlock.SetValue(Canvas.TopProperty, upperLine.YCoord + rectangle.Height / 2 - depthTextBlock.ActualHeight / 2);
                depthTextBlock.SetValue(Canvas.LeftProperty, upperLine.X1 + horizontalOffset * 1.1);
                minorDescriptionTextBlock.SetValue(Canvas.TopProperty, upperLine.YCoord + rectangle.Height / 2 - minorDescriptionTextBlock.ActualHeight / 2);
                minorDescriptionTextBlock.SetValue(Canvas.LeftProperty, upperLine.X1 + horizontalOffset * 1.7);
            }
        }
        /// <summary>
        /// Get the list of shape of the layer for e.g. catalog cloning routines
        /// </summary>
        /// <returns></returns>
        public List<FrameworkElement> GetSoilSectionShapes()
        {
            // The rectangle comes first, then the texts. The major text is included only when
            // visible.
            List<FrameworkElement> listOfElements = new List<FrameworkElement>();
            listOfElements.Add(rectangle);
            if (isMajorVisible)
            {
                listOfElements.Add(majorDescriptionTextBlockWithParam);
            }

            listOfElements.Add(depthTextBlock);
            listOfElements.Add(minorDescriptionTextBlock);
            return listOfElements;
        }
    }

}
