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
        private ObservableCollection<KResults> DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH;

        private ObservableCollection<kResults> FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA;

        private List<LightweightParameterTextBlock> DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG;

        private List<LevelLine> LJODCNMBLDBEKPALFOGGNILGHDHNMLCNIGGC;

        private List<TextBlock> MGBIAOJGGKKHOAEHJNCKFCCNNIKELPDPOJJG;

        private List<TextBlock> NPDOEAOBBJMGCNEABKDPBPNAIBFJCFOELGIL;

        private List<TextBlock> PGMMDCHIIPJLEEBABEAGOLMFDFJHCIEIMINL;

        private List<Ellipse> AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM;

        private List<Line> FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO;

        private List<Line> PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI;

        private List<Line> BPAKEHFBCEHJHIDAINPJJINGAKEGMICIMKPJ;

        private List<Polygon> GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL;

        private List<Polyline> FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC;

        private List<Line> CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN;

        private List<Polygon> BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN;

        private List<Polyline> AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK;

        private System.Windows.Shapes.Line HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL;

        private System.Windows.Shapes.Line JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI;

        private List<double> MHPNADPNLENCIOOBDIGOFNHOLLBCJHCHBEJA;

        private Dictionary<int, double> JHDGGKGHNMOCHJDGEPLOABBBNALAEOOCMMFC;

        private Dictionary<int, double> MCOILODMGAJFGGJNCOCOEFOIBEBCLOLCEGMA;

        private System.Windows.Shapes.Rectangle KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP;

        private System.Windows.Shapes.Path FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB;

        private LightweightParameterTextBlock NHADBFIOBEBOHLAJPMIEBBBCAJLOCGIJIJJN;

        private LightweightParameterTextBlock KCNDGNMFPCKCHKJGAPPIDEBKGNOCGABGINEP;

        private double ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO;

        private double EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;

        private double MDGCFHCGCMOEDABABNJPDECKNMIFFDPHENKF;

        private double AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL;

        private double FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI;

        private System.Windows.Media.DoubleCollection dashArray;

        private Polyline CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL;

        private Polyline plainLine;

        private Polyline DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC;

        private System.Windows.Shapes.Polygon BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI;

        private ViewerSettings HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL;

        private KxChartUnits IPMFIODOFAGMIOMBEAGNMACAODBJAIJOCFKD;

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

            // Dash pattern of 3 on, 2 off, 1 on, 2 off gives a dash-dot stroke. SetupAxisLines
            // reuses this one collection for both axis lines.
            dashArray = new DoubleCollection();
            dashArray.Add(3);
            dashArray.Add(2);
            dashArray.Add(1);
            dashArray.Add(2);

            // A 50-unit legend line with a single zigzag between x = 12 and x = 18 that swings 3
            // units above and below the axis.
            CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points.Add(new Point(0, 0));
            CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points.Add(new Point(12, 0));
            CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points.Add(new Point(14, -3));
            CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points.Add(new Point(16, 3));
            CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points.Add(new Point(18, 0));
            CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points.Add(new Point(50, 0));
            CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
            ep(CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL, 1d);

            // A straight 50-unit legend line, drawn twice as thick as the spring line.
            plainLine.Points.Add(new Point(0, 0));
            plainLine.Points.Add(new Point(50, 0));
            plainLine.Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
            ep(plainLine, 2d);

            // Only the zigzag part of the spring line, ending at x = 18 with no tail.
            DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Points.Add(new Point(0, 0));
            DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Points.Add(new Point(12, 0));
            DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Points.Add(new Point(14, -3));
            DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Points.Add(new Point(16, 3));
            DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Points.Add(new Point(18, 0));
            DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
            ep(DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC, 1.0d);

            // Triángulo Kx.
            BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points.Add(new Point(0, 0));
            // The tip sits at the origin and the base is at x = 6, so the triangle points toward
            // negative x.
            BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points.Add(new Point(6, 3));
            BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Points.Add(new Point(6, -3));
            BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;

            firstLabel = new LightweightParameterTextBlock();
            firstLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(896);
            DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG.Add(firstLabel);

            secondLabel = new LightweightParameterTextBlock();
            secondLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(912);
            DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG.Add(secondLabel);

            thirdLabel = new LightweightParameterTextBlock();
            thirdLabel.Text = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(928);
            DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG.Add(thirdLabel);

            // This uses indices 0 to 2, so it reaches the three labels above only when
            // the label list was empty before this method. ZIndex 200 keeps the labels above the
            // axis lines at 100.
            for (index = 0; index < 3; index++)
            {
                DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG[index].SetValue(System.Windows.Controls.Panel.ZIndexProperty, 200);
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
            for (index = 0; index < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count; index++)
            {
                if (Double.IsNaN(DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[index].Kxx))
                {
                    allValid = false;
                    break;
                }
                if (DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[index].Kxx < 0)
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
                    // example, a largest Kxx of 250 with a chart width of 10 gives 35.
                    AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL = DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Select(m => m.Kxx).Max() / MDGCFHCGCMOEDABABNJPDECKNMIFFDPHENKF + 10;
                }

                if (!double.IsInfinity(AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL))
                {
                    // All-positive data is drawn only when the top is above zero. Mixed-sign data
                    // is drawn even when the top is zero or negative.
                    if ((AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL > 0)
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
            // The top is the helper's result in display units minus 10. For example, 500 with
            // a chart width of 10 gives 40, while 50 gives -5, which stops DrawKxChart from drawing.
            AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL = GetMaxResultValue() / MDGCFHCGCMOEDABABNJPDECKNMIFFDPHENKF - 10;
            // This is an exact comparison, so the fallback of 100 applies only when the helper's
            // result divides to exactly zero.
            if (AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL == -10)
            {
                AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL = 100;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawAxes()
        {
            SetupAxisLines();
            PositionAxisLines();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupAxisLines()
        {
            // This depends on CreateLegendShapes having built dashArray. At ZIndex 100, both lines
            // stay below the legend labels.
            ga(HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL, dashArray);
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);
            ep(HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL, 1);

            ga(JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI, dashArray);
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);
            ep(JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI, 1);
        }
    }
}
