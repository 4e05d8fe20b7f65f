/*
 * Lays out the chart's markers, bar and axis labels on a Canvas from positions already set
 * elsewhere. DrawScale reads the Canvas.Top/Left and size of the ellipses in gridPoints and moves
 * arrows, springs, mask markers, leader lines and the end marker beside them. DrawGrid sizes the
 * zero-line bar to span the grid points. DrawParameterLabels reads firstAxisLine and
 * secondAxisLine. All three rely on gridPoints and the axis lines being placed before they are
 * called, and they only reposition or relabel existing elements without creating any.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GeoSoilProfile.SoilViewer.Resource;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        private void DrawScale()
        {
            // c counts the odd-indexed grid points visited: e=1 gives c=0, e=3 gives c=1, and so
            // on. The per-point lists are indexed by c, so they need at least one entry per odd
            // index.
            int c = 0;
            for (int e = 1; e < gridPoints.Count; e += 2, c++)
            {
                double top = (double)gridPoints[e].GetValue(Canvas.TopProperty);
                double left = (double)gridPoints[e].GetValue(Canvas.LeftProperty);
                double height = gridPoints[e].Height;
                double width = gridPoints[e].Width;

                // Ks and Kw place the mask markers and leader lines, then continue, so this branch
                // skips the arrow/spring placement at the bottom of the loop.
                if (ChartMode == ChartMode.Ks || ChartMode == ChartMode.Kw)
                {
                    // Markers sit at the ellipse's vertical centre plus 0.5. For top 100 and
                    // height 6 this gives 103.5. The mask markers start 10 units inside the
                    // ellipse's right edge.
                    maskArrows[c].SetValue(Canvas.TopProperty, top + height / 2 + 0.5);
                    maskArrows[c].SetValue(Canvas.LeftProperty, left + width - 10);
                    maskSprings[c].SetValue(Canvas.TopProperty, top + height / 2 + 0.5);
                    maskSprings[c].SetValue(Canvas.LeftProperty, left + width - 10);

                    // Once c passes the last leader line, the else branch moves arrows[0] and
                    // springs[0] instead. Each later odd point overwrites that position, so the
                    // last one visited wins.
                    if (c < leaderLines.Count)
                    {
                        leaderLines[c].Y1 = top + height / 2 + 0.05;
                        leaderLines[c].Y2 = top + height / 2 + 0.05;
                        leaderLines[c].X1 = left + width;
                        // Each leader line is horizontal and runs 51 units right from the
                        // ellipse's right edge.
                        leaderLines[c].X2 = leaderLines[c].X1 + 51;
                    }
                    else
                    {
                        arrows[0].SetValue(Canvas.TopProperty, top + height / 2 + 0.5);
                        arrows[0].SetValue(Canvas.LeftProperty, left + width);
                        springs[0].SetValue(Canvas.TopProperty, top + height / 2 + 0.5);
                        springs[0].SetValue(Canvas.LeftProperty, left + width + 1);
                    }
                    continue;
                }

                arrows[c].SetValue(Canvas.TopProperty, top + height / 2 + 0.5);
                arrows[c].SetValue(Canvas.LeftProperty, left + width);
                springs[c].SetValue(Canvas.TopProperty, top + height / 2 + 0.5);
                // In other modes the spring is offset one unit right of the arrow, and both are
                // centred on the point.
                springs[c].SetValue(Canvas.LeftProperty, left + width + 1);
            }

            // Enumerable.Last throws on an empty list, so gridPoints must hold at least one
            // ellipse.
            Ellipse lastEllipse = gridPoints.Last();
            double lastTop = (double)lastEllipse.GetValue(Canvas.TopProperty);
            double lastLeft = (double)lastEllipse.GetValue(Canvas.LeftProperty);

            // The last two arrows mark the bottom of the last ellipse, so arrows needs at least
            // two entries. The second-to-last arrow sits at the ellipse's bottom at horizontal
            // centre plus 0.5. The last arrow and endMarkerPath sit 15 units lower and 14 to the
            // left.
            arrows[arrows.Count - 2].SetValue(Canvas.TopProperty, lastTop + lastEllipse.Height);
            arrows[arrows.Count - 2].SetValue(Canvas.LeftProperty, lastLeft + lastEllipse.Width / 2 + 0.5);
            arrows.Last().SetValue(Canvas.TopProperty, lastTop + lastEllipse.Height + 15);
            arrows.Last().SetValue(Canvas.LeftProperty, lastLeft + lastEllipse.Width / 2 + 0.5 - 14);
            springs.Last().SetValue(Canvas.TopProperty, lastTop + lastEllipse.Height);
            springs.Last().SetValue(Canvas.LeftProperty, lastLeft + lastEllipse.Width / 2 + 0.5);
            endMarkerPath.SetValue(Canvas.TopProperty, lastTop + lastEllipse.Height + 15);
            endMarkerPath.SetValue(Canvas.LeftProperty, lastLeft + lastEllipse.Width / 2 + 0.5 - 14);
        }

        private void DrawGrid()
        {
            const int nIconSize = 9;

            zeroLineBar.Fill = new SolidColorBrush(Color.FromRgb(145, 145, 145));
            zeroLineBar.Width = nIconSize;
            // The bar spans the Canvas.Top of the first grid point to that of the last, plus 1.5.
            // With tops 10 and 210 the height is 201.5 and the bar starts at 11.5.
            zeroLineBar.Height = (double)gridPoints.Last().GetValue(Canvas.TopProperty) - (double)gridPoints[0].GetValue(Canvas.TopProperty) + 1.5;
            zeroLineBar.SetValue(Canvas.TopProperty, (double)gridPoints[0].GetValue(Canvas.TopProperty) + 1.5);
            // Shifting left by 4.5, half of the 9-unit width, centres the bar on the first axis
            // line.
            zeroLineBar.SetValue(Canvas.LeftProperty, firstAxisLine.X1 - 4.5);
            // Z-index 80 draws the bar over canvas children with a lower Z-index.
            zeroLineBar.SetValue(Panel.ZIndexProperty, 80);
        }

        private void DrawParameterLabels()
        {
            // Each label starts 25 units left of its axis line. The two labels get slightly
            // different tops.
            firstParameterLabel.SetValue(Canvas.LeftProperty, firstAxisLine.X1 - 25);
            secondParameterLabel.SetValue(Canvas.LeftProperty, secondAxisLine.X1 - 25);
            firstParameterLabel.SetValue(Canvas.TopProperty, -4d);
            secondParameterLabel.SetValue(Canvas.TopProperty, -2d);

            switch (ChartMode)
            {
                // Each mode joins a string from the lookup call, keyed by a mode-specific number,
                // with a formatted unit name. Ks uses force-by-length for the second label, and
                // the other modes use force-by-square-length.
                case ChartMode.Kxx :
                    firstParameterLabel.TextToParse = string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1078), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit(chartUnits.RobotCoefficientOfSubgradeReactionByLength));
                    secondParameterLabel.TextToParse = string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1098), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit(chartUnits.RobotForceBySquareLength));
                    break;
                case ChartMode.Kxy :
                    firstParameterLabel.TextToParse = string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1118), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit(chartUnits.RobotCoefficientOfSubgradeReactionByLength));
                    secondParameterLabel.TextToParse = string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1138), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit(chartUnits.RobotForceBySquareLength));
                    break;
                case ChartMode.Ks:
                    firstParameterLabel.TextToParse = string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1158), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit(chartUnits.RobotCoefficientOfSubgradeReactionByLength));
                    secondParameterLabel.TextToParse = string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1176), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit(chartUnits.RobotForceByLength));
                    break;
                case ChartMode.Kw:
                    firstParameterLabel.TextToParse = string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1194), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit(chartUnits.RobotCoefficientOfSubgradeReactionByLength));
                    secondParameterLabel.TextToParse = string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1212), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit(chartUnits.RobotForceBySquareLength));
                    break;
                // Any other mode leaves both labels' text unchanged, though their positions were
                // still set above.
                default :
                    break;
            }
        }
    }
}
