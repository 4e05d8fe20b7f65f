using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
	public partial class KxChart
	{
		/// <summary>
		/// Adds a filled marker and a connector line for every second point (indices 1, 3, 5, ...).
		/// The nth added pair belongs to point 2n+1, so 5 points give markers for points 1 and 3.
		/// </summary>
		private void PlaceLayerMarkers()
		{
			// Indexes into the shape lists, so it assumes they are empty when this runs. Otherwise
			// markerIndex would address shapes added earlier.
			int markerIndex = 0;
			for (int pointIndex = 1; pointIndex < this.AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count; pointIndex += 2)
			{
				Ellipse point = this.AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[pointIndex];
				this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(new Polygon
				{
					Points = this.BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points,
					Fill = this.BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill,
					StrokeThickness = 0.0
				});
				this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL[markerIndex].SetValue(Panel.ZIndexProperty, 100);
				// Half the point's height moves the marker to its vertical centre, plus half a
				// pixel. A point at top 40 with height 10 gives 45.5.
				Canvas.SetTop(this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL[markerIndex], Canvas.GetTop(point) + point.Height / 2.0 + 0.5);
				Canvas.SetLeft(this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL[markerIndex], Canvas.GetLeft(point) + point.Width);
				this.FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Add(new Polyline
				{
					Points = this.CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points,
					Stroke = this.CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Stroke,
					StrokeThickness = this.CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.StrokeThickness
				});
				this.FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC[markerIndex].SetValue(Panel.ZIndexProperty, 100);
				Canvas.SetTop(this.FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC[markerIndex], Canvas.GetTop(point) + point.Height / 2.0 + 0.5);
				// The line starts one pixel further right than the marker, at the point's right
				// edge plus 1.
				Canvas.SetLeft(this.FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC[markerIndex], Canvas.GetLeft(point) + point.Width + 1.0);
				markerIndex++;
			}
		}

		/// <summary>
		/// Last() throws if there are no points, so at least one point must exist.
		/// </summary>
		private void AddBottomArrow()
		{
			this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(new Polygon
			{
				Points = this.BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points,
				Fill = this.BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill,
				StrokeThickness = this.BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.StrokeThickness
			});
			this.FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Add(new Polyline
			{
				Points = this.CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points,
				Stroke = this.CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Stroke,
				StrokeThickness = this.CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.StrokeThickness
			});

			Ellipse lastPoint = this.AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last();
			// Last() picks up the shapes added just above, so these two Adds must come before it.
			Polygon arrowHead = this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last();
			Polyline arrowLine = this.FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last();

			arrowHead.SetValue(Panel.ZIndexProperty, 100);
			Canvas.SetTop(arrowHead, Canvas.GetTop(lastPoint) + lastPoint.Height);
			Canvas.SetLeft(arrowHead, Canvas.GetLeft(lastPoint) + lastPoint.Width / 2.0 + 0.5);
			arrowLine.SetValue(Panel.ZIndexProperty, 200);
			Canvas.SetTop(arrowLine, Canvas.GetTop(lastPoint) + lastPoint.Height);
			Canvas.SetLeft(arrowLine, Canvas.GetLeft(lastPoint) + lastPoint.Width / 2.0 + 0.5);

			// One RotateTransform is shared by the head and the line, so both turn 90 degrees
			// about their own origin and stay aligned below the point.
			RotateTransform rotation = new RotateTransform(90.0);
			arrowHead.RenderTransform = rotation;
			arrowLine.RenderTransform = rotation;

			this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(new Polygon
			{
				Points = this.BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points,
				Fill = this.BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill,
				StrokeThickness = 0.0
			});
			this.FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.StrokeThickness = 1.0;
			this.FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.Stroke = this.BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill;
			this.FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.Data = Geometry.Parse(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(972));

			// This is the polygon added just above, not the arrow head, which is now second to
			// last.
			Polygon pointer = this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last();
			pointer.SetValue(Panel.ZIndexProperty, 100);
			Canvas.SetTop(pointer, Canvas.GetTop(lastPoint) + lastPoint.Height + 15.0);
			// The pointer and the path share an offset of 15 down and 14 left of the point's
			// horizontal centre, so they overlap.
			Canvas.SetLeft(pointer, Canvas.GetLeft(lastPoint) + lastPoint.Width / 2.0 + 0.5 - 14.0);
			pointer.RenderTransform = new RotateTransform(66.5);

			this.FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB.SetValue(Panel.ZIndexProperty, 100);
			Canvas.SetTop(this.FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB, Canvas.GetTop(lastPoint) + lastPoint.Height + 15.0);
			Canvas.SetLeft(this.FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB, Canvas.GetLeft(lastPoint) + lastPoint.Width / 2.0 + 0.5 - 14.0);
		}
	}
}
