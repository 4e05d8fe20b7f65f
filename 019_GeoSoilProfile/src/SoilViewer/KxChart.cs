namespace GeoSoilProfile.SoilViewer
{
    using System.Windows.Shapes;
    using System;
    using GeoSoilProfile.LayerInfoPanel;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows.Media;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows;
    using BIMCommonUtils;
    using BIMCommonUtils.Controls;
    using BIMCommonUtils.Extensions;
    using BIMCommonUtils.Units;
    using BIMCommonUtils.Converters.Units;
    using GeoSoilDatabase;
    using GeoSoilProfile.ChartControl;
    using BIMCommonUtils.Mathematics;
    using GeoSoilProfile.SoilViewer.Resource;

    public partial class KxChart
    {
        private ObservableCollection<KResults> kxResults;

        private ObservableCollection<kResults> kResultItems;

        private List<LightweightParameterTextBlock> parameterLabels;

        private List<LevelLine> levelLines;

        private List<TextBlock> levelTexts;

        private List<TextBlock> levelValueTexts;

        private List<TextBlock> levelNameTexts;

        private List<Ellipse> pointMarkers;

        private List<Line> valueLines;

        private List<Line> horizontalLines;

        private List<Line> verticalLines;

        private List<Polygon> fillPolygons;

        private List<Polyline> outlinePolylines;

        private List<Line> areaLines;

        private List<Polygon> areaPolygons;

        private List<Polyline> areaPolylines;

        private System.Windows.Shapes.Line zeroLine;

        private System.Windows.Shapes.Line axisLine;

        private List<double> depthValues;

        private Dictionary<int, double> lowerValues;

        private Dictionary<int, double> upperValues;

        private System.Windows.Shapes.Rectangle frameRectangle;

        private System.Windows.Shapes.Path outlinePath;

        private LightweightParameterTextBlock maxValueLabel;

        private LightweightParameterTextBlock minValueLabel;

        private double offsetX;

        private double offsetY;

        private double unitFactor;

        private double maxScaleValue;

        private double scaleFactor;

        private System.Windows.Media.DoubleCollection dashArray;

        private Polyline springLine;

        private Polyline plainLine;

        private Polyline springSymbol;

        private System.Windows.Shapes.Polygon arrowHead;

        private ViewerSettings viewerSettings;

        private RobotUnitSettings unitSettings;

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

        private void CreateLegendShapes()
        {
            int index;
            LightweightParameterTextBlock firstLabel;
            LightweightParameterTextBlock secondLabel;
            LightweightParameterTextBlock thirdLabel;

            // When this check fails, no legend shapes or labels are built, and dashArray stays
            // unset for the axis lines.
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(44))
            {
                return;
            }

            // Dash pattern of 3 on, 2 off, 1 on, 2 off gives a dash-dot stroke. SetupAxisLines
            // reuses this one collection for both axis lines.
            dashArray = new DoubleCollection();
            dashArray.Add(3);
            dashArray.Add(2);
            dashArray.Add(1);
            dashArray.Add(2);

            // A 50-unit legend line with a single zigzag between x = 12 and x = 18 that swings 3
            // units above and below the axis.
            springLine.Points.Add(new Point(0, 0));
            springLine.Points.Add(new Point(12, 0));
            springLine.Points.Add(new Point(14, -3));
            springLine.Points.Add(new Point(16, 3));
            springLine.Points.Add(new Point(18, 0));
            springLine.Points.Add(new Point(50, 0));
            springLine.Stroke = viewerSettings.chartTextBrush;
            ep(springLine, 1d);

            // A straight 50-unit legend line, drawn twice as thick as the spring line.
            plainLine.Points.Add(new Point(0, 0));
            plainLine.Points.Add(new Point(50, 0));
            plainLine.Stroke = viewerSettings.chartTextBrush;
            ep(plainLine, 2d);

            // Only the zigzag part of the spring line, ending at x = 18 with no tail.
            springSymbol.Points.Add(new Point(0, 0));
            springSymbol.Points.Add(new Point(12, 0));
            springSymbol.Points.Add(new Point(14, -3));
            springSymbol.Points.Add(new Point(16, 3));
            springSymbol.Points.Add(new Point(18, 0));
            springSymbol.Stroke = viewerSettings.chartTextBrush;
            ep(springSymbol, 1.0d);

            // Triángulo Kx.
            arrowHead.Points.Add(new Point(0, 0));
            // The tip sits at the origin and the base is at x = 6, so the triangle points toward
            // negative x.
            arrowHead.Points.Add(new Point(6, 3));
            arrowHead.Points.Add(new Point(6, -3));
            arrowHead.Fill = viewerSettings.chartTextBrush;

            firstLabel = new LightweightParameterTextBlock();
            firstLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(896);
            parameterLabels.Add(firstLabel);

            secondLabel = new LightweightParameterTextBlock();
            secondLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(912);
            parameterLabels.Add(secondLabel);

            thirdLabel = new LightweightParameterTextBlock();
            thirdLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(928);
            parameterLabels.Add(thirdLabel);

            // This uses indices 0 to 2, so it reaches the three labels above only when
            // parameterLabels was empty before this method. ZIndex 200 keeps the labels above the
            // axis lines at 100.
            for (index = 0; index < 3; index++)
            {
                parameterLabels[index].SetValue(System.Windows.Controls.Panel.ZIndexProperty, 200);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawKxChart(List<LevelLine> mainLevelLines)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(48))
            {
                return;
            }

            int index;
            bool allPositive;
            bool allValid;

            allValid = true;
            allPositive = true;
            // The scan stops at the first NaN. A negative value only clears allPositive, and zero
            // counts as positive. An empty list leaves both flags true.
            for (index = 0; index < kxResults.Count; index++)
            {
                if (Double.IsNaN(kxResults[index].Kxx))
                {
                    allValid = false;
                    break;
                }
                if (kxResults[index].Kxx < 0)
                {
                    allPositive = false;
                }
            }

            // Any NaN means nothing is drawn.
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
                    // example, a largest Kxx of 250 with unitFactor 10 gives 35.
                    maxScaleValue = kxResults.Select(m => m.Kxx).Max() / unitFactor + 10;
                }

                if (!double.IsInfinity(maxScaleValue))
                {
                    // All-positive data is drawn only when the top is above zero. Mixed-sign data
                    // is drawn even when the top is zero or negative.
                    if ((maxScaleValue > 0)
                        || (!allPositive))
                    {
                        // Draw.
                        DrawAxes();
                        IBLPONHDDKBPDMGBNLFCILIIJMDHIKNOFMLA();
                        GHLJDNCHHIMAPNFKBJFFBMPGJGKMFAEHLGLG();
                        HGGELGIJGAJOMMDBLPBODMJCFGLBPNIOFNGC();
                        GBLGOLGIONJKNPIFJCIJHPHGODFOPCGMLKEL();
                        IPONLGBDGDPCJLDNCMEEMJNONDBJIGAEHCOJ();
                        KNOEKNOEIOJEIDIHBJMBMCKCDNGIHDBEIMBH();
                        JFNPDAHOPLHCPMNEJKKCDAFKHAMAOPIEJLHC();
                        ACAKMHLIINFHGMEFHFOGALLHHDAALLGJIPBE(mainLevelLines);
                        HKJHOBCDCHMCNDAIOKBLFIJPPHAEDDIPMHAP();
                        DLIFGNGPEAOLJKLJOFFDGCJBNHENLLCKIMLF(mainLevelLines);
                        NCGEJFCIICCFLFHKDMMOEJENPKHDCJNBEDHJ();
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalculateMaxScaleValue()
        {
            // The top is the helper's result in display units minus 10. For example, 500 with
            // unitFactor 10 gives 40, while 50 gives -5, which stops DrawKxChart from drawing.
            maxScaleValue = HAKPMAACFAOHPEMFOOIMPCCHHOGINOGJPOFP() / unitFactor - 10;
            // This is an exact comparison, so the fallback of 100 applies only when the helper's
            // result divides to exactly zero.
            if (maxScaleValue == -10)
            {
                maxScaleValue = 100;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawAxes()
        {
            SetupAxisLines();
            APMDJIOPBPJNDGCEJNOBBBNIHDPOKEBJLCDG();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupAxisLines()
        {
            // This depends on CreateLegendShapes having built dashArray. At ZIndex 100, both lines
            // stay below the legend labels.
            ga(zeroLine, dashArray);
            zeroLine.Stroke = viewerSettings.chartTextBrush;
            zeroLine.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);
            ep(zeroLine, 1);

            ga(axisLine, dashArray);
            axisLine.Stroke = viewerSettings.chartTextBrush;
            axisLine.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);
            ep(axisLine, 1);
        }
    }
}
