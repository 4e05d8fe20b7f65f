/*
 * Draws a vertical arrow with a soil description label beside it. The X coordinates are forced
 * equal so the body stays vertical. Resize takes the endpoints from the two border lines,
 * recomputes the arrow and then re-places the label. GetShapes also re-places the label and adds
 * it to the base shapes. When the arrow-head flag is set, the label text is emptied, the body is
 * extended and the first base shape is dropped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    public class VerticalArrow : Arrow
    {
        public string SoilDescription
        {
            get { return _soilDescriptionTextBlock.Text; }
            set { _soilDescriptionTextBlock.Text = value; }
        }

        private bool _arrowHeadVisible;

        private readonly TextBlock _soilDescriptionTextBlock;

        private int _offset;

        private RotateTransform _soilDescriptionRotation;

        private LevelLine _leftBorder;

        private LevelLine _rightBorder;

        private double _textWidth;

        private double _textHeight;

        protected override void SetPosition(double X1, double Y1, double X2, double Y2)
        {
            // The second X is discarded, so every position passed in, including the one from
            // Resize, ends up vertical at X1.
            X2 = X1;
            base.SetPosition(X1, Y1, X2, Y2);
        }

        private void MeasureDescription(TextBlock c)
        {
            // The text is always measured at size 10, whatever FontSize the block currently has,
            // so the fit test and the offsets below use the rotated-size metrics.
            FormattedText formattedText = new FormattedText(c.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(c.FontFamily, c.FontStyle, c.FontWeight, c.FontStretch), 10, c.Foreground);

            _textWidth = formattedText.Width;
            _textHeight = formattedText.Height;
        }

        private void SetSoilDescriptionPosition()
        {
            MeasureDescription(_soilDescriptionTextBlock);

            // The rotated label is used only if the body is longer than the text. For example,
            // Y1=100, Y2=200 and width 60 give Top = 200 - 50 + 30 = 180, with the label centred
            // on the midpoint 150.
            if (Math.Abs(arrowBody.Y2 - arrowBody.Y1) > _textWidth)
            {
                _soilDescriptionTextBlock.FontSize = 10;
                _soilDescriptionTextBlock.RenderTransform = _soilDescriptionRotation;
                _soilDescriptionTextBlock.SetValue(System.Windows.Controls.Canvas.TopProperty,
                                                   Math.Max(arrowBody.Y1, arrowBody.Y2) - Math.Abs(arrowBody.Y1 - arrowBody.Y2) / 2 +
                                                   _textWidth / 2);
                _soilDescriptionTextBlock.SetValue(System.Windows.Controls.Canvas.LeftProperty,
                                                   arrowBody.X1 - _soilDescriptionTextBlock.FontSize - _offset);
            }
            else
            {
                // The label is too long to fit along the body, so it is drawn unrotated at size 8,
                // centred on the midpoint and placed 5 units right of the body.
                _soilDescriptionTextBlock.RenderTransform = null;
                _soilDescriptionTextBlock.FontSize = 8;
                _soilDescriptionTextBlock.SetValue(System.Windows.Controls.Canvas.TopProperty,
                                                   Math.Max(arrowBody.Y1, arrowBody.Y2) - Math.Abs(arrowBody.Y1 - arrowBody.Y2) / 2 -
                                                   _textHeight / 2);
                _soilDescriptionTextBlock.SetValue(System.Windows.Controls.Canvas.LeftProperty, arrowBody.X1 + 5);
            }
        }

        private void SetTextPresentation(string c, SolidColorBrush e)
        {
            // With the arrow head shown, the label is emptied instead of showing the given text.
            if (_arrowHeadVisible)
            {
                _soilDescriptionTextBlock.Text = "";
            }
            else
            {
                _soilDescriptionTextBlock.Text = c;
            }

            _soilDescriptionTextBlock.Foreground = e;
        }

        public void SetOffset(int offset)
        {
            _offset = offset;
        }

        protected override System.Collections.Generic.List<System.Windows.FrameworkElement> GetShapes()
        {
            System.Collections.Generic.List<FrameworkElement> c = base.GetShapes();
            if (_arrowHeadVisible)
            {
                // The base list's first element is dropped when the head flag is set.
                c.RemoveAt(0);
            }

            // The label is positioned from arrowBody before it is added, so the base shapes must
            // already be calculated.
            SetSoilDescriptionPosition();
            c.Add(_soilDescriptionTextBlock);

            return c;
        }

        protected override void CalculateArrow()
        {
            base.CalculateArrow();

            if (_arrowHeadVisible)
            {
                arrowBody.Y2 = arrowBody.Y2 + 2;
            }
        }

        public void Resize()
        {
            // The X2 argument is ignored by the override, and the 2-unit insets keep the arrow
            // inside the borders. CalculateArrow must run before the label is re-placed because
            // that step reads arrowBody.
            SetPosition(_leftBorder.X2 - 5, _leftBorder.YCoord + 2, _rightBorder.X2 + 5, _rightBorder.YCoord - 2);
            CalculateArrow();

            SetSoilDescriptionPosition();
        }
    }
}
