/*
 * Builds and updates the WPF shapes of a depth profile chart: two vertical axis lines from the
 * first to the last result depth, a small circle on each axis at every depth, profile segments,
 * horizontal scale lines and background level lines. Vertical positions come from -Z * depthScale
 * + chartTopOffset, and horizontal profile positions from firstAxisX + 1 plus the result value
 * divided by valueScale. The Draw and Create methods append new shapes to the shared lists, while
 * the Change and Position methods rewrite shapes already in them, so the matching Draw call must
 * run first with the same result counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Interaction logic for KxChart.xaml
    /// </summary>
    public partial class KxChart
    {
        #region Event Handlers

        // Places the two vertical axis lines between the first and last depth
        private void PositionAxisLines()
        {
            firstAxisLine.X1 = firstAxisX;
            firstAxisLine.X2 = firstAxisX;
            // Z is negated, so Z = -2 with depthScale 50 and chartTopOffset 20 gives Y = 120.
            firstAxisLine.Y1 = -firstAxisResults[0].Z * depthScale + chartTopOffset;
            firstAxisLine.Y2 = -firstAxisResults[firstAxisResults.Count - 1].Z * depthScale + chartTopOffset;

            secondAxisLine.X1 = 2.2 * chartMaxWidth;
            secondAxisLine.X2 = 2.2 * chartMaxWidth;
            secondAxisLine.Y1 = firstAxisLine.Y1;
            secondAxisLine.Y2 = firstAxisLine.Y2;
        }

        private void DrawGridPoints()
        {
            CreateGridPoints();
            // PositionGridPoints reads firstAxisLine.X1 and secondAxisLine.X1, so
            // PositionAxisLines must run before this.
            PositionGridPoints();
        }

        // Creates two points for every table depth, one for each axis line
        private void CreateGridPoints()
        {
            for (int i = 0; i < secondAxisResults.Count; i++)
            {
                Ellipse gridPt = new Ellipse();
                gridPt.Width = 5;
                gridPt.Height = 5;
                gridPt.StrokeThickness = 0.5;
                gridPt.Stroke = viewerSettings.chartTextBrush;
                gridPoints.Add(gridPt);

                Ellipse avgPt = new Ellipse();
                avgPt.Width = 5;
                avgPt.Height = 5;
                avgPt.StrokeThickness = 0.5;
                avgPt.Stroke = viewerSettings.chartTextBrush;
                gridPoints.Add(avgPt);
            }
        }

        private void PositionGridPoints()
        {
            // gridPoints holds each depth's first-axis point followed by its second-axis point, so
            // depth i uses entries 2i and 2i+1 and ptIndex advances twice per pass.
            int ptIndex = 0;
            for (int i = 0; i < secondAxisResults.Count; i++)
            {
                // Subtracting half of the 5-unit height centers the circle on the depth, so a
                // depth at Y = 120 gets a top of 117.5.
                double top = -secondAxisResults[i].Z * depthScale - gridPoints[i].Height / 2 + chartTopOffset;

                // A Z-index of 100 draws the point above shapes with a lower Z-index.
                gridPoints[ptIndex].SetValue(Panel.ZIndexProperty, 100);
                gridPoints[ptIndex].SetValue(Canvas.TopProperty, top);
                gridPoints[ptIndex].SetValue(Canvas.LeftProperty, firstAxisLine.X1 - gridPoints[i].Width / 2);
                ptIndex++;

                gridPoints[ptIndex].SetValue(Panel.ZIndexProperty, 100);
                gridPoints[ptIndex].SetValue(Canvas.TopProperty, top);
                gridPoints[ptIndex].SetValue(Canvas.LeftProperty, secondAxisLine.X1 - gridPoints[i].Width / 2);
                ptIndex++;
            }
        }

        // Creates the k, z profile segments
        private void DrawCrvLines()
        {
            int lineIndex = 0;
            // Results are taken in pairs, one segment per pair: six results give segments for
            // indices 0-1, 2-3 and 4-5, and with an odd count the last result gets no segment.
            for (int i = 0; i < firstAxisResults.Count - 1; i += 2)
            {
                Line grid = new Line()
                {
                    X1 = firstAxisX + 1 + GetResultValue(i) / valueScale,
                    Y1 = -firstAxisResults[i].Z * depthScale + chartTopOffset,
                    X2 = firstAxisX + 1 + GetResultValue(i + 1) / valueScale,
                    Y2 = -firstAxisResults[i + 1].Z * depthScale + chartTopOffset,
                    Stroke = viewerSettings.chartTextBrush,
                    StrokeThickness = 0.5
                };

                curveLines.Add(grid);
                curveLines[lineIndex].SetValue(Panel.ZIndexProperty, 100);
                lineIndex++;
            }
        }

        private void ChangeCrvLines()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(68))
                return;

            // The segments made by DrawCrvLines are moved in place with the same pairing, so
            // curveLines must already hold one line per pair.
            int lineIndex = 0;
            for (int i = 0; i < firstAxisResults.Count - 1; i += 2)
            {
                curveLines[lineIndex].X1 = firstAxisX + 1 + GetResultValue(i) / valueScale;
                curveLines[lineIndex].Y1 = -firstAxisResults[i].Z * depthScale + chartTopOffset;
                curveLines[lineIndex].X2 = firstAxisX + 1 + GetResultValue(i + 1) / valueScale;
                curveLines[lineIndex].Y2 = -firstAxisResults[i + 1].Z * depthScale + chartTopOffset;
                lineIndex++;
            }
        }

        // Horizontal scale lines from the axis to the k value of each depth
        private void DrawScaleLines()
        {
            for (int i = 0; i < firstAxisResults.Count - 1; i++)
            {
                // Scale line i sits at the depth of result i + 1, so N results give N - 1 lines
                // and the first result gets none; the 0.25 shifts the line slightly downward.
                double y = -firstAxisResults[i + 1].Z * depthScale + 0.25 + chartTopOffset;

                Line someLine = new Line();
                someLine.X1 = firstAxisX + 1;
                someLine.Y1 = y;
                someLine.X2 = firstAxisX + 1 + GetResultValue(i + 1) / valueScale;
                someLine.Y2 = y;
                someLine.Stroke = viewerSettings.chartTextBrush;
                someLine.StrokeThickness = 0.5;

                scaleLines.Add(someLine);
                // Indexing by i assumes scaleLines was empty when the loop began.
                scaleLines[i].SetValue(Panel.ZIndexProperty, 100);
            }
        }

        private void ChangeScaleLines()
        {
            for (int i = 0; i < firstAxisResults.Count - 1; i++)
            {
                scaleLines[i].X1 = firstAxisX + 1;
                scaleLines[i].Y1 = -firstAxisResults[i + 1].Z * depthScale + 0.25 + chartTopOffset;
                scaleLines[i].X2 = firstAxisX + 1 + GetResultValue(i + 1) / valueScale;
                scaleLines[i].Y2 = -firstAxisResults[i + 1].Z * depthScale + 0.25 + chartTopOffset;
            }
        }

        // Background lines at regular depth steps, skipping those close to a scale line
        private void DrawBackgroundGrid(List<LevelLine> mainLevelLines)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(80))
                return;

            backgroundValues.Clear();
            int lineIndex = 0;
            int levelIndex = 0;
            // The depth step is 3% of the last level line's YCoord; for example, a YCoord of 400
            // gives a step of 12.
            double step = 0.03 * mainLevelLines.Last().YCoord;
            double posY = (double)zeroLineBar.GetValue(Canvas.TopProperty) + 0.25;
            double bottom = zeroLineBar.Height + 8 + (double)zeroLineBar.GetValue(Canvas.TopProperty) - chartTopOffset;
            double depth, k;
            bool nearScaleLine = false;

            // posY advances before each test, so the first candidate line lies one step below the
            // zero bar's top.
            while (posY < bottom)
            {
                nearScaleLine = false;
                posY += step;

                for (int j = 0; j < scaleLines.Count; j++)
                {
                    // Candidates within 5 units of any scale line are skipped, but levelIndex
                    // still counts them.
                    if (Math.Abs(posY - scaleLines[j].Y1) < 5)
                    {
                        nearScaleLine = true;
                        levelIndex++;
                        break;
                    }
                }

                if (nearScaleLine)
                    continue;

                levelIndex++;
                // posY is turned back into a depth by removing chartTopOffset and dividing by
                // depthScale.
                depth = (posY - chartTopOffset) / depthScale;
                Point upperPt = FindLowerPoint(depth);
                Point lowerPt = FindUpperPoint(depth);
                depth -= upperPt.X;
                // Linear interpolation between the two bracketing points, where X is depth and Y
                // is k: with points (1.0, 20) and (2.0, 40) and a depth of 1.5, the offset is 0.5
                // and k = 20 + 0.5 * 20 / 1 = 30.
                k = upperPt.Y + Math.Round(depth, 2) * (lowerPt.Y - upperPt.Y) / (lowerPt.X - upperPt.X);

                // A NaN result, such as from two points at the same depth with a zero numerator,
                // produces no line.
                if (double.IsNaN(k))
                    continue;

                Line gridLevel = new Line()
                {
                    X1 = firstAxisX + 1,
                    Y1 = posY,
                    X2 = firstAxisX + 0.5 + k / valueScale,
                    Y2 = posY,
                    Stroke = viewerSettings.chartTextBrush,
                    StrokeThickness = 0.5
                };

                backgroundLines.Add(gridLevel);
                // Lines float over existing draw commands
                backgroundLines[lineIndex].SetValue(Panel.ZIndexProperty, 100);
                backgroundValues.Add(k);
                // The key is the step count including skipped steps, so keys can have gaps where
                // lines were dropped.
                backgroundValuesByStep.Add(levelIndex, k);
                lineIndex++;
            }
        }

        #endregion
    }
}
