/*
 * Draws a foundation and its labels over the soil profile canvas from formationLine and waterLine,
 * redrawing on every measure pass. Each ReDraw first removes the elements it added last time, then
 * rebuilds them if formationLine.YCoord is above zero and a SoilViewModel is found. The
 * foundation's size comes from the formation line span and from the formation level. A gap line is
 * placed at the column top, and each label takes its colour from its level line.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System;

using GeoSoilProfile.SoilViewer;
using EC7.ViewModels;

namespace EC7.TmpViewer
{
    public class GROViewer : SViewer
    {
        /// <summary>
        /// These elements are kept in fields so that the next ReDraw can remove them; the two
        /// labels are reused rather than recreated.
        /// </summary>
        private FoundationShape foundationShape;
        private GapLine groundLine;
        private TextBlock foundationLabel;
        private TextBlock groundLevelLabel;

        /// <summary>
        /// Measuring rebuilds the drawing, so every size change replaces the previous elements.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            ReDraw();
            return base.MeasureOverride(constraint);
        }

        public void ReDraw()
        {
            // When option 1032 is enabled, ReDraw returns before removing anything, so elements
            // drawn earlier stay on the canvas.
            if (App.LangClientTest.IsOptionEnabled(1032))
                return;

            if (formationLine == null)
                return;

            // Removal comes before the YCoord check, so a formation line at or above zero clears
            // the drawing without rebuilding it.
            if (this.Children.Contains(foundationShape))
                this.Children.Remove(foundationShape);

            if (this.Children.Contains(groundLine))
                this.Children.Remove(groundLine);

            if (this.Children.Contains(foundationLabel))
                this.Children.Remove(foundationLabel);

            if (this.Children.Contains(groundLevelLabel))
                this.Children.Remove(groundLevelLabel);

            if (formationLine.YCoord <= 0)
                return;

            // The DataContext is either a SoilParametersViewModel that wraps a SoilViewModel, or a
            // SoilViewModel itself; with neither, the canvas stays cleared.
            SoilViewModel viewModel = null;
            SoilParametersViewModel spViewModel = this.DataContext as SoilParametersViewModel;
            if (spViewModel != null)
            {
                viewModel = spViewModel.SoilViewModel;
            }
            else
            {
                viewModel = this.DataContext as SoilViewModel;
                if (viewModel == null)
                    return;
            }

            // refresh foundation
            foundationShape = new FoundationShape();
            // For example, X1 20 and X2 220 give a width of 200, so W is 100.
            double width = formationLine.X2 - formationLine.X1;

            foundationShape.StrokeThickness = 1;
            foundationShape.Stroke = Brushes.Black;

            foundationShape.W = width / 2;
            // The column reaches up to 15 pixels from the canvas top; a YCoord of 130 gives a ColH
            // of 115.
            foundationShape.ColH = formationLine.YCoord - 15;

            // Scales the foundation height h by pixels per unit of formation depth, e.g. YCoord
            // 130 and FormationLevel -2 give 50 per unit, so h 0.5 draws 25 high. A zero
            // FormationLevel falls back, as in GROStressViewer, to one unit spanning the drawing
            // height.
            double scale = (formationLine.YCoord - 30) / Math.Abs(viewModel.FormationLevel);
            if (double.IsNaN(scale) || double.IsInfinity(scale))
                scale = formationLine.YCoord - 30;
            foundationShape.H = scale * App.mainProject.Data.Element.ElementModel.FoundationModel.h;

            foundationShape.Point = new Point((formationLine.X1 + formationLine.X2) / 2,
                                              formationLine.YCoord);

            Point pt = foundationShape.Point;
            // These points lie a sixth of W either side of the centre, at the column top: centre
            // 120 and W 100 give X 103.3 and 136.7, with Y 15.
            Point leftPoint = new Point(pt.X - foundationShape.W / 6, pt.Y - foundationShape.ColH);
            Point rightPoint = new Point(pt.X + foundationShape.W / 6, pt.Y - foundationShape.ColH);

            Children.Add(foundationShape);
            // Z-indexes stack the foundation over the gap line, and both over the labels.
            Panel.SetZIndex(foundationShape, 10000);

            groundLine = new GapLine(rightPoint, leftPoint);
            groundLine.RectDimension = 5;
            groundLine.Stroke = Brushes.Black;

            Children.Add(groundLine);
            Panel.SetZIndex(groundLine, 9999);

            if (waterLine != null)
            {
                if (groundLevelLabel == null)
                    groundLevelLabel = new TextBlock();

                groundLevelLabel.Text = App.LangClientTest.GetLocalizatedString(42900);

                // The first Line among the level shapes sets the colour; if there is none, the
                // default foreground is kept.
                foreach (var i in waterLine.GetLevelLineShapes())
                {
                    if (i is Line)
                    {
                        groundLevelLabel.Foreground = ((Line)i).Stroke;
                        break;
                    }
                }

                // These offsets put the label just above the water line, near its right end.
                Canvas.SetTop(groundLevelLabel, waterLine.YCoord - 22);
                Canvas.SetLeft(groundLevelLabel, waterLine.X2 - 27);

                Panel.SetZIndex(groundLevelLabel, 9998);
                Children.Add(groundLevelLabel);
            }

            if (foundationLabel == null)
                foundationLabel = new TextBlock();

            foundationLabel.Text = App.LangClientTest.GetLocalizatedString(42908);

            foreach (var i in formationLine.GetLevelLineShapes())
            {
                if (i is Line)
                {
                    foundationLabel.Foreground = ((Line)i).Stroke;
                    break;
                }
            }

            Canvas.SetTop(foundationLabel, formationLine.YCoord - 22);
            Canvas.SetLeft(foundationLabel, formationLine.X2 - 25);

            Panel.SetZIndex(foundationLabel, 9997);
            Children.Add(foundationLabel);
        }
    }
}
