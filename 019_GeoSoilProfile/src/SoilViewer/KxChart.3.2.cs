/*
 * Draws arrow and spring markers on a canvas next to the grid point ellipses, copying shape data
 * and brushes from the arrowTriangle and springLine templates. PlaceLayerMarkers adds one arrow
 * and one spring per odd-indexed grid point. AddBottomArrow stacks a rotated arrow and line under
 * the last grid point, then a tilted pointer and endMarkerPath further below.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
	public partial class KxChart
	{
		private void PlaceLayerMarkers()
		{
			// The lists are indexed from zero, so arrows and springs must be empty on entry for
			// this index to reach the shapes just added.
			int markerIndex = 0;
			// Only odd indices are used, so five grid points give markers at indices 1 and 3.
			for (int pointIndex = 1; pointIndex < this.gridPoints.Count; pointIndex += 2)
			{
				Ellipse point = this.gridPoints[pointIndex];
				this.arrows.Add(new Polygon
				{
					Points = this.arrowTriangle.Points,
					Fill = this.arrowTriangle.Fill,
					StrokeThickness = 0.0
				});
				this.arrows[markerIndex].SetValue(Panel.ZIndexProperty, 100);
				// Centres the arrow vertically on the point: a point at top 40 with height 10
				// gives top 45.5.
				Canvas.SetTop(this.arrows[markerIndex], Canvas.GetTop(point) + point.Height / 2.0 + 0.5);
				Canvas.SetLeft(this.arrows[markerIndex], Canvas.GetLeft(point) + point.Width);
				this.springs.Add(new Polyline
				{
					Points = this.springLine.Points,
					Stroke = this.springLine.Stroke,
					StrokeThickness = this.springLine.StrokeThickness
				});
				this.springs[markerIndex].SetValue(Panel.ZIndexProperty, 100);
				Canvas.SetTop(this.springs[markerIndex], Canvas.GetTop(point) + point.Height / 2.0 + 0.5);
				// The spring sits one unit right of its arrow.
				Canvas.SetLeft(this.springs[markerIndex], Canvas.GetLeft(point) + point.Width + 1.0);
				markerIndex++;
			}
		}

		private void AddBottomArrow()
		{
			this.arrows.Add(new Polygon
			{
				Points = this.arrowTriangle.Points,
				Fill = this.arrowTriangle.Fill,
				StrokeThickness = this.arrowTriangle.StrokeThickness
			});
			this.springs.Add(new Polyline
			{
				Points = this.springLine.Points,
				Stroke = this.springLine.Stroke,
				StrokeThickness = this.springLine.StrokeThickness
			});

			// Last() throws if gridPoints is empty.
			Ellipse lastPoint = this.gridPoints.Last();
			Polygon arrowHead = this.arrows.Last();
			Polyline arrowLine = this.springs.Last();

			arrowHead.SetValue(Panel.ZIndexProperty, 100);
			Canvas.SetTop(arrowHead, Canvas.GetTop(lastPoint) + lastPoint.Height);
			Canvas.SetLeft(arrowHead, Canvas.GetLeft(lastPoint) + lastPoint.Width / 2.0 + 0.5);
			// The line's z-index of 200 keeps it above the arrow head at 100.
			arrowLine.SetValue(Panel.ZIndexProperty, 200);
			Canvas.SetTop(arrowLine, Canvas.GetTop(lastPoint) + lastPoint.Height);
			Canvas.SetLeft(arrowLine, Canvas.GetLeft(lastPoint) + lastPoint.Width / 2.0 + 0.5);

			// The head and line share one 90-degree rotation, turning them from horizontal to
			// vertical.
			RotateTransform rotation = new RotateTransform(90.0);
			arrowHead.RenderTransform = rotation;
			arrowLine.RenderTransform = rotation;

			this.arrows.Add(new Polygon
			{
				Points = this.arrowTriangle.Points,
				Fill = this.arrowTriangle.Fill,
				StrokeThickness = 0.0
			});
			this.endMarkerPath.StrokeThickness = 1.0;
			this.endMarkerPath.Stroke = this.arrowTriangle.Fill;
			this.endMarkerPath.Data = Geometry.Parse(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(972));

			Polygon pointer = this.arrows.Last();
			pointer.SetValue(Panel.ZIndexProperty, 100);
			Canvas.SetTop(pointer, Canvas.GetTop(lastPoint) + lastPoint.Height + 15.0);
			Canvas.SetLeft(pointer, Canvas.GetLeft(lastPoint) + lastPoint.Width / 2.0 + 0.5 - 14.0);
			// The pointer shares endMarkerPath's position, 15 below and 14 left of the point's
			// centre.
			pointer.RenderTransform = new RotateTransform(66.5);

			this.endMarkerPath.SetValue(Panel.ZIndexProperty, 100);
			Canvas.SetTop(this.endMarkerPath, Canvas.GetTop(lastPoint) + lastPoint.Height + 15.0);
			Canvas.SetLeft(this.endMarkerPath, Canvas.GetLeft(lastPoint) + lastPoint.Width / 2.0 + 0.5 - 14.0);
		}
	}
}
