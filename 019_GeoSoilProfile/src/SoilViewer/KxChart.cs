/*
 * Draws a chart of Kx results. CreateLegendShapes builds the legend glyphs and the dash pattern.
 * DrawKxChart checks the first-axis results, sets valueScale and then runs a fixed sequence of
 * drawing steps. The shapes, label lists and scale values are fields shared across the partial
 * class, so every drawing helper works on the same instances. CreateLegendShapes must run before
 * the axes are drawn, because dashArray, which SetupAxisLines applies to both axis lines, is only
 * created there.
 */
namespace GeoSoilProfile.SoilViewer
{
    using System.Windows.Shapes;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows.Media;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows;
    using BIMCommonUtils.Controls;
    using BIMCommonUtils.Converters.Units;
    using GeoSoilProfile.SoilViewer.Resource;

    public partial class KxChart
    {
        /// <summary>
        /// Supplies the Kxx values that DrawKxChart scans for NaN and negative entries before
        /// choosing how to scale.
        /// </summary>
        private ObservableCollection<KResults> firstAxisResults;

        private ObservableCollection<kResults> secondAxisResults;

        private List<LightweightParameterTextBlock> legendLabels;

        private List<LevelLine> chartLevelLines;

        private List<TextBlock> segmentEndLabels;

        private List<TextBlock> segmentStartLabels;

        private List<TextBlock> observedValueLabels;

        private List<Ellipse> gridPoints;

        private List<Line> curveLines;

        private List<Line> scaleLines;

        private List<Line> backgroundLines;

        private List<Polygon> arrows;

        private List<Polyline> springs;

        private List<Line> leaderLines;

        private List<Polygon> maskArrows;

        private List<Polyline> maskSprings;

        private System.Windows.Shapes.Line firstAxisLine;

        private System.Windows.Shapes.Line secondAxisLine;

        private List<double> backgroundValues;

        private Dictionary<int, double> backgroundValuesByStep;

        private Dictionary<int, double> startLabelValuesByLine;

        private System.Windows.Shapes.Rectangle zeroLineBar;

        private System.Windows.Shapes.Path endMarkerPath;

        private LightweightParameterTextBlock firstParameterLabel;

        private LightweightParameterTextBlock secondParameterLabel;

        private double firstAxisX;

        private double chartTopOffset;

        /// <summary>
        /// Divisor that turns a Kxx value into display units in both scale formulas, so a zero
        /// width makes the scale infinite or undefined.
        /// </summary>
        private double chartMaxWidth;

        /// <summary>
        /// Top of the value axis, assigned only in DrawKxChart and CalculateMaxScaleValue, and
        /// tested there before any drawing happens.
        /// </summary>
        private double valueScale;

        private double depthScale;

        private System.Windows.Media.DoubleCollection dashArray;

        private Polyline springLine;

        private Polyline plainLine;

        private Polyline springZigzag;

        private System.Windows.Shapes.Polygon arrowTriangle;

        private ViewerSettings viewerSettings;

        private KxChartUnits chartUnits;

        private ChartMode chartMode;

        public ChartMode ChartMode
        {
            get
            {
                return chartMode;
            }

            set
            {
                chartMode = value;
            }
        }

