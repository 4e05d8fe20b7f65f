/*
 * Draws a vertical soil profile on a WPF canvas. Each source item up to the second-to-last becomes
 * a layer between two level lines, with a coloured section and a thickness arrow. Optional water
 * and formation lines, a chart built from two result collections and extension shapes are drawn
 * over it. Callbacks, data notifications, size changes and OnRender mostly end in Refresh, which
 * rebuilds everything, adds only the water line, or resizes shapes in place. The shared
 * viewerScale maps a level Z to y = viewerScale * Z + SV_TopOffset. While viewerRendered is false,
 * OnRender retries the full build, and a single-item source gets a placeholder axis with a no-data
 * banner.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GeoSoilProfile.Extensions.ExtensionBase;
using BIMCommonUtils.Converters.Units;
using GeoCommonUtils;
using GeoSoilProfile.SoilViewer.Resource;
using GeoSoilDatabase.DB;
using GeoSoilDatabase.Resource;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Soil Profile
    /// </summary>
    public class SViewer : Canvas
    {
        /// <summary>
        /// Bound data service whose collection supplies the layers. A new value subscribes this
        /// viewer to the service's change notifications and redraws at once only if a profile is
        /// already on screen.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register
            (
                "SV_ItemsSource",
                typeof(IGeoDataService),
                typeof(SViewer),
                new PropertyMetadata(OnDataContextChange)
            );
        /// <summary>
        /// Formation level in the same units as the layer Z values. A change redraws the whole
        /// profile only while rendered and while SV_Id matches the service's ActiveViewerId.
        /// </summary>
        public static readonly DependencyProperty FormationSourceProperty = DependencyProperty.Register
            (
                "SV_FormationSource",
                typeof(double),
                typeof(SViewer),
                new PropertyMetadata(OnFormationSourceChange)
            );

        public IGeoDataService SV_ItemsSource
        {
            get  => (IGeoDataService)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public double SV_FormationSource
        {
            get => (double)GetValue(FormationSourceProperty);
            set => SetValue(FormationSourceProperty, value);
        }

        /// <summary>
        /// Water level. Unlike the formation level, a change subscribes the water handler, strips
        /// the current water line and redraws only that line, with no active-viewer check.
        /// </summary>
        public static readonly DependencyProperty WaterSourceProperty = DependencyProperty.Register
        (
            "SV_WaterSource",
            typeof(double),
            typeof(SViewer),
            new PropertyMetadata(OnWaterSourceChange)
        );

        public double SV_WaterSource
        {
            get =>   (double)GetValue(WaterSourceProperty);
            set => SetValue(WaterSourceProperty, value);
        }

        /// <summary>
        /// Compared with the service's ActiveViewerId to decide whether this viewer reacts to data,
        /// chart and formation changes.
        /// </summary>
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register
        (
            "SV_Id",
            typeof(int),
            typeof(SViewer),
            new PropertyMetadata(0)
        );

        public int SV_Id
        {
            get => (int)GetValue(IdProperty);
            set => SetValue(IdProperty, value);
        }

        /// <summary>
        /// Index of the clicked layer, written by OnViewerMouseDown. It keeps its -1 default until
        /// a click lands on the profile.
        /// </summary>
        public static readonly DependencyProperty SelectedProfileProperty = DependencyProperty.Register
        (
            "SV_SelectedProfile",
            typeof(int),
            typeof(SViewer),
            new PropertyMetadata(-1)
        );

        public int SV_SelectedProfile
        {
            get => (int)GetValue(SelectedProfileProperty);
            set => SetValue(SelectedProfileProperty, value);
        }

        /// <summary>
        /// Defaults to Collapsed, so no water line is drawn until a caller makes it Visible.
        /// </summary>
        public static readonly DependencyProperty WaterLineVisibilityProperty = DependencyProperty.Register
        (
            "SV_WaterLineVisibility",
            typeof(Visibility),
            typeof(SViewer),
            new PropertyMetadata(Visibility.Collapsed, OnWaterLineVisibilityChange)
        );

        public Visibility SV_WaterLineVisibility
        {
            get => (Visibility)GetValue(WaterLineVisibilityProperty);
            set => SetValue(WaterLineVisibilityProperty, value);
        }

        public static readonly DependencyProperty FormationLineVisibilityProperty = DependencyProperty.Register
        (
            "SV_FormationLineVisibility",
            typeof(Visibility),
            typeof(SViewer),
            new PropertyMetadata(Visibility.Collapsed, OnFormationLineVisibilityChange)
        );

        public Visibility SV_FormationLineVisibility
        {
            get => (Visibility)GetValue(FormationLineVisibilityProperty);
            set => SetValue(FormationLineVisibilityProperty, value);
        }

        /// <summary>
        /// Read only when SoilSection objects are built, so a change shows after the next full
        /// draw; no change callback is registered.
        /// </summary>
        public static readonly DependencyProperty SectionDescriptionVisibilityProperty = DependencyProperty.Register
        (
            "SV_SectionDescriptionVisibility",
            typeof(Visibility),
            typeof(SViewer),
            new PropertyMetadata(Visibility.Visible) 
        );

        public Visibility SV_SectionDescriptionVisibility
        {
            get => (Visibility)GetValue(SectionDescriptionVisibilityProperty);
            set => SetValue(SectionDescriptionVisibilityProperty, value);
        }


        /// <summary>
        /// Paired with SV_kxChartSource below. The chart is built and the mouse tip shown only when
        /// both collections hold items. The first and last Z here bound the tip's vertical range.
        /// </summary>
        public static readonly DependencyProperty KxChartSourceProperty = DependencyProperty.Register
        (
            "SV_KxChartSource",
            typeof(ObservableCollection<KResults>),
            typeof(SViewer),
            new PropertyMetadata(OnKxChartRefreshChange)
        );

        /// <summary>
        /// Shares OnKxChartRefreshChange with the other chart source and the refresh flag, so
        /// replacing any of the three triggers the same guarded full redraw.
        /// </summary>
        public static readonly DependencyProperty kxChartSourceProperty = DependencyProperty.Register
        (
            "SV_kxChartSource",
            typeof(ObservableCollection<kResults>),
            typeof(SViewer),
            new PropertyMetadata(null, OnKxChartRefreshChange)
        );

        public ObservableCollection<KResults> SV_KxChartSource
        {
            get => (ObservableCollection<KResults>)GetValue(KxChartSourceProperty);
            set => SetValue(KxChartSourceProperty, value);
        }

        public ObservableCollection<kResults> SV_kxChartSource
        {
            get => (ObservableCollection<kResults>)GetValue(kxChartSourceProperty);
            set => SetValue(kxChartSourceProperty, value);
        }

        /// <summary>
        /// Toggling this flag either way fires a change and forces a redraw of the active viewer,
        /// even when the chart collections stay the same.
        /// </summary>
        public static readonly DependencyProperty KxChartRefreshProperty = DependencyProperty.Register
        (
            "SV_KxChartRefresh",
            typeof(bool),
            typeof(SViewer),
            new PropertyMetadata(false, OnKxChartRefreshChange)
        );

        public bool SV_KxChartRefresh
        {
            get => (bool)GetValue(KxChartRefreshProperty);
            set => SetValue(KxChartRefreshProperty, value);
        }

        /// <summary>
        /// Pixels between the canvas top and level zero; every level y adds it. New values take
        /// effect when the profile is next drawn or resized.
        /// </summary>
        public static readonly DependencyProperty TopOffsetProperty = DependencyProperty.Register
        (
            "SV_TopOffset",
            typeof(double),
            typeof(SViewer),
            new PropertyMetadata(0.0, OnLayoutValueChange)
        );

        public double SV_TopOffset
        {
            get => (double)GetValue(TopOffsetProperty);
            set => SetValue(TopOffsetProperty, value);
        }

        /// <summary>
        /// Least depth, in level units, that the drawing height must span. It caps the pixels per
        /// unit at usable height / SV_MinScale, so a shallow profile is not stretched to fill the
        /// canvas.
        /// </summary>
        public static readonly DependencyProperty MinScaleProperty = DependencyProperty.Register
        (
            "SV_MinScale",
            typeof(double),
            typeof(SViewer),
            new PropertyMetadata(1.0, OnLayoutValueChange)
        );

        public double SV_MinScale
        {
            get => (double)GetValue(MinScaleProperty);
            set => SetValue(MinScaleProperty, value);
        }

        /// <summary>
        /// Passed to KxChart when it is built. A change rebuilds the profile when this viewer is
        /// the active one.
        /// </summary>
        public static readonly DependencyProperty SV_ChartModeProperty = DependencyProperty.Register
        (
            "SV_ChartMode",
            typeof(ChartMode),
            typeof(SViewer),
            new PropertyMetadata(ChartMode.Kxx, OnChartModeChange)
        );

        public ChartMode SV_ChartMode
        {
            get => (ChartMode)GetValue(SV_ChartModeProperty);
            set => SetValue(SV_ChartModeProperty, value);
        }

        /// <summary>
        /// Optional add-on drawing. It is initialized with width, top offset and scale on each
        /// build and resized with the profile. While it is set, the hand cursor is not shown over
        /// the layers.
        /// </summary>
        public static readonly DependencyProperty ExtensionProperty = DependencyProperty.Register
        (
            "Extension",
            typeof(IViewerExtension),
            typeof(SViewer),
            new PropertyMetadata(OnExtensionChange)
        );

        public IViewerExtension Extension
        {
            get => (IViewerExtension)GetValue(ExtensionProperty);
            set => SetValue(ExtensionProperty, value);
        }

        // 绘图画笔
        private ChartLine YAxisChartLine;
        /// <summary>
        /// Index 0 is the zero line at SV_TopOffset, and index i + 1 is the lower boundary of layer
        /// i. Sections and arrows for layer i therefore use entries i and i + 1.
        /// </summary>
        private List<LevelLine> LevelLines = new List<LevelLine>();
        /// <summary>
        /// One entry per drawn layer, in collection order, parallel to verticalArrows.
        /// </summary>
        private List<SoilSection> soilSections = new List<SoilSection>();
        private List<VerticalArrow> verticalArrows = new List<VerticalArrow>();
        /// <summary>
        /// Null unless both chart sources held items at the last full build. Mouse moves ask it for
        /// tip values.
        /// </summary>
        private KxChart KxxChart;
        /// <summary>
        /// Held so the water line's shapes can be removed on their own. It is null when the line is
        /// hidden, out of range or already removed.
        /// </summary>
        protected AdditionalLine waterLine;
        protected AdditionalLine formationLine;
        /// <summary>
        /// Created on each full build; the mouse handlers show and hide the value tip through it.
        /// </summary>
        private ChartTip chartTip;
        /// <summary>
        /// Pixels per level unit. It is negative when the deepest drawn Z is negative, so deeper
        /// levels land lower on the canvas. It stays 0 until a draw or resize sets it.
        /// </summary>
        double viewerScale = 0.0;
        private bool isDrawingDisabled = false;

        private SolidColorBrush chartBrush;
        private SolidColorBrush mainTextBrush;
        private SolidColorBrush chartTextBrush;
        private ViewerSettings viewerSettings;

        private RobotUnitSettings settings = new RobotUnitSettings();

        /// <summary>
        /// True once a profile or placeholder has been built. OnRender builds while it is false,
        /// and several callbacks redraw only when it is true.
        /// </summary>
        public bool viewerRendered = false;
        /// <summary>
        /// Banner holding the no-data text. Only RebuildCanvasCollection creates it, and the
        /// single-item branch of ResizeContent repositions it.
        /// </summary>
        private Border currentCoordinates;
        private TextBlock noDataTB;
        /// <summary>
        /// True while another viewer is active; size changes and data notifications are ignored in
        /// that state.
        /// </summary>
        private bool isViewerInactive = true;

        // 全局事件
        private event PropertyChangedEventHandler WaterChangedEventHandler;

        public SViewer()
        {
            // Size changes move existing shapes instead of rebuilding them, see
            // OnViewerSizeChanged.
            MouseMove += new MouseEventHandler(OnViewerMouseMove);
            SizeChanged += new SizeChangedEventHandler(OnViewerSizeChanged);

            this.MouseLeave += new MouseEventHandler(OnViewerMouseLeave);
            chartBrush = new SolidColorBrush(Colors.Gray);
            mainTextBrush = new SolidColorBrush(Colors.Black);
            chartTextBrush = new SolidColorBrush(Colors.Blue);

            viewerSettings = new ViewerSettings();

            // A viewer whose id is still 0 starts active, so it resizes on size changes before any
            // activation notice arrives.
            if (SV_Id == 0)
            {
                isViewerInactive = false;
            }

            InitializeSettings();

            // A tunnelling preview event, so the click is seen before child shapes get it;
            // OnViewerMouseDown marks it handled.
            PreviewMouseLeftButtonDown += new MouseButtonEventHandler(OnViewerMouseDown);
        }

        private void InitializeSettings()
        {
            // Frozen brushes are read-only, so every shape the settings hand them to can share
            // them without change tracking.
            this.chartBrush.Freeze();
            this.mainTextBrush.Freeze();
            this.chartTextBrush.Freeze();

            this.viewerSettings.chartBrush = this.chartBrush;
            this.viewerSettings.mainTextBrush = this.mainTextBrush;
            this.viewerSettings.chartTextBrush = this.chartTextBrush;
            this.viewerSettings.strokeBrush = this.chartBrush;
            this.viewerSettings.levelLineBrush = this.mainTextBrush;
            this.viewerSettings.arrowBrush = this.chartBrush;
            // BottomInternalOffset is subtracted from the height in every scale calculation. For a
            // 500 px canvas with SV_TopOffset 20, the usable height is 500 - 20 - 10 = 470.
            this.viewerSettings.RightInternalOffset = 15;
            this.viewerSettings.BottomInternalOffset = 10;
        }

        /// <summary>
        /// Build Viewers children collection
        /// </summary>
        private void RebuildCanvasCollection()
        {
            // Starts from an empty canvas, since DrawEverything removes every child.
            if (InternalChildren.Count > 0)
            {
                RemoveChildren(ViewerMode.DrawEverything);
            }

            this.LevelLines.Clear();
            // Clearing the water line keeps RemoveChildren from later stripping the last children
            // as if they were water-line shapes.
            this.waterLine = null;

            // With no layers, the axis spans SV_MinScale units. Height 500, offset 20 and MinScale
            // 1 give (500 - 20 - 10) / -1 = -470.
            this.viewerScale = (this.ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / -SV_MinScale;
            // ChartLine receives -viewerScale, a positive pixels-per-unit value.
            this.YAxisChartLine = new ChartLine(ActualHeight - viewerSettings.BottomInternalOffset, ActualWidth, 0, -viewerScale, viewerSettings);

            if (this.Extension != null)
            {
                Extension.Initialize(this.ActualWidth, SV_TopOffset, viewerScale);
            }

            this.currentCoordinates = new Border();
            // ARGB alpha 160 makes the grey banner partly transparent over the axis.
            this.currentCoordinates.Background = new SolidColorBrush(Color.FromArgb(160, 145, 145, 145));
            this.currentCoordinates.Width = this.ActualWidth - 60;
            this.currentCoordinates.Height = 40;
            this.currentCoordinates.BorderThickness = new Thickness(0);

            this.noDataTB = new TextBlock();
            this.noDataTB.Text = Strings.GeoSoilProfile_LackLayeringSoil;
            this.noDataTB.FontSize = 16;
            this.noDataTB.Foreground = new SolidColorBrush(Colors.White);
            this.noDataTB.Width = this.ActualWidth - 60;
            this.noDataTB.FontFamily = new FontFamily("Calibri");
            this.noDataTB.TextAlignment = TextAlignment.Center;
            this.noDataTB.HorizontalAlignment = HorizontalAlignment.Center;
            this.noDataTB.VerticalAlignment = VerticalAlignment.Center;

            currentCoordinates.Child = this.noDataTB;
            // A Z-index of 300 keeps the banner above the axis and level line added after it.
            Panel.SetZIndex(this.currentCoordinates, 300);
            Panel.SetZIndex(this.noDataTB, 300);
            Canvas.SetTop(this.currentCoordinates, this.ActualHeight * 0.45);
            // Centres the banner and shifts it 18 px right. For width 400 it is 340 wide, and its
            // left edge is 200 - 170 + 18 = 48.
            Canvas.SetLeft(this.currentCoordinates, this.ActualWidth / 2 - (this.ActualWidth - 60) / 2 + 18);
            InternalChildren.Add(currentCoordinates);

            // Zero line at x 30 and y SV_TopOffset, labelled with a formatted constant; layer
            // lines take their x from this one.
            LevelLines.Add(new LevelLine(this, 30, SV_TopOffset, Convert.ToDouble(0).ToString("F4", CultureInfo.CurrentCulture.NumberFormat), viewerSettings, false));

            foreach (FrameworkElement shape in LevelLines[0].GetLevelLineShapes())
            {
                InternalChildren.Add(shape);
            }

            foreach (FrameworkElement shape in YAxisChartLine.GetChartShapes())
            {
                InternalChildren.Add(shape);
            }

            if (Extension != null)
            {
                foreach (FrameworkElement shape in Extension.GetShapes())
                {
                    InternalChildren.Add(shape);
                }
            }

            // Marks the viewer as rendered so OnRender stops retrying.
            this.viewerRendered = true;
        }

        /// <summary>
        /// Prepares soil layers, lines and charts of the profile. Returns true when their shapes should be added to the visual
        /// </summary>
        private bool BuildProfile(ViewerMode viewerMode)
        {
            // For a null or empty source nothing is cleared, so any earlier shapes stay on screen.
            if (SV_ItemsSource == null || SV_ItemsSource.GetCollection().Count <= 0)
            {
                return false;
            }

            // A single item bounds no layer, so only the placeholder is drawn. At zero height
            // viewerRendered stays false and OnRender retries later. Both paths return false, so
            // Refresh adds nothing more.
            if (SV_ItemsSource.GetCollection().Count == 1)
            {
                if (this.ActualHeight != 0)
                {
                    RebuildCanvasCollection();
                }
                else
                {
                    viewerRendered = false;
                }
                return false;
            }

            if (this.ActualHeight != 0)
            {
                // The item at Count - 2 is the deepest drawn level. Height 500, offset 20 and
                // bottom Z -10 give 470 / -10 = -47 px per unit.
                viewerScale = (this.ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / SV_ItemsSource.GetCollection()[SV_ItemsSource.GetCollection().Count - 2].Z;
                double minimumScale = (this.ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / SV_MinScale;
                // Caps the magnitude. With SV_MinScale 1 the cap is 470, so -47 stays, while a
                // bottom Z of -0.5 would give -940 and be replaced by -470.
                viewerScale = -viewerScale < minimumScale ? viewerScale : -minimumScale;
            }
            else
            {
                // Zero height marks the scale unusable, so the check below defers drawing.
                viewerScale = double.PositiveInfinity;
            }

            // A zero scale comes from a usable height of exactly zero. Both cases leave
            // viewerRendered false, so OnRender tries again.
            if (double.IsInfinity(viewerScale) || viewerScale == 0)
            {
                viewerRendered = false;
                return false;
            }

            // Water mode rebuilds only the water line with the fresh scale and leaves everything
            // else alone; the caller adds its shapes.
            if (viewerMode == ViewerMode.Water)
            {
                CreateWaterLine(viewerScale);
                return waterLine != null;
            }

            viewerRendered = true;

            // For DrawEverything every child goes, including any placeholder banner.
            if (InternalChildren.Count > 0)
            {
                RemoveChildren(viewerMode);
            }

            chartTip = null;
            waterLine = null;
            formationLine = null;
            KxxChart = null;
            LevelLines.Clear();
            soilSections.Clear();
            verticalArrows.Clear();

            chartTip = new ChartTip(this.ActualWidth);
            // The zero line must exist before the layers, because AddSoilLayer reads LevelLines[0]
            // and LevelLines[index] for each layer's top.
            LevelLines.Add(new LevelLine(this, 30, SV_TopOffset, Convert.ToDouble(0).ToString("F4", CultureInfo.CurrentCulture.NumberFormat), viewerSettings, false));

            // With Count items, indices 0 to Count - 2 become layers and the last item bounds
            // none; only the final layer is flagged isLast. Count 4 draws layers 0 and 1 normally
            // and layer 2 as the last.
            int lastIndex = SV_ItemsSource.GetCollection().Count - 2;
            int index = 0;
            while (index < lastIndex)
            {
                AddSoilLayer(index++, false);
            }
            AddSoilLayer(index, true);

            YAxisChartLine = new ChartLine(this.ActualHeight - viewerSettings.BottomInternalOffset, this.ActualWidth, 0, -viewerScale, viewerSettings);

            // Upward arrow at x 40, from SV_TopOffset to 10 px above it, added straight to the
            // canvas ahead of the shapes AddChildren adds.
            foreach (FrameworkElement shape in new CVectorShape(Colors.Black, Colors.Gray, 40, SV_TopOffset, SV_TopOffset - 10, 10, CArrow.EDirection.EDir_Up, true).GetShapes())
            {
                InternalChildren.Add(shape);
            }

            if (Extension != null)
            {
                Extension.Initialize(this.ActualWidth, SV_TopOffset, viewerScale);
            }

            if (SV_KxChartSource != null && SV_kxChartSource != null && SV_KxChartSource.Count > 0 && SV_kxChartSource.Count > 0)
            {
                // The chart spans a third of the width and gets the level lines so it can align
                // with the layers.
                KxxChart = new KxChart(SV_KxChartSource, SV_kxChartSource, LevelLines, SV_ChartMode, SV_TopOffset, 90, this.ActualWidth / 3, -viewerScale, viewerSettings);
            }

            // Both lines depend on LevelLines and viewerScale set above, so they come last. Each
            // ends up null when hidden or out of range.
            CreateFormationLine(viewerScale);
            CreateWaterLine(viewerScale);
            return true;
        }

        /// <summary>
        /// Adds level line, soil section and thickness arrow of one soil layer
        /// </summary>
        private void AddSoilLayer(int index, bool isLast = false)
        {
            GeoSoilDataModel soilData = SV_ItemsSource.GetCollection()[index];
            NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;

            // Imperial labels divide metres by 0.3048 to give feet, for example 3.0 / 0.3048 ≈
            // 9.8425.
            string levelText = ProjectProperties.GetThis.IsMetricStructureDimension
                ? soilData.Z.ToString("F4", numberFormat)
                : (soilData.Z / 0.3048).ToString("F4", numberFormat);
            // The appended line becomes LevelLines[index + 1]. With scale -47 and offset 20, Z -3
            // puts it at y 161.
            LevelLines.Add(new LevelLine(this, LevelLines[0].X1, viewerScale * soilData.Z + SV_TopOffset, levelText, viewerSettings, isLast));

            // The data model is used through its GeoSoilEntity view for name, colour, symbol and
            // G_IDIL.
            GeoSoilEntity soilEntity = soilData;
            // The section text joins a formatted constant, the soil name, the cohesion text for
            // this item and G_IDIL, which is formatted with the UI culture rather than the current
            // culture.
            string description = Convert.ToDouble(1662).ToString("F4", CultureInfo.CurrentCulture.NumberFormat)
                + soilEntity.G_Name
                + GetCohesionDescription(index)
                + soilEntity.G_IDIL.ToString("F4", CultureInfo.CurrentUICulture.NumberFormat);
            // The section lies between the layer's top and bottom lines, and its label is the
            // 1-based layer number.
            soilSections.Add(new SoilSection(LevelLines[index], LevelLines[index + 1], ConvertToColor(soilEntity.G_Color), SV_SectionDescriptionVisibility, description, soilEntity.G_Symbol, (index + 1).ToString(), 20, viewerSettings));

            // The thickness label uses H with the same unit conversion as the level labels.
            string thicknessText = ProjectProperties.GetThis.IsMetricStructureDimension
                ? soilData.H.ToString("F4", numberFormat)
                : (soilData.H / 0.3048).ToString("F4", numberFormat);
            verticalArrows.Add(new VerticalArrow(LevelLines[index], LevelLines[index + 1], 5, thicknessText, viewerSettings, isLast));
        }

        /// <summary>
        /// Creates an additional level line, or clears it when it is hidden or out of the profile
        /// </summary>
        private void CreateAdditionalLine(ref AdditionalLine line, double scale, bool isVisible, double level, Color color)
        {
            // Levels above zero are drawn on the zero line, so a level of 2.5 becomes 0.
            double lineLevel = level > 0 ? 0 : level;

            // There is no line when no zero line exists yet, when the level lies below the deepest
            // drawn level, or when the line is hidden. With bottom Z -10, a level of -12 fails -12
            // >= -10 and the line is cleared.
            if (LevelLines.Count <= 0 || !(lineLevel >= SV_ItemsSource.GetCollection()[SV_ItemsSource.GetCollection().Count - 2].Z) || !isVisible)
            {
                line = null;
                return;
            }

            // Fresh settings carry only the line brush, so the shared viewer brushes are not
            // changed.
            ViewerSettings lineSettings = new ViewerSettings();
            lineSettings.levelLineBrush = new SolidColorBrush(color);

            string levelText = ProjectProperties.GetThis.IsMetricStructureDimension
                ? lineLevel.ToString("F4", CultureInfo.CurrentCulture.NumberFormat)
                : (lineLevel / 0.3048).ToString("F4", CultureInfo.CurrentCulture.NumberFormat);
            // The position uses the viewerScale field, so the scale must be set before this call.
            line = new AdditionalLine(LevelLines[0], viewerScale * lineLevel + SV_TopOffset, levelText, lineSettings, true);
        }

        private void CreateFormationLine(double scale)
        {
            CreateAdditionalLine(ref formationLine, scale, SV_FormationLineVisibility == Visibility.Visible, SV_FormationSource, Colors.DarkRed);
        }

        private void CreateWaterLine(double scale)
        {
            CreateAdditionalLine(ref waterLine, scale, SV_WaterLineVisibility == Visibility.Visible, SV_WaterSource, Colors.Blue);
        }

        /// <summary>
        /// Resizes drawn elements to the current size of the viewer
        /// </summary>
        private void ResizeContent()
        {
            // Placeholder scale for a single-item source; it is replaced below when layers exist.
            viewerScale = (this.ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / -SV_MinScale;

            if (SV_ItemsSource.GetCollection().Count > 1)
            {
                // Same scale and cap as BuildProfile, so resized shapes land where a full rebuild
                // would put them.
                viewerScale = (this.ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / SV_ItemsSource.GetCollection()[SV_ItemsSource.GetCollection().Count - 2].Z;
                double minimumScale = (this.ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / SV_MinScale;
                viewerScale = -viewerScale < minimumScale ? viewerScale : -minimumScale;
                YAxisChartLine.Resize(this.ActualWidth, this.ActualHeight - viewerSettings.BottomInternalOffset, viewerScale, SV_TopOffset);

                if (LevelLines.Count > 0)
                {
                    LevelLines[0].Resize(this.ActualWidth, SV_TopOffset);
                }

                // BuildProfile made one level line past the zero line, one arrow and one section
                // for each item up to Count-2. The data may have grown since that draw, so the loop
                // also stops at the end of those lists.
                for (int i = 0; i < SV_ItemsSource.GetCollection().Count - 1 && i < soilSections.Count && i < LevelLines.Count - 1; i++)
                {
                    LevelLines[i + 1].Resize(this.ActualWidth, viewerScale * SV_ItemsSource.GetCollection()[i].Z + SV_TopOffset);
                    verticalArrows[i].Resize();
                    soilSections[i].Resize(20);
                }

                if (Extension != null)
                {
                    Extension.Resize(this.ActualWidth, SV_TopOffset, viewerScale);
                }

                if (KxxChart != null)
                {
                    KxxChart.Resize(this.ActualWidth / 3, viewerScale, LevelLines);
                }

                // Only lines that exist and are still visible move; a hidden line's old shapes
                // stay where they were until the next full build.
                if (formationLine != null && SV_FormationLineVisibility == Visibility.Visible)
                {
                    formationLine.Resize(this.ActualWidth, viewerScale * SV_FormationSource + SV_TopOffset);
                }

                if (waterLine != null && SV_WaterLineVisibility == Visibility.Visible)
                {
                    waterLine.Resize(this.ActualWidth, viewerScale * SV_WaterSource + SV_TopOffset);
                }
                return;
            }

            // The single-item view has only the placeholder axis, extension, banner and zero line
            // to move. LevelLines[0] exists here because RebuildCanvasCollection added it.
            YAxisChartLine.Resize(this.ActualWidth, this.ActualHeight - viewerSettings.BottomInternalOffset, viewerScale, SV_TopOffset);

            if (Extension != null)
            {
                Extension.Resize(this.ActualWidth, SV_TopOffset, viewerScale);
            }

            if (currentCoordinates != null)
            {
                this.currentCoordinates.Width = this.ActualWidth - 60;
                Canvas.SetLeft(this.currentCoordinates, this.ActualWidth / 2 - this.currentCoordinates.Width / 2 + 18);
                Canvas.SetTop(this.currentCoordinates, this.ActualHeight * 0.45);
            }

            LevelLines[0].Resize(this.ActualWidth, SV_TopOffset);
        }

        /// <summary>
        /// Draws UserControl based on it's ViewerMode 
        /// </summary>
        public static void Draw(SViewer viewer, ViewerMode viewerMode)
        {
            // Public entry that lets code outside the instance run a refresh in a chosen mode.
            viewer.Refresh(viewerMode);
        }

        /// <summary>
        /// Refreshes UserControl wit specific ViewerMode
        /// </summary>
        private void Refresh(ViewerMode viewerMode)
        {
            // DrawEverything rebuilds and adds all shapes, and Water adds only the water line's
            // shapes. ResizeContent moves existing shapes without creating new ones.
            switch (viewerMode)
            {
                case ViewerMode.DrawEverything:
                    if (BuildProfile(viewerMode))
                    {
                        AddChildren();
                    }
                    break;
                case ViewerMode.Water:
                    if (BuildProfile(viewerMode))
                    {
                        // Adding the water shapes last keeps them at the end of the children,
                        // where RemoveChildren looks for them.
                        foreach (FrameworkElement shape in waterLine.GetLevelLineShapes())
                        {
                            InternalChildren.Add(shape);
                        }
                    }
                    break;
                case ViewerMode.ResizeContent:
                    ResizeContent();
                    break;
            }
        }

        private void AddChildren()
        {
            // Unit caption at the top-left corner; its text depends on whether metric structure
            // dimensions are set.
            TextBlock unitText = new TextBlock();
            unitText.Text = ProjectProperties.GetThis.IsMetricStructureDimension
                ? Convert.ToDouble(1754).ToString("F4", CultureInfo.CurrentCulture.NumberFormat)
                : Convert.ToDouble(1740).ToString("F4", CultureInfo.CurrentCulture.NumberFormat);
            Canvas.SetTop(unitText, 0);
            Canvas.SetLeft(unitText, 5);
            InternalChildren.Add(unitText);

            if (chartTip != null)
            {
                foreach (FrameworkElement shape in chartTip.GetShapes())
                {
                    InternalChildren.Add(shape);
                }
            }

            // Add order sets drawing order, so later children paint over earlier ones at the same
            // Z-index.
            if (LevelLines != null)
            {
                foreach (LevelLine Line in LevelLines)
                {
                    foreach (FrameworkElement shape in Line.GetLevelLineShapes())
                    {
                        InternalChildren.Add(shape);
                    }
                }
            }

            if (soilSections != null)
            {
                foreach (SoilSection section in soilSections)
                {
                    foreach (FrameworkElement shape in section.GetSoilSectionShapes())
                    {
                        InternalChildren.Add(shape);
                    }
                }
            }

            if (verticalArrows != null)
            {
                foreach (VerticalArrow verticalArrow in verticalArrows)
                {
                    foreach (FrameworkElement shape in verticalArrow.GetArrowShapes())
                    {
                        InternalChildren.Add(shape);
                    }
                }
            }

            if (YAxisChartLine != null)
            {
                foreach (FrameworkElement shape in YAxisChartLine.GetChartShapes())
                {
                    InternalChildren.Add(shape);
                }
            }

            if (Extension != null)
            {
                foreach (FrameworkElement shape in Extension.GetShapes())
                {
                    InternalChildren.Add(shape);
                }
            }

            if (KxxChart != null)
            {
                foreach (FrameworkElement shape in KxxChart.GetShapes())
                {
                    InternalChildren.Add(shape);
                }
            }

            if (formationLine != null)
            {
                foreach (FrameworkElement shape in formationLine.GetLevelLineShapes())
                {
                    InternalChildren.Add(shape);
                }
            }

            // The water line goes last, so a later water-only removal takes it off the end of the
            // collection.
            if (waterLine != null)
            {
                foreach (FrameworkElement shape in waterLine.GetLevelLineShapes())
                {
                    InternalChildren.Add(shape);
                }
            }
        }
        
        #region 绘制控制方法

        /// <summary>
        /// Static function that removes drawn elements from the visual. Could be used when visual needs cleaning
        /// </summary>
        private static void ClearVisual(SViewer target, ViewerMode viewerMode)
        {
            target.RemoveChildren(viewerMode);
        }

        /// <summary>
        /// Function that removes drawn elements of current visual, according to given ViewerMode
        /// </summary>
        private void RemoveChildren(ViewerMode viewerMode)
        {
            int numberOfExistingChildren;

            switch (viewerMode)
            {
                case ViewerMode.DrawEverything:
                    numberOfExistingChildren = InternalChildren.Count;
                    // Removing from the end keeps the remaining indices valid.
                    for (int i = numberOfExistingChildren; i > 0; i--)
                    {
                        InternalChildren.RemoveAt(i - 1);
                    }
                    break;
                default:
                    // Partial removal takes the last three children as the water line's shapes,
                    // which relies on the water line having been added last. Nothing is removed
                    // when no water line is held.
                    if (waterLine != null && InternalChildren.Count > 0)
                    {
                        InternalChildren.RemoveAt(InternalChildren.Count - 1);
                        InternalChildren.RemoveAt(InternalChildren.Count - 1);
                        InternalChildren.RemoveAt(InternalChildren.Count - 1);
                        waterLine = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Function that converts integer color value to standard WPF RGB color
        /// </summary>
        private Color ConvertToColor(long dec)
        {
            // Reads the value as 0xRRGGBB: 0x336699 gives red 51, green 102 and blue 153. Bits
            // above the low 24 are masked out.
            var r = Convert.ToByte(((dec & 0xff0000) >> 0x10));
            var g = Convert.ToByte(((dec & 0xff00) >> 8));
            var b = Convert.ToByte((dec & 0xff));
            return Color.FromRgb(r, g, b);
        }

        /// <summary>
        /// Function that subscribes the viewer to data and water change notifications
        /// </summary>
        private void SubscribeEvents(string propertyKey)
        {
            // The data-source key attaches OnGeoDataChanged to the current service's
            // PropertyChanged.
            if (propertyKey == Convert.ToDouble(1768).ToString("F4", CultureInfo.CurrentCulture.NumberFormat) && SV_ItemsSource != null)
            {
                SV_ItemsSource.PropertyChanged += new PropertyChangedEventHandler(OnGeoDataChanged);
            }

            if (propertyKey == Convert.ToDouble(1794).ToString("F4", CultureInfo.CurrentCulture.NumberFormat))
            {
                // Removing before adding leaves exactly one OnWaterChanged in the private event,
                // since delegates for the same method and instance compare equal.
                if (WaterChangedEventHandler != null)
                {
                    WaterChangedEventHandler -= new PropertyChangedEventHandler(OnWaterChanged);
                }
                WaterChangedEventHandler += new PropertyChangedEventHandler(OnWaterChanged);
            }
        }

        /// <summary>
        /// Function that changes Isdrawing bool to disable profile drawing or activate it
        /// </summary>
        public void ChangeIsDrawingDisabled(bool isDisabled)
        {
            this.isDrawingDisabled = isDisabled;
        }

        /// <summary>
        /// Function that returns the soil section description for cohesive or non-cohesive soil
        /// </summary>
        private string GetCohesionDescription(int i)
        {
            // Chooses between two formatted constants by the item's G_IsCohesive flag.
            if (SV_ItemsSource.GetCollection()[i].G_IsCohesive)
            {
                return Convert.ToDouble(1820).ToString("F4", CultureInfo.CurrentCulture.NumberFormat);
            }
            return Convert.ToDouble(1850).ToString("F4", CultureInfo.CurrentCulture.NumberFormat);
        }

        /// <summary>
        /// Function for Canvas Resize
        /// </summary>
        private void OnViewerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Inactive or not-yet-rendered viewers skip resizing; OnRender builds an unrendered
            // one instead.
            if (!isViewerInactive && viewerRendered)
            {
                Refresh(ViewerMode.ResizeContent);
            }
        }

        /// <summary>
        /// Mouse Move function for point the mouse cursor
        /// </summary>
        private void OnViewerMouseMove(object _sender, MouseEventArgs _e)
        {
            double mouseY;

            Point pos;

            pos = _e.GetPosition(this);
            mouseY = pos.Y;

            var pos2 = _e.GetPosition(this);
            double tipX = pos2.X;

            // With a chart present, the tip shows only between the first and last chart Z and
            // between x 50 and width - 35; elsewhere it is hidden.
            if (KxxChart != null && SV_KxChartSource != null && SV_kxChartSource != null && SV_KxChartSource.Count > 0 && SV_kxChartSource.Count > 0)
            {
                if (mouseY > this.viewerScale * SV_KxChartSource[SV_KxChartSource.Count - 1].Z + SV_TopOffset ||
                    mouseY < this.viewerScale * SV_KxChartSource[0].Z + SV_TopOffset ||
                    tipX <= 50 || tipX >= ActualWidth - 35)
                {
                    chartTip.DisableTip();
                    return;
                }

                // The tip sits left of centre, and the chart receives the pointer's pixel distance
                // below the zero line.
                chartTip.CreateTip(ActualWidth / 2 - 15, mouseY, ActualWidth, KxxChart.GenerateTip(mouseY - SV_TopOffset));
                return;
            }

            // When an extension is set, the cursor is left unchanged outside the chart case.
            if (Extension != null)
            {
                return;
            }

            if (SV_ItemsSource == null || SV_ItemsSource.GetCollection().Count <= 1)
            {
                return;
            }

            // The hand cursor shows only between the zero line and the deepest level line, inside
            // the same horizontal margins as the tip.
            if (mouseY > this.viewerScale * SV_ItemsSource.GetCollection()[SV_ItemsSource.GetCollection().Count - 2].Z + SV_TopOffset ||
                mouseY < SV_TopOffset ||
                tipX <= 50 || tipX >= ActualWidth - 35)
            {
                _e.MouseDevice.OverrideCursor = null;
                return;
            }

            _e.MouseDevice.OverrideCursor = Cursors.Hand;
        }

        /// <summary>
        /// Event when Mose is Leaved from Profile Control
        /// </summary>
        private void OnViewerMouseLeave(object _sender, MouseEventArgs _e)
        {
            // The override cursor set in OnViewerMouseMove applies beyond this control, so it is
            // reset here along with the tip.
            if (chartTip != null)
            {
                _e.MouseDevice.OverrideCursor = null;
                chartTip.DisableTip();
            }
        }

        /// <summary>
        /// Event when Profile Control is clicked
        /// </summary>
        private void OnViewerMouseDown(object _sender, MouseEventArgs _e)
        {
            int k;
            var pos = _e.GetPosition(this);
            double mouseY = pos.Y;

            if (SV_ItemsSource == null)
            {
                return;
            }

            // A click with y less than the first item's Z plus SV_TopOffset selects index 0.
            if (mouseY < SV_ItemsSource.GetCollection()[0].Z + SV_TopOffset)
            {
                SV_SelectedProfile = 0;
            }
            else
            {
                int j = SV_ItemsSource.GetCollection().Count;
                // Picks the first item whose scaled line lies below the click. Scale -47, offset
                // 20 and Z values -2, -5, -9 give lines at 114, 255 and 443, so a click at y 200
                // selects index 1. A click below every line leaves the selection unchanged.
                for (k = 0; k < j; k++)
                {
                    if (SV_ItemsSource.GetCollection()[k].Z * viewerScale + SV_TopOffset > mouseY)
                    {
                        SV_SelectedProfile = k;
                        break;
                    }
                }
            }

            // Marking the preview event handled stops the button-down from reaching child shapes.
            _e.Handled = true;
        }

        /// <summary>
        /// Event for Drawing when GeoDataService is changed, or when IsDrawingDisabled is changed to false
        /// </summary>
        private void OnGeoDataChanged(object _sender, PropertyChangedEventArgs _e)
        {
            // For one property name, this viewer becomes active exactly when the service's
            // ActiveViewerId equals SV_Id.
            if (_e.PropertyName == Convert.ToDouble(1880).ToString("F4", CultureInfo.CurrentCulture.NumberFormat))
            {
                isViewerInactive = !(SV_ItemsSource.ActiveViewerId == SV_Id);
            }

            // An inactive viewer, or a service with drawing disabled, skips the redraw.
            if (isViewerInactive || SV_ItemsSource.IsDrawingDisabled)
            {
                return;
            }

            Refresh(ViewerMode.DrawEverything);
        }

        /// <summary>
        /// Event for Drawing water line change
        /// </summary>
        private void OnWaterChanged(object _sender, PropertyChangedEventArgs _e)
        {
            // Rebuilds and adds only the water line.
            Refresh(ViewerMode.Water);
        }
        #endregion

        #region Dependency Property Sets
        /// <summary>
        /// Static function that handles what happens when data context(geologic dataservice) has been changed for current profile control
        /// </summary>
        private static void OnDataContextChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
            ((SViewer)_d).SubscribeEvents(Convert.ToDouble(1912).ToString("F4", CultureInfo.CurrentCulture.NumberFormat));
            // OnRender draws an unrendered viewer, so only a rendered one redraws here.
            if (((SViewer)_d).viewerRendered)
            {
                Draw((SViewer)_d, ViewerMode.DrawEverything);
            }
        }

        /// <summary>
        /// Static function that handles what happens when KIL chart values or chart refresh value are changed for current profile control
        /// </summary>
        private static void OnKxChartRefreshChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
            // Redraws only a rendered viewer whose SV_Id matches the service's ActiveViewerId.
            if (((SViewer)_d).viewerRendered && ((_d as SViewer).SV_ItemsSource != null && (_d as SViewer).SV_Id == ((SViewer)_d).SV_ItemsSource.ActiveViewerId))
            {
                Draw((SViewer)_d, ViewerMode.DrawEverything);
            }
        }

        /// <summary>
        /// Static function that handles what happens when chart mode is changed for current profile control
        /// </summary>
        private static void OnChartModeChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
            // Checks for the active viewer but not for a rendered one; BuildProfile still returns
            // early when the height or data is missing.
            if ((_d as SViewer).SV_ItemsSource != null && (_d as SViewer).SV_Id == ((SViewer)_d).SV_ItemsSource.ActiveViewerId)
            {
                ((SViewer)_d).Refresh(ViewerMode.DrawEverything);
            }
        }

        /// <summary>
        /// Static function that handles what happens when average water level height has been changed for current profile control
        /// </summary>
        private static void OnWaterSourceChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
            ((SViewer)_d).SubscribeEvents(Convert.ToDouble(1938).ToString("F4", CultureInfo.CurrentCulture.NumberFormat));
            // The old water shapes go first, so the new line is not stacked on them.
            SViewer.ClearVisual((SViewer)_d, ViewerMode.Water);
            Draw((SViewer)_d, ViewerMode.Water);
        }

        /// <summary>
        /// Static function that handles what happens when average formation level height has been changed for current profile control
        /// </summary>
        private static void OnFormationSourceChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
            // No formation-only mode exists, so a level change rebuilds the whole profile under
            // the same guards as the chart callbacks.
            if (((SViewer)_d).viewerRendered && (_d as SViewer).SV_ItemsSource != null && (_d as SViewer).SV_Id == ((SViewer)_d).SV_ItemsSource.ActiveViewerId)
            {
                Draw((SViewer)_d, ViewerMode.DrawEverything);
            }
        }

        /// <summary>
        /// Static function that handles what happens when water level visibility is changed for current profile control
        /// </summary>
        private static void OnWaterLineVisibilityChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
            // Visible adds the line and Collapsed strips it. Hidden matches neither branch and
            // changes nothing.
            if ((Visibility)_e.NewValue == Visibility.Visible)
            {
                Draw((SViewer)_d, ViewerMode.Water);
            }
            else if ((Visibility)_e.NewValue == Visibility.Collapsed)
            {
                SViewer.ClearVisual((SViewer)_d, ViewerMode.Water);
            }
        }

        /// <summary>
        /// Static function that handles what happens when formation level visibility is changed for current profile control
        /// </summary>
        private static void OnFormationLineVisibilityChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
            // Any new value, Hidden included, rebuilds everything; CreateFormationLine then yields
            // null unless the value is Visible.
            Draw((SViewer)_d, ViewerMode.DrawEverything);
        }


        /// <summary>
        /// Static function that handles what happens when top offset or minimal scale is changed for current profile control
        /// </summary>
        private static void OnLayoutValueChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
        }
        
        /// <summary>
        /// Static function that handles what happens when Extension has been changed for current profile control
        /// </summary>
        private static void OnExtensionChange(object _d, DependencyPropertyChangedEventArgs _e)
        {
            // Redraws only a rendered viewer; otherwise the new extension is initialized and drawn
            // on the first build.
            if (((SViewer)_d).viewerRendered)
            {
                Draw((SViewer)_d, ViewerMode.DrawEverything);
            }
        }


        #endregion
        /// <summary>
        /// Overloaded default OnRender call, that adds soil visualization
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            // After a successful build, only the base canvas rendering runs.
            if (viewerRendered)
            {
                base.OnRender(dc);
                return;
            }

            // Until then each render pass tries a full build, so a viewer that first had zero
            // height draws itself once layout gives it a size. Base rendering is skipped in these
            // passes.
            Refresh(ViewerMode.DrawEverything);
        }
    }
}
