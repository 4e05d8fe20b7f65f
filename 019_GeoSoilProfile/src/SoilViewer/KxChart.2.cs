/*
 * Lays out a depth chart on a WPF Canvas by turning each result's Ordinate into a vertical
 * position, -Ordinate * depthScale + chartTopOffset, and each value returned by
 * NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ, divided by valueScale, into a horizontal offset from
 * firstAxisX. The Draw and Create methods build shapes and append them to the shared lists
 * gridPoints, curveLines, scaleLines and backgroundLines. The Set methods move shapes that already
 * exist using the same formulas, so each Set call needs its matching Draw call to have filled the
 * list first. DrawRemainLevelLines then adds interpolated lines in the gaps between the main level
 * lines.
 */
#region Imports

using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Shapes;
using GeoSoilDatabase;
using GeoSoilProfile.CommonTasks;
using GeoSoilProfile.ChartLibrary;

#endregion

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetElevationLines()
        {
            // Vertical positions use the shared formula; for example, Ordinate -2 with depthScale
            // 50 and chartTopOffset 20 gives Y = 120. The axis spans from the first result to the
            // last.
            firstAxisLine.X1 = firstAxisX;
            firstAxisLine.X2 = firstAxisX;
            firstAxisLine.Y1 = -firstAxisResults[0].Ordinate * depthScale + chartTopOffset;
            firstAxisLine.Y2 = -firstAxisResults[firstAxisResults.Count - 1].Ordinate * depthScale + chartTopOffset;

            secondAxisLine.X1 = 2.2 * chartMaxWidth;
            secondAxisLine.X2 = 2.2 * chartMaxWidth;
            // The second axis copies the first axis's Y values, so the first axis must be set
            // before this line.
            secondAxisLine.Y1 = firstAxisLine.Y1;
            secondAxisLine.Y2 = firstAxisLine.Y2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLevelMarksOnChart()
        {
            // Two ellipses are created for each secondAxisResults entry and are then positioned at
            // once, so the list holds two entries per result.
            CreateLevelMarks();

            DrawMarksOnChart();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateLevelMarks()
        {
            // добавление новых меток
            for (int i = 0; i < secondAxisResults.Count; i++)
            {
                // This ellipse is the mark on the first axis; DrawMarksOnChart places it at an
                // even index.
                gridPoints.Add(new Ellipse
                {
                    Width = 5,
                    Height = 5,
                    StrokeThickness = 0.5,
                    Stroke = viewerSettings.chartTextBrush
                });

                // This ellipse is the mark on the second axis, at the odd index right after its
                // partner.
                gridPoints.Add(new Ellipse
                {
                    Width = 5,
                    Height = 5,
                    StrokeThickness = 0.5,
                    Stroke = viewerSettings.chartTextBrush
                });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawMarksOnChart()
        {
            // j walks gridPoints two entries per result, while i walks secondAxisResults.
            int j = 0;

            for (int i = 0; i < secondAxisResults.Count; i++)
            {
                // A ZIndex of 100 draws the marks above other chart shapes that keep a lower
                // ZIndex.
                gridPoints[j].SetValue(Canvas.ZIndexProperty, 100);
                // Half of ActualHeight is subtracted to centre the mark on the level. Before WPF
                // has run a layout pass, ActualHeight is 0.
                gridPoints[j].SetValue(
                    Canvas.TopProperty,
                    -secondAxisResults[i].Ordinate * depthScale - gridPoints[i].ActualHeight / 2 + chartTopOffset
                    );
                // Reads X1 from firstAxisLine, so SetElevationLines has to run first.
                gridPoints[j].SetValue(
                    Canvas.LeftProperty,
                    firstAxisLine.X1 - gridPoints[i].ActualWidth / 2
                    );
                j++;

                gridPoints[j].SetValue(Canvas.ZIndexProperty, 100);
                gridPoints[j].SetValue(
                    Canvas.TopProperty,
                    -secondAxisResults[i].Ordinate * depthScale - gridPoints[i].ActualHeight / 2 + chartTopOffset
                    );
                gridPoints[j].SetValue(
                    Canvas.LeftProperty,
                    secondAxisLine.X1 - gridPoints[i].ActualWidth / 2
                    );
                j++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawHorizontalGridLines()
        {
            int j = 0;

            // Results are joined in pairs (0-1, 2-3, ...). With 5 results, c takes the values 0
            // and 2, which gives two segments, and the last result is left unpaired.
            for (int c = 0; c < firstAxisResults.Count - 1; c += 2)
            {
                // The extra 1 keeps the segment just to the right of the axis line.
                Line line1 = new Line
                {
                    X1 = firstAxisX + 1
                        + NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(c) / valueScale,
                    Y1 = -firstAxisResults[c].Ordinate * depthScale + chartTopOffset,
                    X2 = firstAxisX + 1
                        + NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(c + 1) / valueScale,
                    Y2 = -firstAxisResults[c + 1].Ordinate * depthScale + chartTopOffset,
                    Stroke = viewerSettings.chartTextBrush,
                    StrokeThickness = 0.5,
                };
                curveLines.Add(line1);
                curveLines[j].SetValue(Canvas.ZIndexProperty, 100);
                j++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetHorizontalGridLines()
        {
            int j = 0;

            for (int i = 0; i < firstAxisResults.Count - 1; i += 2)
            {
                // Repositions the segments built by DrawHorizontalGridLines in the same pairing
                // order, so the list indexes line up.
                curveLines[j].X1 = firstAxisX + 1 +
                                NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(i) / valueScale;
                curveLines[j].Y1 = -(firstAxisResults[i].Ordinate) * depthScale + chartTopOffset;
                curveLines[j].X2 = firstAxisX + 1 +
                       NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(i + 1) / valueScale;
                curveLines[j].Y2 = -(firstAxisResults[i + 1].Ordinate) * depthScale + chartTopOffset;
                j++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLevelLines()
        {
            int j = 0;

            // добавление новых линий
            for (int i = 0; i < firstAxisResults.Count - 1; i++)
            {
                // One line per result after the first, so Count - 1 lines in all. Each runs from
                // the axis out to its value. The 0.25 shift moves it slightly below the level.
                scaleLines.Add(new Line()
                {
                    X1 = firstAxisX + 1,
                    Y1 = -firstAxisResults[i + 1].Ordinate * depthScale + 0.25 + chartTopOffset,
                    X2 = firstAxisX + 1 + NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(i + 1) / valueScale,
                    Y2 = -firstAxisResults[i + 1].Ordinate * depthScale + 0.25 + chartTopOffset,
                    Stroke = viewerSettings.chartTextBrush,
                    StrokeThickness = 0.5
                });

                scaleLines[j].SetValue(Canvas.ZIndexProperty, 100);
                j++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLevelHorizonalLinesChart()
        {
            for (int i = 0; i < firstAxisResults.Count - 1; i++)
            {
                // Indexes scaleLines directly by i, which assumes DrawLevelLines built these lines
                // in the same order.
                scaleLines[i].X1 = firstAxisX + 1;
                scaleLines[i].Y1 = -firstAxisResults[i + 1].Ordinate * depthScale + 0.25 + chartTopOffset;
                scaleLines[i].X2 = firstAxisX + 1 +
                                            NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(i + 1) / valueScale;
                scaleLines[i].Y2 = -firstAxisResults[i + 1].Ordinate * depthScale + 0.25 + chartTopOffset;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRemainLevelLines(List<LevelLine> mainLevelLines)
        {
            backgroundValues.Clear();
            int i = 0, j = 0;
            // The step is 3% of the last main level's YCoord; for example, 400 gives a step of 12.
            double devL = 0.03 * mainLevelLines.Last().YCoord;
            double devTop = ((double)zeroLineBar.GetValue(Canvas.TopProperty)) + 0.25;

            // The walk starts just below the top of zeroLineBar and stops at its bottom plus 8,
            // less chartTopOffset.
            double bottom = zeroLineBar.Height 
                            + 8.0 
                            + (double)zeroLineBar.GetValue(Canvas.TopProperty) 
                            - chartTopOffset;
            double fict, yRes;
            bool isNear = false;

            while (devTop < bottom)
            {
                isNear = false;
                // The step is added before checking, so the first position tried is one step below
                // the start. The last one tried can go past bottom.
                devTop += devL;
                for (int k = 0; k < scaleLines.Count; k++)
                {
                    // A step that lands within 5 units of an existing level line is skipped, so
                    // new lines never crowd the main ones.
                    if (Math.Abs(devTop - scaleLines[k].Y1) < 5)
                    {
                        isNear = true;
                        // i counts every step, including skipped ones, so the keys in
                        // backgroundValuesByStep are step numbers. For example, steps 1, 2 and 4
                        // would be stored if step 3 was near a level line.
                        i++;
                        break;
                    }
                }
                if (!isNear)
                {
                    i++;
                    // The canvas Y is turned back into an ordinate. The two returned points bound
                    // the segment used for interpolation.
                    fict = (devTop - chartTopOffset) / depthScale;
                    Point p0 = GGDKFLCDPFDHNNABFEHDIOLELJCMNOJEBLAF(fict);
                    Point p1 = EPAKNNFGAMIGDACMBAKDALNBNOPPNHCFEPNN(fict);
                    fict = fict - p0.X;
                    // Linear interpolation with the offset rounded to 2 decimals. For example, p0
                    // = (1, 10), p1 = (3, 20) and fict = 2.004 give an offset of 1.00 and a result
                    // of 15.
                    yRes = p0.Y + (Math.Round(fict, 2)) * (p1.Y - p0.Y) / (p1.X - p0.X);
                    // A NaN result, such as 0/0 when both points are equal, draws nothing and
                    // leaves j unchanged.
                    if (!double.IsNaN(yRes))
                    {
                        backgroundLines.Add(new Line()
                        {
                            X1 = firstAxisX + 1,
                            Y1 = devTop,
                            X2 = firstAxisX + 0.5 + yRes / valueScale,
                            Y2 = devTop,
                            Stroke = viewerSettings.chartTextBrush,
                            StrokeThickness = 0.5
                        });
                        backgroundLines[j].SetValue(Canvas.ZIndexProperty, 100);
                        backgroundValues.Add(yRes);
                        backgroundValuesByStep.Add(i, yRes);
                        j++;
                    }
                }
            }
        }
    }
}
