/*
 * Builds WPF shapes and positions them on a Canvas beside the grid-point elements, using the
 * top-left, width and height of each point. AddChart adds a horizontal leader line for odd-indexed
 * points and one arrow and spring at the last point. AddChartLabel adds an arrow and zigzag
 * spring, each rotated 90 degrees, at every odd-indexed point. Both only append the new shapes to
 * shared lists, copying brushes and geometry from template shapes.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        private void AddChart()
        {
            // The indexer below reaches the line just added only when leaderLines starts empty.
            int lineIndex = 0;
            // The bound skips the last point; with 6 points, i takes 1 and 3, giving two lines.
            for (int i = 1; i < gridPoints.Count - 1; i += 2)
            {
                Line line = new Line();
                // Both ends share one Y, so the line is horizontal at the point's vertical middle.
                line.Y1 = Canvas.GetTop(gridPoints[i]) + gridPoints[i].Height / 2 + 0.05;
                line.Y2 = Canvas.GetTop(gridPoints[i]) + gridPoints[i].Height / 2 + 0.05;
                line.X1 = Canvas.GetLeft(gridPoints[i]) + gridPoints[i].Width;
                // The line starts at the point's right edge and runs 51 units to the right.
                line.X2 = Canvas.GetLeft(gridPoints[i]) + gridPoints[i].Width + 51;
                line.Stroke = viewerSettings.chartTextBrush;
                line.StrokeThickness = 1;
                leaderLines.Add(line);
                leaderLines[lineIndex].SetValue(Panel.ZIndexProperty, 100);
                lineIndex++;
            }

            // One arrow and one spring mark the last grid point, whether its index is odd or even.
            Polygon polygon = new Polygon();
            polygon.Fill = arrowTriangle.Fill;
            polygon.Stroke = arrowTriangle.Stroke;
            polygon.StrokeThickness = 0;
            arrows.Add(polygon);
            arrows.Last().SetValue(Panel.ZIndexProperty, 100);
            // Enumerable.Last throws on an empty sequence, so gridPoints must hold at least one
            // element.
            Canvas.SetTop(arrows.Last(), Canvas.GetTop(gridPoints.Last()) + gridPoints.Last().Height / 2 + 0.5);
            Canvas.SetLeft(arrows.Last(), Canvas.GetLeft(gridPoints.Last()) + gridPoints.Last().Width);

            Polyline polyline = new Polyline();
            polyline.Points = springLine.Points;
            polyline.Stroke = springLine.Stroke;
            polyline.StrokeThickness = springLine.StrokeThickness;
            springs.Add(polyline);
            springs.Last().SetValue(Panel.ZIndexProperty, 100);
            Canvas.SetTop(springs.Last(), Canvas.GetTop(gridPoints.Last()) + gridPoints.Last().Height / 2 + 0.5);
            Canvas.SetLeft(springs.Last(), Canvas.GetLeft(gridPoints.Last()) + gridPoints.Last().Width + 1);
        }

        private void AddChartLabel()
        {
            // One transform instance serves every shape below, so changing it turns all of them.
            RotateTransform rotateTransform = new RotateTransform(90);
            int labelIndex = 0;
            // Unlike AddChart, the bound reaches the last point; with 6 points, i takes 1, 3 and
            // 5.
            for (int i = 1; i < gridPoints.Count; i += 2)
            {
                Polygon polygon = new Polygon();
                polygon.Fill = arrowTriangle.Fill;
                polygon.Stroke = arrowTriangle.Stroke;
                polygon.StrokeThickness = arrowTriangle.StrokeThickness;
                polygon.RenderTransform = rotateTransform;
                maskArrows.Add(polygon);
                maskArrows[labelIndex].SetValue(Panel.ZIndexProperty, 100);
                Canvas.SetTop(maskArrows[labelIndex], Canvas.GetTop(gridPoints[i]) + gridPoints[i].Height / 2 + 0.5);
                // The shift of 10 to the left places the shape just inside the point's right edge.
                Canvas.SetLeft(maskArrows[labelIndex], Canvas.GetLeft(gridPoints[i]) + gridPoints[i].Width - 10);

                Polyline polyline = new Polyline();
                polyline.Points = springZigzag.Points;
                polyline.Stroke = springZigzag.Stroke;
                polyline.StrokeThickness = springZigzag.StrokeThickness;
                polyline.RenderTransform = rotateTransform;
                maskSprings.Add(polyline);
                // A Z-index of 200 draws the zigzag above the mask arrows set to 100.
                maskSprings[labelIndex].SetValue(Panel.ZIndexProperty, 200);
                Canvas.SetTop(maskSprings[labelIndex], Canvas.GetTop(gridPoints[i]) + gridPoints[i].Height / 2 + 0.5);
                Canvas.SetLeft(maskSprings[labelIndex], Canvas.GetLeft(gridPoints[i]) + gridPoints[i].Width - 10);

                labelIndex++;
            }
        }
    }
}
