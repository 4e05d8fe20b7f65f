/*
 * Builds arrow and spring marker shapes and positions them on the chart canvas relative to the
 * ellipses in gridPoints, reading each ellipse's Canvas.Top and Canvas.Left. New shapes copy
 * points, fill and stroke from the arrowTriangle and springLine templates and are appended to the
 * shared arrows and springs lists. PlaceSegmentMarkers marks alternate grid points, and
 * PlaceEndMarkers marks the last grid point and also positions and styles endMarkerPath.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        /// <summary>
        /// Adds one arrow and one spring beside every odd-indexed grid point (1, 3, 5, …), so 6
        /// points get 3 pairs and 5 points get 2.
        /// </summary>
        private void PlaceSegmentMarkers()
        {
            // When this call returns true, no markers are added.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(108))
            {
                return;
            }

            // Positions are written to arrows[index] and springs[index], which are the shapes just
            // added only if both lists are empty on entry.
            int index = 0;
            for (int j = 1; j < gridPoints.Count; j += 2)
            {
                arrows.Add(new Polygon
                {
                    Points = arrowTriangle.Points,
                    Fill = arrowTriangle.Fill,
                    StrokeThickness = 0d
                });
                arrows[index].SetValue(Panel.ZIndexProperty, 100);
                // The arrow's top sits half a point-height down plus 0.5, and it starts at the
                // point's right edge. For example, Top 40, Height 10, Left 100, Width 10 gives Top
                // 45.5 and Left 110.
                arrows[index].SetValue(Canvas.TopProperty,
                    (double)gridPoints[j].GetValue(Canvas.TopProperty) +
                    gridPoints[j].Height / 2d + 0.5d);
                arrows[index].SetValue(Canvas.LeftProperty,
                    (double)gridPoints[j].GetValue(Canvas.LeftProperty) +
                    gridPoints[j].Width);

                springs.Add(new Polyline
                {
                    Points = springLine.Points,
                    Stroke = springLine.Stroke,
                    StrokeThickness = springLine.StrokeThickness
                });
                springs[index].SetValue(Panel.ZIndexProperty, 100);
                springs[index].SetValue(Canvas.TopProperty,
                    (double)gridPoints[j].GetValue(Canvas.TopProperty) +
                    gridPoints[j].Height / 2d + 0.5d);
                // The spring sits 1 unit further right than its arrow.
                springs[index].SetValue(Canvas.LeftProperty,
                    (double)gridPoints[j].GetValue(Canvas.LeftProperty) +
                    gridPoints[j].Width + 1d);
                index++;
            }
        }

        /// <summary>
        /// gridPoints must be non-empty, since Last() throws on an empty sequence.
        /// </summary>
        private void PlaceEndMarkers()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(112))
            {
                return;
            }

            Ellipse last = gridPoints.Last();

            arrows.Add(new Polygon
            {
                Points = arrowTriangle.Points,
                Fill = arrowTriangle.Fill,
                StrokeThickness = arrowTriangle.StrokeThickness
            });
            springs.Add(new Polyline
            {
                Points = springLine.Points,
                Stroke = springLine.Stroke,
                StrokeThickness = springLine.StrokeThickness
            });

            arrows.Last().SetValue(Panel.ZIndexProperty, 100);
            arrows.Last().SetValue(Canvas.TopProperty,
                (double)last.GetValue(Canvas.TopProperty) + last.Height);
            arrows.Last().SetValue(Canvas.LeftProperty,
                (double)last.GetValue(Canvas.LeftProperty) + last.Width / 2d + 0.5d);

            // Z-index 200 draws this spring above the arrow at the same spot.
            springs.Last().SetValue(Panel.ZIndexProperty, 200);
            springs.Last().SetValue(Canvas.TopProperty,
                (double)last.GetValue(Canvas.TopProperty) + last.Height);
            springs.Last().SetValue(Canvas.LeftProperty,
                (double)last.GetValue(Canvas.LeftProperty) + last.Width / 2d + 0.5d);

            // One transform instance turns both shapes 90 degrees clockwise about their top-left
            // corners, which default to the anchor at the bottom centre of the last point.
            RotateTransform rotateTransform = new RotateTransform(90d);
            arrows.Last().RenderTransform = rotateTransform;
            springs.Last().RenderTransform = rotateTransform;

            // The second end arrow is not rotated by the 90-degree transform above.
            arrows.Add(new Polygon
            {
                Points = arrowTriangle.Points,
                Fill = arrowTriangle.Fill,
                StrokeThickness = 0d
            });

            endMarkerPath.StrokeThickness = 1;
            endMarkerPath.Stroke = arrowTriangle.Fill;
            endMarkerPath.Data = Geometry.Parse(
                OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(972));

            arrows.Last().SetValue(Panel.ZIndexProperty, 100);
            // This arrow and endMarkerPath share an anchor 15 below the point's bottom and 14 left
            // of its horizontal centre.
            arrows.Last().SetValue(Canvas.TopProperty,
                (double)last.GetValue(Canvas.TopProperty) + last.Height + 15d);
            arrows.Last().SetValue(Canvas.LeftProperty,
                (double)last.GetValue(Canvas.LeftProperty) + last.Width / 2d + 0.5d - 14d);

            // Only the second arrow gets the 66.5-degree tilt; endMarkerPath keeps its parsed
            // geometry unrotated.
            RotateTransform tiltTransform = new RotateTransform(66.5);
            arrows.Last().RenderTransform = tiltTransform;

            endMarkerPath.SetValue(Panel.ZIndexProperty, 100);
            endMarkerPath.SetValue(Canvas.TopProperty,
                (double)last.GetValue(Canvas.TopProperty) + last.Height + 15d);
            endMarkerPath.SetValue(Canvas.LeftProperty,
                (double)last.GetValue(Canvas.LeftProperty) + last.Width / 2d + 0.5d - 14d);
        }
    }
}
