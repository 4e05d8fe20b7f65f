/*
 * Redraws the chart for a new canvas width and soil-profile segmentation. It stores the new scales
 * and skips all drawing if any first-axis result has a NaN Kxx. Otherwise it recomputes the value
 * limits and, only if the value scale is positive, redraws every layer in a fixed sequence.
 */
using BIMCommonUtils;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
namespace GeoSoilProfile.SoilViewer
{
	public partial class KxChart
	{
		/// <summary>
		/// Graph updating
		/// </summary>
		/// <param name="maxPixelWidth">Max width of graph canvas</param>
		/// <param name="viewerSegmentation">Segmentation of soil profile</param>
		/// <param name="mainLevelLines">Level lines from parent control</param>
		public void Resize(double maxPixelWidth, double viewerSegmentation, List<LevelLine> mainLevelLines)
		{
			if (Constants.isTrue(148))
			{
				// Keeps the value scale from before ComputeSourceLimits, so DrawOwnLevels receives
				// the previous scale rather than the recomputed one.
				double num = this.valueScale;
				this.depthScale = -viewerSegmentation;
				this.chartMaxWidth = maxPixelWidth;
				bool flag = true;
				for (int index = 0; index < this.firstAxisResults.Count; ++index)
				{
					if (double.IsNaN(this.firstAxisResults[index].Kxx))
					{
						flag = false;
						break;
					}
				}
				if (flag)
				{
					this.ComputeSourceLimits();
					// A zero or negative scale leaves the canvas as it was.
					if (this.valueScale > 0.0)
					{
						this.DrawGround();
						this.DrawvLines();
						this.DrawhLines();
						this.DrawAxes();
						// The bar spans the first through last grid point tops plus 1.5 pixels, so
						// gridPoints must be non-empty here.
						this.zeroLineBar.Height = (double) this.gridPoints.Last().GetValue(System.Windows.Controls.Canvas.TopProperty) - (double) this.gridPoints[0].GetValue(System.Windows.Controls.Canvas.TopProperty) + 1.5;
						System.Windows.Controls.Canvas.SetLeft(this.zeroLineBar, this.firstAxisLine.X1 - 4.5);
						System.Windows.Controls.Canvas.SetTop(this.zeroLineBar, (double) this.gridPoints[0].GetValue(System.Windows.Controls.Canvas.TopProperty) + 1.5);
						this.DrawXValues();
						this.DrawZValues();
						this.DrawLevels(mainLevelLines);
						this.DrawMaxPolyline();
						this.DrawAccPolyline();
						this.DrawOwnLevels(mainLevelLines, num);
						this.DrawAxesTags();
					}
				}
			}
		}
	}
}
