/*
 * Draws a vertical arrow between two level lines and labels it with a soil description. The
 * constructor and Resize take the endpoints from the level lines, and SetPosition forces both ends
 * onto one x so the arrow stays vertical. PositionLabel depends on MeasureText having just filled
 * textWidth and textHeight. It places the label against the current arrowBody, so CalculateArrow
 * must run first. GetShapes hands the base shapes plus the label to the caller, and drops the
 * first base shape when withoutHead is set.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    public class VerticalArrow : Arrow
    {
        private bool withoutHead;
        private TextBlock descriptionLabel;
        private int xOffset;
        private RotateTransform labelRotation;
        private LevelLine topLevel;
        private LevelLine bottomLevel;
        private double textWidth;
        private double textHeight;

        /// <summary>
        /// the description of the text part of the arrow
        /// </summary>
        public string SoilDescription
        {
            // The setter only changes the text; the label is not moved until the next Resize or
            // GetShapes call.
            get => descriptionLabel.Text;
            set => descriptionLabel.Text = value;
        }

        /// <summary>
        /// An arrow from topLevel down to bottomLevel, labelled with description; offset moves the
        /// upright label left of the arrow, and withoutHead leaves out the first head.
        /// </summary>
        public VerticalArrow(LevelLine topLevel, LevelLine bottomLevel, int offset, string description, ViewerSettings vSettings, bool withoutHead)
            : base(topLevel.X2 - 5d, topLevel.YCoord + 2d, bottomLevel.X2 + 5d, bottomLevel.YCoord - 2d, vSettings)
        {
            this.topLevel = topLevel;
            this.bottomLevel = bottomLevel;
            this.withoutHead = withoutHead;
            xOffset = offset;
            descriptionLabel = new TextBlock();
            // One -90 degree rotation is created here and reused each time the label is turned
            // upright.
            labelRotation = new RotateTransform(-90d);
            // The text and foreground must be set before Resize, because PositionLabel measures
            // the text with that foreground.
            SetDescription(description, vSettings.arrowBrush);
            Resize();
        }

        protected override void SetPosition(double X1, double Y1, double X2, double Y2)
        {
            // X2 is overwritten with X1, so bottomLevel.X2 is ignored; with topLevel.X2 = 200,
            // both ends sit at x = 195.
            X2 = X1;
            base.SetPosition(X1, Y1, X2, Y2);
        }

        /// <summary>
        /// measures the width and height of the label text
        /// </summary>
        private void MeasureText(TextBlock label)
        {
            // The size is always measured at 10 points, whatever FontSize the label has at the
            // moment.
            FormattedText formatted = new FormattedText(label.Text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(label.FontFamily, label.FontStyle, label.FontWeight, label.FontStretch), 10d, label.Foreground);
            textWidth = formatted.Width;
            textHeight = formatted.Height;
        }

        private void PositionLabel()
        {
            MeasureText(descriptionLabel);
            // The label is turned upright only if it fits along the arrow. For example, an arrow
            // from y 102 to 198 is 96 long, so a 40-wide text is rotated.
            if (Math.Abs(arrowBody.Y2 - arrowBody.Y1) > textWidth)
            {
                descriptionLabel.FontSize = 10d;
                descriptionLabel.RenderTransform = labelRotation;
                // The Max minus half-length term is the arrow's midpoint. With the rotation the
                // text runs upward from Top, so adding half the width centres it: midpoint 150 and
                // width 40 give Top 170, and the text spans 130 to 170.
                descriptionLabel.SetValue(Canvas.TopProperty, Math.Max(arrowBody.Y1, arrowBody.Y2) - Math.Abs(arrowBody.Y1 - arrowBody.Y2) / 2d + textWidth / 2d);
                descriptionLabel.SetValue(Canvas.LeftProperty, arrowBody.X1 - descriptionLabel.FontSize - xOffset);
            }
            else
            {
                descriptionLabel.RenderTransform = null;
                descriptionLabel.FontSize = 8d;
                // When the text is too long for the arrow, it stays horizontal, 5 to the right of
                // the arrow, and is centred on the midpoint.
                descriptionLabel.SetValue(Canvas.TopProperty, Math.Max(arrowBody.Y1, arrowBody.Y2) - Math.Abs(arrowBody.Y1 - arrowBody.Y2) / 2d - textHeight / 2d);
                descriptionLabel.SetValue(Canvas.LeftProperty, arrowBody.X1 + 5d);
            }
        }

        private void SetDescription(string text, SolidColorBrush brush)
        {
            // Without a head, the given text is replaced by the fixed text returned for 1354.
            if (withoutHead)
                descriptionLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1354);
            else
                descriptionLabel.Text = text;
            descriptionLabel.Foreground = brush;
        }

        /// <summary>
        /// Sets the x offset to right
        /// </summary>
        public void SetOffset(int offset) => xOffset = offset;

        protected override List<FrameworkElement> GetShapes()
        {
            List<FrameworkElement> c = base.GetShapes();
            if (withoutHead)
                c.RemoveAt(0);
            // The label is repositioned before it is returned, so it matches the current arrow
            // geometry.
            PositionLabel();
            c.Add(descriptionLabel);
            return c;
        }

        protected override void CalculateArrow()
        {
            base.CalculateArrow();
            // This runs after the base calculation and lengthens the body by 2 downward.
            if (withoutHead)
                arrowBody.Y2 += 2d;
        }

        /// <summary>
        /// This method is neccessary to call, if you resize yout arrow to
        /// recalculate the positions for the arrow, the labels, and other graph stuff
        /// </summary>
        public void Resize()
        {
            SetPosition(topLevel.X2 - 5d, topLevel.YCoord + 2d, bottomLevel.X2 + 5d, bottomLevel.YCoord - 2d);
            CalculateArrow();
            PositionLabel();
        }
    }
}
