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
            firstAxisResults = kxResults;
            secondAxisResults = kResults;
            this.chartMode = chartMode;
            chartTopOffset = topOffset;
            firstAxisX = axisX;
            chartMaxWidth = maxPixelWidth;
            depthScale = scale;
            viewerSettings = settings;
            chartUnits = new KxChartUnits(new RobotUnitSettings());

            legendLabels = new List<LightweightParameterTextBlock>();
            chartLevelLines = new List<LevelLine>();
            segmentEndLabels = new List<TextBlock>();
            segmentStartLabels = new List<TextBlock>();
            observedValueLabels = new List<TextBlock>();
            gridPoints = new List<Ellipse>();
            curveLines = new List<Line>();
            scaleLines = new List<Line>();
            backgroundLines = new List<Line>();
            leaderLines = new List<Line>();
            arrows = new List<Polygon>();
            maskArrows = new List<Polygon>();
            springs = new List<Polyline>();
            maskSprings = new List<Polyline>();
            backgroundValues = new List<double>();
            backgroundValuesByStep = new Dictionary<int, double>();
            startLabelValuesByLine = new Dictionary<int, double>();
            firstAxisLine = new Line();
            secondAxisLine = new Line();
            zeroLineBar = new Rectangle();
            endMarkerPath = new Path();
            firstParameterLabel = new LightweightParameterTextBlock();
            secondParameterLabel = new LightweightParameterTextBlock();
            springLine = new Polyline();
            plainLine = new Polyline();
            springZigzag = new Polyline();
            arrowTriangle = new Polygon();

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

        private static void SetStrokeThickness(Shape shape, double thickness)
        {
            shape.StrokeThickness = thickness;
        }

        private static void SetStrokeDashArray(Shape shape, DoubleCollection dashArray)
        {
            shape.StrokeDashArray = dashArray;
        }
    }
}
