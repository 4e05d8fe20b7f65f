using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        /// <summary>
        /// Method repainting chart, calculates all points first and then rearanges canvas
        /// </summary>
        /// <param name="maxPixelWidth">Maximum width of the viewer window in pixels</param>
        /// <param name="viewerSegmentation">Number of pixels equaling 1m in viewer</param>
        /// <param name="mainLevelLines">List of the level lines - KxChart requires it repaints also level lines</param>
        public void Resize(double maxPixelWidth, double viewerSegmentation, List<LevelLine> mainLevelLines)
        {
            // Read before the recalculation below, so DrawLen gets the value as it stood on entry
            // to Resize.
            var tmpLevel = this.valueScale;

            // Stored negated, so 50 pixels per metre is kept as -50.
            this.depthScale = -viewerSegmentation;
            this.chartMaxWidth = maxPixelWidth;

            //dont calulate anything if any of subsequent results is NaN
            bool noNaN = true;
            for (int i = 0; i < firstAxisResults.Count; i++)
                if (double.IsNaN(firstAxisResults[i].Kxx))
                {
                    noNaN = false;
                    break;
                }

            // The scale fields set above stay updated even when this returns, but nothing is
            // redrawn.
            if (!noNaN) return;


            //calculate maximum values
            CalculateMaxScaleValue();
            // A value of zero or less skips all drawing, as the NaN case does.
            if (this.valueScale > 0)
            {
                PositionAxisLines();
                PositionGridPoints();

                // Height spans the first to the last element's top, plus 1.5: tops 10 and 210 give
                // 201.5. An empty list throws here.
                this.zeroLineBar.Height = (double)this.gridPoints.Last().GetValue(Canvas.TopProperty) 
                    - (double)this.gridPoints[0].GetValue(Canvas.TopProperty) + 1.5;
                this.zeroLineBar.SetValue(Canvas.LeftProperty, this.firstAxisLine.X1 - 4.5);
                this.zeroLineBar.SetValue(Canvas.TopProperty, (double)this.gridPoints[0].GetValue(Canvas.TopProperty) + 1.5);

                //draw th horizontal lines
                ChangeCrvLines();
                ChangeScaleLines();
                UpdateLevelLines(mainLevelLines);

                UpdateDepthLabels();
                UpdateObservedValueLabels();
                UpdateMeasuredLines(mainLevelLines, tmpLevel);
                ReMapLevels();
            }
        }
    }
}
