/*
 * Builds and repositions the chart's text labels and horizontal lines on a WPF canvas, reading
 * positions from the already laid-out curve lines, grid points and axis lines. Results are handled
 * in pairs: each curve line is matched to one pair of entries in firstAxisResults, and label
 * values come from GetResultValue. Each Create method appends new TextBlocks or LevelLines to
 * shared lists. Its Update method then moves the same items by index without rebuilding them, so
 * it must only run after Create and while the counts are unchanged. DrawChart picks the marker
 * drawing by chart mode.
 */
using BIMCommonUtils.Converters.Units;
using GeoCommonUtils;
using GeoSoilProfile.SoilViewer.Resource;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        #region CREATION OF CHART ELEMENTS
        private void UpdateMeasuredLines(List<LevelLine> mainLevelLines, double previousValueScale)
        {
            // The vertical spacing per key is 3% of the last main level's Y, so a last YCoord of
            // 200 gives 6 per key unit, and key 5 falls 30 below the zero line.
            double stepPerKeyUnit = 0.03 * mainLevelLines.Last().YCoord;

            double zeroLineTop = ((double)zeroLineBar.GetValue(Canvas.TopProperty) + 0.25);

            int lineIndex = 0;
            // backgroundLines is filled by position in this enumeration order, so it needs at
            // least as many lines as there are entries; setting Y1 and Y2 to the same value keeps
            // each line horizontal.
            foreach (var item in backgroundValuesByStep)
            {
                backgroundLines[lineIndex].Y1 = zeroLineTop + stepPerKeyUnit * item.Key;
                backgroundLines[lineIndex].X2 = firstAxisX + 0.5 + item.Value / valueScale;
                backgroundLines[lineIndex].Y2 = zeroLineTop + stepPerKeyUnit * item.Key;
                lineIndex++;
            }
        }

        private void CreateDepthLabels()
        {
            int labelIndex = 0;
            // One end label per result pair, placed on that pair's curve line; stopping at Count -
            // 1 drops an unpaired last entry, so 6 results give labels for i = 0, 2, 4 and 5
            // results give only two.
            for (int i = 0; i < firstAxisResults.Count - 1; i += 2)
            {
                segmentEndLabels.Add(new TextBlock { Text = GetResultValue(i + 1).ToDisplay(chartUnits.RobotCoefficientOfSubgradeReactionByLength), Foreground = viewerSettings.chartTextBrush, FontSize = 10.0 });
                segmentEndLabels[labelIndex].SetValue(Panel.ZIndexProperty, 100);
                // End labels sit 13 above the line and start labels sit on it, so both values can
                // appear at one depth without overlapping.
                segmentEndLabels[labelIndex].SetValue(Canvas.TopProperty, curveLines[labelIndex].Y1 - 13.0);
                segmentEndLabels[labelIndex].SetValue(Canvas.LeftProperty, curveLines[labelIndex].X1 + 8.0);
                labelIndex++;
            }

            segmentStartLabels.Add(new TextBlock { Text = GetResultValue(0).ToDisplay(chartUnits.RobotCoefficientOfSubgradeReactionByLength), Foreground = viewerSettings.chartTextBrush, FontSize = 10.0 });
            segmentStartLabels[0].SetValue(Panel.ZIndexProperty, 100);
            segmentStartLabels[0].SetValue(Canvas.TopProperty, curveLines[0].Y1);
            segmentStartLabels[0].SetValue(Canvas.LeftProperty, curveLines[0].X1 + 8.0);

            labelIndex = 1;
            int lineIndex = 1;
            startLabelValuesByLine.Clear();
            // The start of each later pair is labelled only when it differs exactly from the
            // previous pair's end value, which avoids a duplicate label where the values are
            // continuous.
            for (int j = 2; j < firstAxisResults.Count - 1; j += 2)
            {
                double startValue = GetResultValue(j);
                if (startValue != GetResultValue(j - 1))
                {
                    segmentStartLabels.Add(new TextBlock { Text = startValue.ToDisplay(chartUnits.RobotCoefficientOfSubgradeReactionByLength), Foreground = viewerSettings.chartTextBrush, FontSize = 10.0 });
                    segmentStartLabels[labelIndex].SetValue(Panel.ZIndexProperty, 100);
                    segmentStartLabels[labelIndex].SetValue(Canvas.TopProperty, curveLines[lineIndex].Y1);
                    segmentStartLabels[labelIndex].SetValue(Canvas.LeftProperty, curveLines[lineIndex].X1 + 8.0);
                    // Records which curve line got a start label, since labelIndex and lineIndex
                    // drift apart once a label is skipped; UpdateDepthLabels uses this map to find
                    // the line again.
                    startLabelValuesByLine.Add(lineIndex, startValue);
                    labelIndex++;
                }

                lineIndex++;
            }
        }

        private void UpdateDepthLabels()
        {
            int labelIndex = 0;
            for (int i = 0; i < firstAxisResults.Count - 1; i += 2)
            {
                segmentEndLabels[labelIndex].SetValue(Canvas.TopProperty, curveLines[labelIndex].Y1 - 13.0);
                segmentEndLabels[labelIndex].SetValue(Canvas.LeftProperty, curveLines[labelIndex].X1 + 8.0);
                labelIndex++;
            }

            segmentStartLabels[0].SetValue(Canvas.TopProperty, curveLines[0].Y1);
            segmentStartLabels[0].SetValue(Canvas.LeftProperty, curveLines[0].X1 + 8.0);

            labelIndex = 1;
            // Start labels are matched to map entries by position, starting at 1 because label 0
            // is handled above.
            foreach (var item in startLabelValuesByLine)
            {
                segmentStartLabels[labelIndex].SetValue(Canvas.TopProperty, curveLines[item.Key].Y1);
                segmentStartLabels[labelIndex].SetValue(Canvas.LeftProperty, curveLines[item.Key].X1 + 8.0);
                labelIndex++;
            }
        }

        private void CreateLevelLines(List<LevelLine> mainLevelLines)
        {
            int pointIndex = 0;
            for (int i = 0; i < curveLines.Count; i++)
            {
                if (IsNotMainLevel(i, mainLevelLines))
                {
                    // When not metric, Z is divided by 0.3048, so Z 3.0 shows as 9.843.
                    chartLevelLines.Add(new LevelLine(30.0, firstAxisLine.X1, curveLines[i].Y1, ProjectProperties.GetThis.IsMetricStructureDimension ? firstAxisResults[pointIndex].Z.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture.NumberFormat) : (firstAxisResults[pointIndex].Z / 0.3048).ToString("0.000", System.Globalization.CultureInfo.CurrentCulture.NumberFormat), viewerSettings));
                }

                // pointIndex moves on even for skipped lines so that it stays at 2 × i, the first
                // result of line i's pair.
                pointIndex += 2;
            }
        }

        private void UpdateLevelLines(List<LevelLine> mainLevelLines)
        {
            int levelLineIndex = 0;
            for (int i = 0; i < curveLines.Count; i++)
            {
                if (IsNotMainLevel(i, mainLevelLines))
                {
                    // Level lines are matched by creation order, which holds only if the same
                    // curve lines are still off the main levels as when they were created.
                    chartLevelLines[levelLineIndex].SetPosition(chartLevelLines[levelLineIndex].X1, curveLines[i].Y1, firstAxisLine.X1, curveLines[i].Y1);
                    levelLineIndex++;
                }
            }
        }

        /// <summary>
        /// Compares Y values exactly; with an empty main list every line counts as not main.
        /// </summary>
        private bool IsNotMainLevel(int lineIndex, List<LevelLine> mainLevelLines)
        {
            for (int i = 0; i < mainLevelLines.Count; i++)
            {
                if (curveLines[lineIndex].Y1 == mainLevelLines[i].YCoord)
                {
                    return false;
                }
            }

            return true;
        }

        private void CreateObservedValueLabels()
        {
            int labelIndex = 0;
            // Odd grid points are the second of each pair, so 6 points give labels 0 to 2; z-index
            // 99 keeps these just beneath the depth labels at 100.
            for (int i = 1; i < gridPoints.Count; i += 2)
            {
                observedValueLabels.Add(new TextBlock
                {
                    Text = GetAlternateResultValue(labelIndex).ToDisplay(chartUnits.RobotForceBySquareLength),
                    Foreground = viewerSettings.chartTextBrush,
                    FontSize = 10.0
                });
                observedValueLabels[labelIndex].SetValue(Panel.ZIndexProperty, 99);
                observedValueLabels[labelIndex].SetValue(Canvas.TopProperty, (double)gridPoints[i].GetValue(Canvas.TopProperty) - 9.9);
                observedValueLabels[labelIndex].SetValue(Canvas.LeftProperty, (double)gridPoints[i].GetValue(Canvas.LeftProperty) + 27.0);
                labelIndex++;
            }
        }

        private void UpdateObservedValueLabels()
        {
            int labelIndex = 0;
            for (int i = 1; i < gridPoints.Count; i += 2)
            {
                observedValueLabels[labelIndex].SetValue(Canvas.TopProperty, (double)gridPoints[i].GetValue(Canvas.TopProperty) - 9.9);
                observedValueLabels[labelIndex].SetValue(Canvas.LeftProperty, (double)gridPoints[i].GetValue(Canvas.LeftProperty) + 27.0);
                labelIndex++;
            }
        }

        private void DrawChart()
        {
            // In Ks and Kw modes the chart shows value lines and a mask line, in any other mode it
            // shows segment markers, and end markers are placed in every mode.
            if (ChartMode == ChartMode.Ks || ChartMode == ChartMode.Kw)
            {
                DrawValues();
                DrawMaskLine();
            }
            else
            {
                PlaceSegmentMarkers();
            }

            PlaceEndMarkers();
        }
        #endregion CREATION OF CHART ELEMENTS
    }
}