        /// <summary>
        /// Adds points and labels to springLine, plainLine, springZigzag, arrowTriangle and
        /// legendLabels without creating them, so those instances must already exist when this
        /// runs.
        /// </summary>
        private void CreateLegendShapes()
        {
            int index;
            LightweightParameterTextBlock firstLabel;
            LightweightParameterTextBlock secondLabel;
            LightweightParameterTextBlock thirdLabel;

            // The dash pattern is 3 on, 2 off, 1 on, 2 off, in units of stroke thickness as WPF
            // measures dashes, which gives a dash-dot look for the axis lines.
            dashArray = new DoubleCollection();
            dashArray.Add(3);
            dashArray.Add(2);
            dashArray.Add(1);
            dashArray.Add(2);

            // The glyph runs straight from 0 to 12, makes one zigzag to -3 and 3 between x 12 and
            // 18, returns to 0 and then runs straight to 50.
            springLine.Points.Add(new Point(0, 0));
            springLine.Points.Add(new Point(12, 0));
            springLine.Points.Add(new Point(14, -3));
            springLine.Points.Add(new Point(16, 3));
            springLine.Points.Add(new Point(18, 0));
            springLine.Points.Add(new Point(50, 0));
            springLine.Stroke = viewerSettings.chartTextBrush;
            SetStrokeThickness(springLine, 1d);

            plainLine.Points.Add(new Point(0, 0));
            plainLine.Points.Add(new Point(50, 0));
            plainLine.Stroke = viewerSettings.chartTextBrush;
            SetStrokeThickness(plainLine, 2d);

            // The first five points of springLine are repeated here, so this glyph is the zigzag
            // without the long straight tail.
            springZigzag.Points.Add(new Point(0, 0));
            springZigzag.Points.Add(new Point(12, 0));
            springZigzag.Points.Add(new Point(14, -3));
            springZigzag.Points.Add(new Point(16, 3));
            springZigzag.Points.Add(new Point(18, 0));
            springZigzag.Stroke = viewerSettings.chartTextBrush;
            SetStrokeThickness(springZigzag, 1.0d);

            // Triángulo Kx.
            arrowTriangle.Points.Add(new Point(0, 0));
            // With the tip at the origin and the base at x 6 spanning y 3 to -3, the triangle
            // points toward negative x.
            arrowTriangle.Points.Add(new Point(6, 3));
            arrowTriangle.Points.Add(new Point(6, -3));
            arrowTriangle.Fill = viewerSettings.chartTextBrush;

            firstLabel = new LightweightParameterTextBlock();
            firstLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(896);
            legendLabels.Add(firstLabel);

            secondLabel = new LightweightParameterTextBlock();
            secondLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(912);
            legendLabels.Add(secondLabel);

            thirdLabel = new LightweightParameterTextBlock();
            thirdLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(928);
            legendLabels.Add(thirdLabel);

            // This uses indices 0 to 2, so it reaches the three labels above only when
            // the label list was empty before this method. ZIndex 200 keeps the labels above the
            // axis lines at 100.
            for (index = 0; index < 3; index++)
            {
                legendLabels[index].SetValue(System.Windows.Controls.Panel.ZIndexProperty, 200);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawKxChart(List<LevelLine> mainLevelLines)
        {
            // When this resource call returns true, the method returns before any scanning or
            // drawing.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(48))
            {
                return;
            }

            int index;
            bool allPositive;
            bool allValid;

            // The scan stops at the first NaN, and then nothing is drawn even if negatives were
            // already seen. A negative only clears allPositive, and the scan keeps going. An empty
            // list leaves both flags true and goes to CalculateMaxScaleValue.
            allValid = true;
            allPositive = true;
            for (index = 0; index < firstAxisResults.Count; index++)
            {
                if (Double.IsNaN(firstAxisResults[index].Kxx))
                {
                    allValid = false;
                    break;
                }
                if (firstAxisResults[index].Kxx < 0)
                {
                    allPositive = false;
                }
            }

            if (allValid)
            {
                if (allPositive)
                {
                    // All Kx data is positive.
                    CalculateMaxScaleValue();
                }
                else
                {
                    // With negative data the top is the largest Kxx in display units plus 10. For
                    // example, a largest Kxx of 250 with a chart width of 10 gives 35.
                    valueScale = firstAxisResults.Select(m => m.Kxx).Max() / chartMaxWidth + 10;
                }

                // A zero chartMaxWidth with a non-zero numerator makes valueScale infinite, and
                // then no drawing step runs.
                if (!double.IsInfinity(valueScale))
                {
                    // On the all-positive path, a scale of zero or less skips drawing. On the
                    // mixed-sign path, any finite scale draws.
                    if ((valueScale > 0)
                        || (!allPositive))
                    {
                        // Draw.
                        DrawAxes();
                        DrawGridPoints();
                        DrawCrvLines();
                        DrawScaleLines();
                        DrawGrid();
                        CreateDepthLabels();
                        CreateObservedValueLabels();
                        DrawChart();
                        // Only CreateLevelLines and DrawBackgroundGrid receive the level lines.
                        // The other steps work from the fields and valueScale set above.
                        CreateLevelLines(mainLevelLines);
                        DrawParameterLabels();
                        DrawBackgroundGrid(mainLevelLines);
                        PositionLegendLabels();
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalculateMaxScaleValue()
        {
            // The top is the helper's result in display units plus 10, as for mixed-sign data. For
            // example, 500 with a chart width of 10 gives 60, and 50 gives 15.
            valueScale = GetMaxResultValue() / chartMaxWidth + 10;
            // A helper result of 0 gives 0 / width + 10 = 10, and that value is replaced by a
            // fixed top of 100.
            if (valueScale == 10)
            {
                valueScale = 100;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawAxes()
        {
            // Styling comes before positioning, so PositionAxisLines places lines that already
            // carry their brush, dash and thickness.
            SetupAxisLines();
            PositionAxisLines();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupAxisLines()
        {
            SetStrokeDashArray(firstAxisLine, dashArray);
            firstAxisLine.Stroke = viewerSettings.chartTextBrush;
            // Both axis lines get the same dash, brush, ZIndex and thickness, so they differ only
            // in the position PositionAxisLines gives them.
            firstAxisLine.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);
            SetStrokeThickness(firstAxisLine, 1);

            SetStrokeDashArray(secondAxisLine, dashArray);
            secondAxisLine.Stroke = viewerSettings.chartTextBrush;
            secondAxisLine.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);
            SetStrokeThickness(secondAxisLine, 1);
        }
    }
}
