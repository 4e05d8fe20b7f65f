/*
 * Builds the decorative shapes drawn beside a column of grid points: short leader lines and one
 * arrow and spring at the last point, plus rotated arrow and spring copies at the odd-indexed
 * points. Both methods place the shapes from each point's Canvas.Top, Canvas.Left, Width and
 * Height, so the grid points must already be positioned. The new shapes are appended to the shared
 * lists leaderLines, arrows, springs, maskArrows and maskSprings, and nothing here puts them on a
 * canvas.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        void DrawValues()
        {
            // c is the index of the line just added, which matches only if leaderLines is empty on
            // entry.
            int c = 0;
            // Only odd indices below Count - 1 get a line, and the last point never does; with 7
            // points, e runs 1, 3, 5.
            for (var e = 1; e < gridPoints.Count - 1; e += 2)
            {
                Line line = new Line();
                // Y1 and Y2 are equal, so the line is horizontal through the point's vertical
                // centre.
                line.Y1 = (double)gridPoints[e].GetValue(Canvas.TopProperty) + gridPoints[e].Height / 2 + 0.05;
                line.Y2 = (double)gridPoints[e].GetValue(Canvas.TopProperty) + gridPoints[e].Height / 2 + 0.05;
                line.X1 = (double)gridPoints[e].GetValue(Canvas.LeftProperty) + gridPoints[e].Width;
                // The line starts at the point's right edge and runs 51 units to the right.
                line.X2 = (double)gridPoints[e].GetValue(Canvas.LeftProperty) + gridPoints[e].Width + 51;
                line.SetValue(Shape.StrokeProperty, viewerSettings.chartTextBrush);
                line.StrokeThickness = 1;
                leaderLines.Add(line);
                leaderLines[c].SetValue(Panel.ZIndexProperty, 100);
                c++;
            }

            // Enumerable.Last throws InvalidOperationException when gridPoints is empty.
            var lastEllipse = gridPoints.Last();

            var polygon = new Polygon();
            polygon.Points = arrowTriangle.Points;
            polygon.Fill = arrowTriangle.Fill;
            polygon.StrokeThickness = 0;
            arrows.Add(polygon);
            arrows.Last().SetValue(Panel.ZIndexProperty, 100);
            arrows.Last().SetValue(Canvas.TopProperty, (double)lastEllipse.GetValue(Canvas.TopProperty) + lastEllipse.Height / 2 + 0.5);
            arrows.Last().SetValue(Canvas.LeftProperty, (double)lastEllipse.GetValue(Canvas.LeftProperty) + lastEllipse.Width);

            Polyline polyLine = new Polyline();
            polyLine.Points = springLine.Points;
            polyLine.Stroke = springLine.Stroke;
            polyLine.StrokeThickness = springLine.StrokeThickness;
            springs.Add(polyLine);
            springs.Last().SetValue(Panel.ZIndexProperty, 100);
            springs.Last().SetValue(Canvas.TopProperty, (double)lastEllipse.GetValue(Canvas.TopProperty) + lastEllipse.Height / 2 + 0.5);
            // The spring sits one unit further right than the arrow placed above.
            springs.Last().SetValue(Canvas.LeftProperty, (double)lastEllipse.GetValue(Canvas.LeftProperty) + lastEllipse.Width + 1);
        }

        void DrawMaskLine()
        {
            // One rotation instance is shared by every mask arrow and spring.
            var rt = new RotateTransform(90);

            // Unlike DrawValues, the last index counts too; with 6 points, i runs 1, 3, 5 while z
            // runs 0, 1, 2.
            for (int z = 0, i = 1; i < gridPoints.Count; z++, i += 2)
            {
                Polygon polygon = new Polygon();
                polygon.Points = arrowTriangle.Points;
                polygon.Fill = arrowTriangle.Fill;
                polygon.StrokeThickness = arrowTriangle.StrokeThickness;
                polygon.RenderTransform = rt;
                maskArrows.Add(polygon);
                maskArrows[z].SetValue(Panel.ZIndexProperty, 100);
                maskArrows[z].SetValue(Canvas.TopProperty, (double)gridPoints[i].GetValue(Canvas.TopProperty) +
                                      gridPoints[i].Height / 2 + 0.5);
                maskArrows[z].SetValue(Canvas.LeftProperty, (double)gridPoints[i].GetValue(Canvas.LeftProperty) +
                                      gridPoints[i].Width - 10);

                var polyLine = new Polyline();
                polyLine.Points = springZigzag.Points;
                polyLine.Stroke = springZigzag.Stroke;
                polyLine.StrokeThickness = springZigzag.StrokeThickness;
                polyLine.RenderTransform = rt;
                maskSprings.Add(polyLine);
                // Z-index 200 draws each spring above its arrow at 100, since both start 10 units
                // left of the point's right edge.
                maskSprings[z].SetValue(Panel.ZIndexProperty, 200);
                maskSprings[z].SetValue(Canvas.TopProperty, (double)gridPoints[i].GetValue(Canvas.TopProperty) +
                                      gridPoints[i].Height / 2 + 0.5);
                maskSprings[z].SetValue(Canvas.LeftProperty, (double)gridPoints[i].GetValue(Canvas.LeftProperty) +
                                      gridPoints[i].Width - 10);
            }
        }

    }
}
