/*
 * Lays out the overlays of a WPF canvas chart: horizontal background lines, value labels at the
 * ends and starts of curve segments, level lines at segment starts, labels beside grid points, and
 * a refresh that branches on ChartMode. The shared lists tie the methods together: curveLines and
 * gridPoints give the geometry, and firstAxisResults gives the values in pairs, two per curve
 * line. Each creating method appends to a list, and a matching positioning method later moves
 * those same elements by index. VerticalAxis must run before SizeXAxisTextBlockPosition,
 * CreateMarginLines before UpdateMarginLines, and CreatePointTextBlocks before
 * PointTextBlockPosition.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using BIMCommonUtils.Converters.Units;
using GeoCommonUtils;
using GeoSoilDatabase.SBM;
using GeoSoilProfile.SoilViewer.Resource;
using System.Windows.Input;
using Ellipse = System.Windows.Shapes.Ellipse;
using Line = System.Windows.Shapes.Line;
using Rectangle = System.Windows.Shapes.Rectangle;
using System.Globalization;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        #region Functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PositionGestationMarginLine(List<LevelLine> mainLevelLines, double pixelsPerUnits)
        {
            // The vertical spacing per step is 3% of the last main level line's Y. For example, a
            // YCoord of 400 gives 12 pixels per step, so step 2 sits 24 below the base.
            // mainLevelLines must be non-empty, because Last throws on an empty sequence.
            var deltaYOfXLine = 0.03 * mainLevelLines.Last().YCoord;
            // The base Y is taken from the zero line bar's Canvas.Top, offset by 0.25.
            double yCoord = (double)zeroLineBar.GetValue(Canvas.TopProperty) + 0.25;
            int counter = 0;
            // backgroundLines is indexed in the same order as the entries are enumerated, so it
            // needs at least one line per entry.
            foreach (var pair in backgroundValuesByStep)
            {

                // Y1 and Y2 get the same value, so each line is horizontal; X1 is left as it was.
                backgroundLines[counter].Y1 = yCoord + deltaYOfXLine * pair.Key;
                // The length is the entry value divided by valueScale. For example, a value of 20
                // with valueScale 0.5 ends 40 pixels past the axis.
                backgroundLines[counter].X2 = firstAxisX + 0.5 + (pair.Value / valueScale);
                backgroundLines[counter].Y2 = yCoord + deltaYOfXLine * pair.Key;

                counter++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VerticalAxis()
        {
            int counter = 0;
            for (int index = 0; index < firstAxisResults.Count - 1; index += 2)
            {
                // Because labels are then read back with [counter], this assumes segmentEndLabels
                // was empty before the call.
                segmentEndLabels.Add(new TextBlock
                {
                    Text = NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(index + 1).ToString(ff(chartUnits)),
                    Foreground = viewerSettings.chartTextBrush,
                    FontSize = 10
                });
                segmentEndLabels[counter].SetValue(Canvas.ZIndexProperty, 100);
                // The end label sits 13 pixels above and 8 to the right of the segment's end
                // point.
                segmentEndLabels[counter].SetValue(Canvas.TopProperty, curveLines[counter].Y2 - 13.0);
                segmentEndLabels[counter].SetValue(Canvas.LeftProperty, curveLines[counter].X2 + 8.0);
                counter++;
            }

            segmentStartLabels.Add(new TextBlock
            {
                Text = NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(0).ToString(ff(chartUnits)),
                Foreground = viewerSettings.chartTextBrush,
                FontSize = 10
            });
            // A ZIndex of 100 keeps the segment labels above the point labels, which use 99.
            segmentStartLabels[0].SetValue(Canvas.ZIndexProperty, 100);
            segmentStartLabels[0].SetValue(Canvas.TopProperty, curveLines[0].Y1);
            segmentStartLabels[0].SetValue(Canvas.LeftProperty, curveLines[0].X1 + 8.0);

            counter = 1;
            // lineIndex follows the curve line while counter follows the labels actually created,
            // so the two drift apart once a start value is skipped.
            int lineIndex = counter;
            // The map is cleared so that it holds only the lines labelled in this pass.
            startLabelValuesByLine.Clear();
            for (int index = 2; index < firstAxisResults.Count - 1; index += 2)
            {
                double value = NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(index);
                // A start label is added only when the segment's start value differs from the
                // previous segment's end value, so a shared joint is not labelled twice.
                if (value != NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(index - 1))
                {
                    segmentStartLabels.Add(new TextBlock
                    {
                        Text = value.ToString(ff(chartUnits)),
                        Foreground = viewerSettings.chartTextBrush,
                        FontSize = 10
                    });
                    segmentStartLabels[counter].SetValue(Canvas.ZIndexProperty, 100);
                    segmentStartLabels[counter].SetValue(Canvas.TopProperty, curveLines[lineIndex].Y1);
                    segmentStartLabels[counter].SetValue(Canvas.LeftProperty, curveLines[lineIndex].X1 + 8.0);
                    // The map records which curve line each extra start label belongs to, so it
                    // can be repositioned later.
                    startLabelValuesByLine.Add(lineIndex, value);
                    counter++;
                }

                lineIndex++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SizeXAxisTextBlockPosition()
        {
            int counter = 0;
            for (int index = 0; index < firstAxisResults.Count - 1; index += 2)
            {
                segmentEndLabels[counter].SetValue(Canvas.TopProperty, curveLines[counter].Y2 - 13.0);
                segmentEndLabels[counter].SetValue(Canvas.LeftProperty, curveLines[counter].X2 + 8.0);
                counter++;
            }

            segmentStartLabels[0].SetValue(Canvas.TopProperty, curveLines[0].Y1);
            segmentStartLabels[0].SetValue(Canvas.LeftProperty, curveLines[0].X1 + 8.0);

            counter = 1;
            // This walks the recorded line indices, so lines skipped in VerticalAxis get no label
            // here either.
            foreach (var pair in startLabelValuesByLine)
            {
                segmentStartLabels[counter].SetValue(Canvas.TopProperty, curveLines[pair.Key].Y1);
                segmentStartLabels[counter].SetValue(Canvas.LeftProperty, curveLines[pair.Key].X1 + 8.0);
                counter++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateMarginLines(List<LevelLine> mainLevelLines)
        {
            var counter = 0;
            for (int index = 0; index < curveLines.Count; index++)
            {
                // A margin line is created only where the segment start does not share its Y with
                // a main level line.
                if (CheckMTDuplicatesMarginLine(index, mainLevelLines))
                {
                    chartLevelLines.Add(new LevelLine(30, firstAxisLine.X1, curveLines[index].Y1,
                        ProjectProperties.GetThis.IsMetricStructureDimension
                            ? firstAxisResults[counter].Z.ToString(GeoCommonUtils.ProjectProperties.GetThis.FormatMetricStructureDimension, System.Globalization.CultureInfo.CurrentCulture.NumberFormat)
                            : ((firstAxisResults[counter].Z / 0.3048)).ToString(GeoCommonUtils.ProjectProperties.GetThis.FormatImperialStructureDimension, System.Globalization.CultureInfo.CurrentCulture.NumberFormat), viewerSettings));
                }
                // counter stays at twice the index, which points at the start result of segment
                // index.
                counter += 2;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateMarginLines(List<LevelLine> mainLevelLines)
        {
            int counter = 0;
            for (int index = 0; index < curveLines.Count; index++)
            {

                // counter advances only for the lines kept, which matches the order
                // CreateMarginLines appended them. The same mainLevelLines must be passed to both,
                // or the indices will not line up.
                if (!CheckMTDuplicatesMarginLine(index, mainLevelLines)) continue;
                // Both ends use the curve line's Y1, so the level line stays horizontal from its
                // own X1 to the axis.
                chartLevelLines[counter].SetPosition(chartLevelLines[counter].X1, curveLines[index].Y1, firstAxisLine.X1, curveLines[index].Y1);
                counter++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckMTDuplicatesMarginLine(int index, List<LevelLine> mainLevelLines)
        {
            for (int i = 0; i < mainLevelLines.Count; i++)
            {
                // The comparison is exact double equality, so a Y that differs by any fraction
                // counts as distinct. An empty list therefore always returns true.
                if (curveLines[index].Y1 == mainLevelLines[i].YCoord)
                    return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePointTextBlocks()
        {
            int counter = 0;
            // Only odd-indexed grid points get labels. With 6 points, indices 1, 3 and 5 produce
            // labels 0 to 2.
            for (int index = 1; index < gridPoints.Count; index += 2)
            {
                observedValueLabels.Add(new TextBlock
                {
                    Text = LGEOBAPPIBGMDOOJEFMFMIMGEAMGIBGGKHBK(counter).ToString(fi(chartUnits)),
                    Foreground = viewerSettings.chartTextBrush,
                    FontSize = 10
                });
                observedValueLabels[counter].SetValue(Canvas.ZIndexProperty, 99);
                // The label is placed 9.9 pixels above and 27 to the right of its grid point's
                // canvas position.
                observedValueLabels[counter].SetValue(Canvas.TopProperty, (double)gridPoints[index].GetValue(Canvas.TopProperty) - 9.9);
                observedValueLabels[counter].SetValue(Canvas.LeftProperty, (double)gridPoints[index].GetValue(Canvas.LeftProperty) + 27.0);
                counter++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PointTextBlockPosition()
        {
            int counter = 0;
            for (int index = 1; index < gridPoints.Count; index += 2)
            {
                // These are the same offsets as on creation, so observedValueLabels must already
                // hold a label for every odd point.
                observedValueLabels[counter].SetValue(Canvas.TopProperty, (double)gridPoints[index].GetValue(Canvas.TopProperty) - 9.9);
                observedValueLabels[counter].SetValue(Canvas.LeftProperty, (double)gridPoints[index].GetValue(Canvas.LeftProperty) + 27.0);
                counter++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateChart()
        {
            // Ks and Kw run two steps, and every other mode runs a single different step.
            if (ChartMode == ChartMode.Ks || ChartMode == ChartMode.Kw)
            {
                HDEODOKHLDPBFLCGGGADMKLPFAINCFCDGLPG();
                OMNKGPMCJEPENMHFNPHFLLHEJOPOJOPPHDAJ();
            }
            else
            {
                FHFKJFFHDGKHPECEAFEFKEOIJGDOGNIOAKNE();
            }

            // This final step runs whatever the mode.
            MLELDPDHGBJNCPFIABIJFKPMNMGNBMEGJECB();
        }

        #endregion
    }
}
