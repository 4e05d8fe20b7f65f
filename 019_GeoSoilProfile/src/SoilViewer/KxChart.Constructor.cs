using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using BIMCommonUtils.Controls;
using BIMCommonUtils.Converters.Units;
using GeoSoilProfile.SoilViewer.Resource;

namespace GeoSoilProfile.SoilViewer
{
    // The constructor and the small helpers the other KxChart fragments call.
    public partial class KxChart
    {
        /// <summary>
        /// Builds the chart of the Kx results beside the soil profile.
        /// </summary>
        /// <param name="kxResults">Results drawn on the first axis</param>
        /// <param name="kResults">Results shown at the second axis</param>
        /// <param name="mainLevelLines">Level lines of the viewer</param>
        /// <param name="chartMode">Which value is drawn</param>
        /// <param name="topOffset">Y of depth zero in pixels</param>
        /// <param name="axisX">X of the first axis in pixels</param>
        /// <param name="maxPixelWidth">Maximum width of the chart in pixels</param>
        /// <param name="scale">Pixels per metre of depth</param>
        /// <param name="settings">Brushes of the viewer</param>
        public KxChart(ObservableCollection<KResults> kxResults, ObservableCollection<kResults> kResults, List<LevelLine> mainLevelLines, ChartMode chartMode, double topOffset, double axisX, double maxPixelWidth, double scale, ViewerSettings settings)
        {
            DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH = kxResults;
            FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA = kResults;
            this.chartMode = chartMode;
            EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL = topOffset;
            ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO = axisX;
            MDGCFHCGCMOEDABABNJPDECKNMIFFDPHENKF = maxPixelWidth;
            FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI = scale;
            HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL = settings;
            IPMFIODOFAGMIOMBEAGNMACAODBJAIJOCFKD = new KxChartUnits(new RobotUnitSettings());

            DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG = new List<LightweightParameterTextBlock>();
            LJODCNMBLDBEKPALFOGGNILGHDHNMLCNIGGC = new List<LevelLine>();
            MGBIAOJGGKKHOAEHJNCKFCCNNIKELPDPOJJG = new List<TextBlock>();
            NPDOEAOBBJMGCNEABKDPBPNAIBFJCFOELGIL = new List<TextBlock>();
            PGMMDCHIIPJLEEBABEAGOLMFDFJHCIEIMINL = new List<TextBlock>();
            AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM = new List<Ellipse>();
            FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO = new List<Line>();
            PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI = new List<Line>();
            BPAKEHFBCEHJHIDAINPJJINGAKEGMICIMKPJ = new List<Line>();
            CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN = new List<Line>();
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL = new List<Polygon>();
            BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN = new List<Polygon>();
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC = new List<Polyline>();
            AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK = new List<Polyline>();
            MHPNADPNLENCIOOBDIGOFNHOLLBCJHCHBEJA = new List<double>();
            JHDGGKGHNMOCHJDGEPLOABBBNALAEOOCMMFC = new Dictionary<int, double>();
            MCOILODMGAJFGGJNCOCOEFOIBEBCLOLCEGMA = new Dictionary<int, double>();
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL = new Line();
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI = new Line();
            KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP = new Rectangle();
            FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB = new Path();
            NHADBFIOBEBOHLAJPMIEBBBCAJLOCGIJIJJN = new LightweightParameterTextBlock();
            KCNDGNMFPCKCHKJGAPPIDEBKGNOCGABGINEP = new LightweightParameterTextBlock();
            CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL = new Polyline();
            plainLine = new Polyline();
            DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC = new Polyline();
            BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI = new Polygon();

            CreateLegendShapes();
            DrawKxChart(mainLevelLines);
        }

        /// <summary>
        /// Moves the arrows and the labels to the points and axes placed by Resize.
        /// </summary>
        private void ReMapLevels()
        {
            DrawScale();
            DrawParameterLabels();
            PositionLegendLabels();
        }

        private static void ep(Shape shape, double thickness)
        {
            shape.StrokeThickness = thickness;
        }

        private static void ga(Shape shape, DoubleCollection dashArray)
        {
            shape.StrokeDashArray = dashArray;
        }
    }
}
