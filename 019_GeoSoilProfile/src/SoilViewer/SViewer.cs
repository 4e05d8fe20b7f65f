/*
 * Draws a vertical soil profile on a WPF canvas: each collection item becomes a coloured section
 * bounded by level lines, with a thickness arrow, a depth axis, an optional Kx chart, an optional
 * extension overlay and optional water and formation lines. Property callbacks, data-service
 * PropertyChanged notifications, size changes and OnRender all lead to Render. Render either
 * rebuilds everything (PrepareContent, then AddShapesToCanvas), only repositions existing shapes
 * (ResizeShapes), or rebuilds only the water line. PrepareContent computes the shared scale field
 * that maps a depth Z to y = scale * Z + SV_TopOffset, and later resizes, hit tests and lines all
 * read that field. A collection with exactly one item shows a missing-layering notice instead of
 * sections.
 */
using System.Collections.Generic;

namespace GeoSoilProfile.SoilViewer
{
    /// Třída zajišťuje základní kreslení viewru
    /// 
    /// @note SViewer je naděděn z panel canvasu, do kterého se 
    /// uložené geologické profily vykreslují pomocí obecnych drawovacích funkcí v canvasu
    public partial class SViewer : System.Windows.Controls.Canvas
    {
        #region DOPs
        /// <summary>
        ///  GeoDataService high depencency
        /// </summary>;
        public static readonly System.Windows.DependencyProperty ItemsSourceProperty;

        /// <summary>
        ///  Property that represents a level of a formation
        /// </summary>;
        public static readonly System.Windows.DependencyProperty FormationSourceProperty;
        
        /// <summary>
        ///  Property that represents a level of underground water
        ///  in current viewer
        /// </summary>;
        public static readonly System.Windows.DependencyProperty WaterSourceProperty;

        /// <summary>
        ///  Unique viewer ID.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IdProperty;

        /// <summary>
        /// Currently selected profile
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectedProfileProperty;

        /// <summary>
        /// Visibility of a water line in current viewer
        /// </summary>
        public static readonly System.Windows.DependencyProperty WaterLineVisibilityProperty;

        /// <summary>
        /// Visibility of a formation line in current viewer
        /// </summary>
        public static readonly System.Windows.DependencyProperty FormationLineVisibilityProperty;

        /// <summary>
        /// Visibility of a section description line in current viewer
        /// </summary>
        public static readonly System.Windows.DependencyProperty SectionDescriptionVisibilityProperty;

        /// <summary>
        /// Data source of the Kx chart.
        /// </summary>
        public static readonly System.Windows.DependencyProperty KxChartSourceProperty;

        /// <summary>
        /// Data source of the Kx chart.
        /// </summary>
        public static readonly System.Windows.DependencyProperty kxChartSourceProperty;

        /// <summary>
        /// Refreshing propoerty
        /// </summary>
        public static readonly System.Windows.DependencyProperty KxChartRefreshProperty;

        /// <summary>
        /// Distance from top of a viewer
        /// </summary>
        public static readonly System.Windows.DependencyProperty TopOffsetProperty;

        /// <summary>
        /// Minimal scale used for generating a profile.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MinScaleProperty;

        /// <summary>
        /// Mode of the Kx chart
        /// </summary>
        public static readonly System.Windows.DependencyProperty SV_ChartModeProperty;
        #endregion

        #region Properties

        /// <summary>
        /// Data service whose GetCollection() supplies the profile items. Setting it subscribes
        /// OnItemsSourcePropertyChanged through AttachHandlers and redraws everything only if the
        /// viewer has already been rendered. Its ActiveViewerId is compared with SV_Id so that only
        /// one viewer reacts to shared changes.
        /// </summary>
        public IGeoDataService SV_ItemsSource
        {
            get { return (IGeoDataService)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Depth of the formation line, in the same units as the items' Z. CreateAdditionalLine
        /// draws positive values at 0 and hides the line when the value lies below the profile
        /// bottom.
        /// </summary>
        public double SV_FormationSource
        {
            get { return (double)GetValue(FormationSourceProperty); }
            set { SetValue(FormationSourceProperty, value); }
        }

        /// <summary>
        /// Depth of the water line, handled like SV_FormationSource. A change rebuilds only the
        /// water line instead of the whole profile.
        /// </summary>
        public double SV_WaterSource
        {
            get { return (double)GetValue(WaterSourceProperty); }
            set { SetValue(WaterSourceProperty, value); }
        }

        /// <summary>
        /// Registered default is 0. It is compared with SV_ItemsSource.ActiveViewerId to decide
        /// whether this viewer is the active one that redraws on shared changes.
        /// </summary>
        public int SV_Id
        {
            get { return (int)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Index of the collection item hit by the last left click. Its registered default is -1,
        /// and a click below every item leaves it unchanged.
        /// </summary>
        public int SV_SelectedProfile
        {
            get { return (int)GetValue(SelectedProfileProperty); }
            set { SetValue(SelectedProfileProperty, value); }
        }

        /// <summary>
        /// Visible builds the water line and appends only its shapes, and Collapsed removes them.
        /// Hidden triggers neither, so the shapes already drawn stay in place.
        /// </summary>
        public System.Windows.Visibility SV_WaterLineVisibility
        {
            get { return (System.Windows.Visibility)GetValue(WaterLineVisibilityProperty); }
            set { SetValue(WaterLineVisibilityProperty, value); }
        }

        /// <summary>
        /// Any change triggers a full redraw, even when this viewer is not the active one.
        /// </summary>
        public System.Windows.Visibility SV_FormationLineVisibility
        {
            get { return (System.Windows.Visibility)GetValue(FormationLineVisibilityProperty); }
            set { SetValue(FormationLineVisibilityProperty, value); }
        }

        /// <summary>
        /// Passed to each SoilSection when it is built. It has no change callback, so a new value
        /// appears only at the next full draw.
        /// </summary>
        public System.Windows.Visibility SV_SectionDescriptionVisibility
        {
            get { return (System.Windows.Visibility)GetValue(SectionDescriptionVisibilityProperty); }
            set { SetValue(SectionDescriptionVisibilityProperty, value); }
        }

        /// <summary>
        /// The Kx chart is built only when this and SV_kxChartSource are both non-null and
        /// non-empty. The Z values of its first and last rows bound the vertical band where the
        /// mouse tip appears.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<KResults> SV_KxChartSource
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<KResults>)GetValue(KxChartSourceProperty); }
            set { SetValue(KxChartSourceProperty, value); }
        }

        /// <summary>
        /// Second data set handed to KxChart. A change runs the same OnKxChartChanged redraw as
        /// SV_KxChartSource.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<kResults> SV_kxChartSource
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<kResults>)GetValue(kxChartSourceProperty); }
            set { SetValue(kxChartSourceProperty, value); }
        }

        /// <summary>
        /// The drawing code does not read this value. Toggling it only fires OnKxChartChanged,
        /// which forces a full redraw of the active, already rendered viewer.
        /// </summary>
        public bool SV_KxChartRefresh
        {
            get { return (bool)GetValue(KxChartRefreshProperty); }
            set { SetValue(KxChartRefreshProperty, value); }
        }

        /// <summary>
        /// Pixel y of depth 0 and the top of the drawing area. Its change callback is empty, so a
        /// new value is used only at the next draw or resize.
        /// </summary>
        public double SV_TopOffset
        {
            get { return (double)GetValue(TopOffsetProperty); }
            set { SetValue(TopOffsetProperty, value); }
        }

        /// <summary>
        /// Smallest depth span that the drawing height represents: the scale magnitude is capped at
        /// available height / SV_MinScale. The default is 1.0. Like SV_TopOffset, changing it
        /// redraws nothing by itself.
        /// </summary>
        public double SV_MinScale
        {
            get { return (double)GetValue(MinScaleProperty); }
            set { SetValue(MinScaleProperty, value); }
        }

        /// <summary>
        /// Passed to KxChart at construction. A change redraws only when this viewer is the
        /// service's active one.
        /// </summary>
        public GeoSoilProfile.SoilViewer.Resource.ChartMode SV_ChartMode
        {
            get { return (GeoSoilProfile.SoilViewer.Resource.ChartMode)GetValue(SV_ChartModeProperty); }
            set { SetValue(SV_ChartModeProperty, value); }
        }

        /// <summary>
        /// Initialized and resized with the viewer width, SV_TopOffset and scale, and its shapes
        /// are added after the chart line. While it is set, hovering never switches to the hand
        /// cursor. A change redraws only a viewer that is already rendered.
        /// </summary>
        public GeoSoilProfile.Extensions.ExtensionBase.IViewerExtension Extension
        {
            get { return (GeoSoilProfile.Extensions.ExtensionBase.IViewerExtension)GetValue(ExtensionProperty); }
            set { SetValue(ExtensionProperty, value); }
        }

        /// <summary>
        /// AttachHandlers keeps exactly one OnWaterChanged subscription here. When raised, the
        /// handler re-renders the water line.
        /// </summary>
        private event System.ComponentModel.PropertyChangedEventHandler WaterChangedEventHandler;
        #endregion

        #region Fields
        /// <summary>
        /// Depth axis along the bottom of the drawing area. It is rebuilt by every full draw and by
        /// DrawMissingLayering, and resized in both branches of ResizeShapes.
        /// </summary>
        private ChartLine chartLine;

        /// <summary>
        /// Index 0 is the top line at SV_TopOffset, and index k + 1 is the bottom line of section
        /// k. Sections and arrows hold these lines by index, and KxChart receives the whole list.
        /// </summary>
        private System.Collections.Generic.List<LevelLine> levelLines;

        /// <summary>
        /// One entry per drawn section, in collection order, matched by index with levelLines and
        /// verticalArrows in ResizeShapes.
        /// </summary>
        private System.Collections.Generic.List<SoilSection> soilSections;

        /// <summary>
        /// Thickness arrows, one per section, in the same order as soilSections.
        /// </summary>
        private System.Collections.Generic.List<VerticalArrow> verticalArrows;

        /// <summary>
        /// Null unless both Kx sources were non-empty at the last full draw; OnMouseMove and
        /// ResizeShapes check it.
        /// </summary>
        private KxChart kxChart;

        /// <summary>
        /// Null when the line is hidden, out of range or cleared. When set, its shapes are the last
        /// children added to the canvas.
        /// </summary>
        protected AdditionalLine waterLine;

        /// <summary>
        /// Built after the sections on each full draw; null when the line is hidden or outside the
        /// profile.
        /// </summary>
        protected AdditionalLine formationLine;

        /// <summary>
        /// Recreated with the current width on each full draw. It is null before the first one,
        /// which is why OnMouseLeave checks it.
        /// </summary>
        private ChartTip chartTip;

        /// <summary>
        /// Pixels per unit of Z, shared by drawing, resizing and hit testing through y = scale * Z
        /// + SV_TopOffset. It is negative for negative depths; for example, -50 places Z = -8 at
        /// 400 px below the top offset.
        /// </summary>
        private double scale;

        private bool isDrawingDisabled;

        /// <summary>
        /// Frozen in InitializeBrushes and shared by several ViewerSettings slots.
        /// </summary>
        private System.Windows.Media.SolidColorBrush grayBrush;

        private System.Windows.Media.SolidColorBrush blackBrush;

        private System.Windows.Media.SolidColorBrush blueBrush;

        /// <summary>
        /// Brushes and internal offsets passed to every shape object. BottomInternalOffset is the
        /// margin kept free below the profile.
        /// </summary>
        private ViewerSettings viewerSettings;

        private BIMCommonUtils.Converters.Units.RobotUnitSettings unitSettings;

        /// <summary>
        /// Determines wether was viewer redered previously or not
        /// </summary>
        public bool viewerRendered;

        /// <summary>
        /// Created only by DrawMissingLayering. ResizeShapes repositions it whenever it exists.
        /// </summary>
        private System.Windows.Controls.Border messageBorder;

        private System.Windows.Controls.TextBlock messageText;

        /// <summary>
        /// True while the service's ActiveViewerId differs from SV_Id. It suppresses size-driven
        /// and PropertyChanged-driven redraws.
        /// </summary>
        private bool isInactiveViewer;
        #endregion

        /// <summary>
        /// Public entry point used by the static property callbacks, which have no instance access
        /// to the private Render.
        /// </summary>
        public static void Draw(SViewer viewer, GeoSoilProfile.SoilViewer.Resource.ViewerMode viewerMode)
        {
            viewer.Render(viewerMode);
        }

        public static readonly System.Windows.DependencyProperty ExtensionProperty;

        /// <summary>
        /// DrawEverything adds shapes only if PrepareContent succeeded. ResizeContent only moves
        /// objects made by an earlier full draw, so it must not run before one. Water rebuilds the
        /// water line and appends its shapes last among the children, which is what ClearChildren's
        /// water mode relies on. Any other mode does nothing.
        /// </summary>
        private void Render(GeoSoilProfile.SoilViewer.Resource.ViewerMode viewerMode)
        {
            if (viewerMode == GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything)
            {
                if (PrepareContent(viewerMode) == true)
                {
                    AddShapesToCanvas();
                }
                return;
            }

            if (viewerMode == GeoSoilProfile.SoilViewer.Resource.ViewerMode.ResizeContent)
            {
                ResizeShapes();
                return;
            }

            if (viewerMode == GeoSoilProfile.SoilViewer.Resource.ViewerMode.Water)
            {
                if (PrepareContent(viewerMode) == false)
                {
                    return;
                }

                foreach (System.Windows.FrameworkElement shape in waterLine.GetLevelLineShapes())
                {
                    this.Children.Add(shape);
                }
            }
        }

        /// <summary>
        /// Checks the properties of the yet empty or redisplayed viewer, 
        /// whether it can be rendered yet, or if all requirements are fulfilled
        /// </summary>
        /// <param name="viewerMode">Drawing mode</param>
        private bool PrepareContent(GeoSoilProfile.SoilViewer.Resource.ViewerMode viewerMode)
        {
            System.Collections.Generic.List<System.Windows.FrameworkElement> arrowShapes;

            // Nothing can be drawn without a service or with an empty collection. In that case
            // viewerRendered keeps its current value.
            if (SV_ItemsSource == null || SV_ItemsSource.GetCollection().Count <= 0)
            {
                return false;
            }

            // Sections run from index 0 to Count - 2, so one item yields none. With a known height
            // the missing-layering notice is drawn; with height 0 viewerRendered is cleared so
            // that OnRender retries after layout. Both paths return false, so Render adds nothing
            // further.
            if (SV_ItemsSource.GetCollection().Count == 1)
            {
                if (ActualHeight != 0)
                {
                    DrawMissingLayering();
                }
                else
                {
                    viewerRendered = false;
                }
                return false;
            }

            // Before layout the height is 0, and an infinite scale makes the check below reject
            // the draw.
            if (ActualHeight == 0)
            {
                scale = double.PositiveInfinity;
            }
            else
            {
                // Example: height 410, top offset 0 and bottom offset 10 leave 400 px. With bottom
                // depth Z = -8 this gives scale = -50. With the default MinScale 1 the cap is 400,
                // and 50 < 400 keeps -50. With Z = -0.5, scale = -800 exceeds the cap and becomes
                // -400, so at least MinScale of depth fills the height.
                scale = (ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) 
                    / SV_ItemsSource.GetCollection()[this.SV_ItemsSource.GetCollection().Count - 2].Z;
                scale = -scale <
                    (ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / SV_MinScale
                    ? scale : (ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / -SV_MinScale;
            }

            // An infinite or zero scale cannot place shapes. Clearing viewerRendered lets OnRender
            // try again later.
            if (double.IsInfinity(scale) || scale == 0)
            {
                viewerRendered = false;
                return false;
            }

            // Water mode only rebuilds the water line with the current scale. It removes no
            // children, because the callers clear the old water shapes first.
            if (viewerMode == GeoSoilProfile.SoilViewer.Resource.ViewerMode.Water)
            {
                CreateWaterLine(scale);
                return waterLine != null;
            }

            // Set before any early exit below, so callbacks fired while shapes are rebuilt already
            // treat the viewer as rendered.
            this.viewerRendered = true;

            // In DrawEverything mode this removes every child, including the previous arrow,
            // message border and extension shapes.
            if (this.Children.Count > 0)
            {
                ClearChildren(viewerMode);
            }

            // Resetting these references keeps objects from the previous draw from being added
            // again by AddShapesToCanvas. The Kx chart and the additional lines come back only if
            // they are rebuilt below.
            chartTip = null;
            waterLine = null;
            formationLine = null;
            kxChart = null;
            levelLines.Clear();
            soilSections.Clear();
            verticalArrows.Clear();
            chartTip = new ChartTip(ActualWidth);

            // Top line at x 30 and y SV_TopOffset, labelled with depth 0. AddSection copies its
            // X1, and CreateAdditionalLine anchors to it.
            levelLines.Add(
                new LevelLine(
                    this,
                    30,
                    SV_TopOffset,
                    0d.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1620), System.Globalization.CultureInfo.CurrentCulture.NumberFormat),
                    viewerSettings,
                    false));

            // The loop covers indices 0 to Count - 3, and the final call passes i = Count - 2 as
            // the last section. Example: Count = 4 draws sections 0 and 1, then 2 as last, leaving
            // levelLines with 4 entries. The item at Count - 1 gets no section.
            int i;
            for (i = 0; i < SV_ItemsSource.GetCollection().Count - 2; i++)
            {
                AddSection(i, false);
            }
            AddSection(i, true);

            // Axis built with the current width and the bottom of the drawing area, using -scale.
            chartLine = new ChartLine(ActualHeight - viewerSettings.BottomInternalOffset, ActualWidth, 0, -scale, viewerSettings);

            // Arrow drawn at x 40 from SV_TopOffset up to SV_TopOffset - 10. It is added directly
            // here, so it sits beneath everything AddShapesToCanvas appends afterwards.
            arrowShapes = new CVectorShape(System.Windows.Media.Colors.Black, System.Windows.Media.Colors.Gray, 40,
                SV_TopOffset, SV_TopOffset - 10, 10, CArrow.EDirection.EDir_Up, true).GetShapes();

            foreach (System.Windows.FrameworkElement shape in arrowShapes)
            {
                this.Children.Add(shape);
            }

            // The extension receives the same scale as the profile so that its shapes line up with
            // the depths.
            if (Extension != null)
            {
                Extension.Initialize(ActualWidth, SV_TopOffset, scale);
            }

            // Both Kx sources must be present and non-empty. The chart takes a third of the width
            // and the level lines built above.
            if (SV_KxChartSource != null && SV_kxChartSource != null && SV_KxChartSource.Count > 0 && SV_kxChartSource.Count > 0)
            {
                kxChart = new KxChart(SV_KxChartSource, SV_kxChartSource, levelLines, SV_ChartMode, SV_TopOffset, 90, ActualWidth / 3, -scale, viewerSettings);
            }

            // These run last because CreateAdditionalLine reads levelLines[0] and the scale field.
            // They are created formation first, then water.
            CreateFormationLine(scale);
            CreateWaterLine(scale);
            return true;
        }

        /// <summary>
        /// Kreslí jeden řez z dané sady souboru.
        /// </summary>
        /// <param name="index">Aktualni sekce, ktera bude vykreslena.</param>
        /// <param name="isLastSection">Whether the section is the last one of the profile</param>
        private void AddSection(int index, bool isLastSection = false)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(240) == false)
            {
                return;
            }

            // Z is the depth of this section's bottom line, H is the thickness shown on its arrow,
            // and G_* fields supply colour, texts and symbol.
            GeoSoilDatabase.DB.GeoSoilDataModel section = SV_ItemsSource.GetCollection()[index];
            System.Globalization.NumberFormatInfo numberFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

            // The bottom level line of this section must be added before the section and arrow,
            // because they read levelLines[index] as the top and levelLines[index + 1] as the
            // bottom. At entry levelLines.Count equals index + 1. In the non-metric branch the
            // value is divided by 0.3048, so 3.048 is shown as 10.
            levelLines.Add(
            new LevelLine(this, 
                levelLines[0].X1, 
                scale * section.Z + SV_TopOffset, 
                GeoCommonUtils.ProjectProperties.GetThis.IsMetricStructureDimension
                ? section.Z.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1648), numberFormat)
                : (section.Z / 0.3048).ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1634), numberFormat), 
                viewerSettings, isLastSection));

            // The section fills the space between its top and bottom lines. Its label joins a
            // fixed prefix, G_Name, the cohesive or non-cohesive text and G_IDIL formatted with
            // CurrentUICulture, while the depths use CurrentCulture. The displayed section number
            // is one-based.
            soilSections.Add(
            new SoilSection(levelLines[index], levelLines[index + 1],
                ColorFromLong(section.G_Color), SV_SectionDescriptionVisibility,
                string.Concat(
                    OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1662),
                    section.G_Name,
                    GetMaterialDescription(index),
                    section.G_IDIL.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1670), System.Globalization.CultureInfo.CurrentUICulture.NumberFormat)),
                section.G_Symbol, (index + 1).ToString(), 20,
                viewerSettings));

            // The thickness arrow spans the same two lines, and H is converted to the non-metric
            // display the same way as Z.
            verticalArrows.Add(
            new VerticalArrow(levelLines[index],
                levelLines[index + 1], 5,
                GeoCommonUtils.ProjectProperties.GetThis.IsMetricStructureDimension
                ? section.H.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1698), numberFormat)
                : (section.H / 0.3048).ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1684), numberFormat),
                viewerSettings, isLastSection));
        }

        /// <summary>
        /// Builds the water or formation line into the field passed by ref, positioning it with the
        /// scale field. Level lines must already exist.
        /// </summary>
        private void CreateAdditionalLine(ref AdditionalLine line, double viewerScale, bool isVisible, double level, System.Windows.Media.Color color)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(244) == true)
            {
                return;
            }

            //pokud je vetsi hodnota, nastavit na 0, pokud neni nic vykresleno tak nevykreslit
            double c_yPos = level > 0 ? 0 : level;

            // The line is set to null when there are no level lines, when the clamped level lies
            // below the profile bottom (Z of item Count - 2), or when it is not visible, so
            // AddShapesToCanvas skips it. Example with bottom -8: level -3 is drawn, level 2 is
            // drawn at 0, and level -10 gives null.
            if (levelLines.Count <= 0 ||
                !(c_yPos >= SV_ItemsSource.GetCollection()[this.SV_ItemsSource.GetCollection().Count - 2].Z) ||
                isVisible == false)
            {
                line = null;
                return;
            }

            // A separate settings object lets this line use its own colour without changing the
            // shared viewerSettings brush.
            ViewerSettings lineSettings = new ViewerSettings();
            lineSettings.levelLineBrush = new System.Windows.Media.SolidColorBrush(color);
            
            // Positioned at scale * level + top and anchored to levelLines[0]. With scale -50 and
            // top 0, level -3 lands at y 150.
            line = new AdditionalLine(levelLines[0], scale * c_yPos + SV_TopOffset,
                GeoCommonUtils.ProjectProperties.GetThis.IsMetricStructureDimension
                ? c_yPos.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1726), System.Globalization.CultureInfo.CurrentCulture.NumberFormat)
                : (c_yPos / 0.3048).ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1712), System.Globalization.CultureInfo.CurrentCulture.NumberFormat),
                lineSettings, true);
        }

        private void CreateFormationLine(double viewerScale)
        {
            // Formation line in dark red.
            CreateAdditionalLine(ref formationLine, viewerScale, 
                SV_FormationLineVisibility == System.Windows.Visibility.Visible, SV_FormationSource, System.Windows.Media.Colors.DarkRed);
        }

        private void CreateWaterLine(double viewerScale)
        {
            // Water line in blue.
            CreateAdditionalLine(ref waterLine, viewerScale,
                SV_WaterLineVisibility == System.Windows.Visibility.Visible, SV_WaterSource, System.Windows.Media.Colors.Blue);
        }

        /// <summary>
        /// Recomputes scale for the new size and moves the existing shape objects without
        /// recreating or re-adding them.
        /// </summary>
        private void ResizeShapes()
        {
            int c = 0;

            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(248) == true)
            {
                return;
            }

            // Cap-only scale, used when there are fewer than two items. Example: 400 px available
            // with MinScale 1 gives -400.
            scale = (ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / -SV_MinScale;

            if (SV_ItemsSource.GetCollection().Count > 1)
            {
                // Same formula as PrepareContent, so a resize lands exactly where a fresh draw
                // would.
                scale = (ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset)
                    / SV_ItemsSource.GetCollection()[this.SV_ItemsSource.GetCollection().Count - 2].Z;
                scale = -scale < (ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / SV_MinScale
                    ? scale : (ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / -SV_MinScale;

                chartLine.Resize(ActualWidth, ActualHeight - viewerSettings.BottomInternalOffset, scale, SV_TopOffset);

                if (levelLines.Count > 0)
                {
                    levelLines[0].Resize(ActualWidth, SV_TopOffset);
                }

                // Bounded by all three counts so that no list shorter than the collection is
                // indexed past its end. levelLines[c + 1] moves to the Z of item c, matching how
                // AddSection created it.
                for (c = 0; c < SV_ItemsSource.GetCollection().Count - 1 && c < soilSections.Count && c < levelLines.Count - 1; c++)
                {
                    levelLines[c + 1].Resize(ActualWidth, scale * SV_ItemsSource.GetCollection()[c].Z + SV_TopOffset);
                    verticalArrows[c].Resize();
                    soilSections[c].Resize(20);
                }

                if (Extension != null)
                {
                    Extension.Resize(ActualWidth, SV_TopOffset, scale);
                }

                if (kxChart != null)
                {
                    kxChart.Resize(ActualWidth / 3, scale, levelLines);
                }

                // Lines are moved only if they exist and are currently visible, using scale *
                // source + top.
                if (formationLine != null && this.SV_FormationLineVisibility == System.Windows.Visibility.Visible)
                {
                    formationLine.Resize(ActualWidth, scale * SV_FormationSource + SV_TopOffset);
                }

                if (waterLine != null && this.SV_WaterLineVisibility == System.Windows.Visibility.Visible)
                {
                    waterLine.Resize(ActualWidth, scale * SV_WaterSource + SV_TopOffset);
                }
                return;
            }

            // Branch for one item or none: only the axis, extension, notice and top line exist.
            chartLine.Resize(ActualWidth, ActualHeight - viewerSettings.BottomInternalOffset, scale, SV_TopOffset);

            if (Extension != null)
            {
                Extension.Resize(ActualWidth, SV_TopOffset, scale);
            }

            if (messageBorder != null)
            {
                // Example: width 300 gives a 240 px border at left 300/2 - 120 + 18 = 48, at 45 %
                // of the height.
                messageBorder.Width = ActualWidth - 60;
                messageBorder.SetValue(System.Windows.Controls.Canvas.LeftProperty, ActualWidth / 2 - messageBorder.Width / 2 + 18);
                messageBorder.SetValue(System.Windows.Controls.Canvas.TopProperty, ActualHeight * 0.45);
            }

            levelLines[0].Resize(ActualWidth, SV_TopOffset);
        }

        /// <summary>
        /// In a Canvas, later children with equal ZIndex paint over earlier ones, so this order
        /// sets the stacking: unit label, tip, level lines, sections, arrows, axis, extension, Kx
        /// chart, formation line and, last and topmost, the water line.
        /// </summary>
        private void AddShapesToCanvas()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(252) == true)
            {
                return;
            }

            System.Windows.Controls.TextBlock unitText = new System.Windows.Controls.TextBlock();
            // Unit label at the canvas's top left (5, 0); its text depends on
            // IsMetricStructureDimension.
            unitText.Text = GeoCommonUtils.ProjectProperties.GetThis.IsMetricStructureDimension
                ? OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1754)
                : OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1740);
            unitText.SetValue(System.Windows.Controls.Canvas.TopProperty, 0d);
            unitText.SetValue(System.Windows.Controls.Canvas.LeftProperty, 5d);
            this.Children.Add(unitText);

            if (chartTip != null)
            {
                foreach (System.Windows.FrameworkElement shape in chartTip.GetShapes())
                {
                    this.Children.Add(shape);
                }
            }

            if (levelLines != null)
            {
                foreach (LevelLine lline in levelLines)
                {
                    foreach (System.Windows.FrameworkElement shape in lline.GetLevelLineShapes())
                    {
                        this.Children.Add(shape);
                    }
                }
            }

            if (soilSections != null)
            {
                foreach (SoilSection soilSection in soilSections)
                {
                    foreach (System.Windows.FrameworkElement shape in soilSection.GetSoilSectionShapes())
                    {
                        this.Children.Add(shape);
                    }
                }
            }

            if (verticalArrows != null)
            {
                foreach (VerticalArrow varrow in verticalArrows)
                {
                    foreach (System.Windows.FrameworkElement shape in varrow.GetArrowShapes())
                    {
                        this.Children.Add(shape);
                    }
                }
            }

            if (chartLine != null)
            {
                foreach (System.Windows.FrameworkElement shape in chartLine.GetChartShapes())
                {
                    this.Children.Add(shape);
                }
            }

            if (Extension != null)
            {
                foreach (System.Windows.FrameworkElement shape in Extension.GetShapes())
                {
                    this.Children.Add(shape);
                }
            }

            if (kxChart != null)
            {
                foreach (System.Windows.FrameworkElement shape in kxChart.GetShapes())
                {
                    this.Children.Add(shape);
                }
            }

            if (formationLine != null)
            {
                foreach (System.Windows.FrameworkElement shape in formationLine.GetLevelLineShapes())
                {
                    this.Children.Add(shape);
                }
            }

            if (waterLine != null)
            {
                foreach (System.Windows.FrameworkElement shape in waterLine.GetLevelLineShapes())
                {
                    this.Children.Add(shape);
                }
            }
        }

        /// <summary>
        /// Static wrapper so that the static property callbacks can clear an instance.
        /// </summary>
        private static void ClearViewer(SViewer viewer, GeoSoilProfile.SoilViewer.Resource.ViewerMode viewerMode)
        {
            viewer.ClearChildren(viewerMode);
        }

        /// <summary>
        /// DrawEverything removes all children. Any other mode removes only the water line's
        /// shapes.
        /// </summary>
        private void ClearChildren(GeoSoilProfile.SoilViewer.Resource.ViewerMode viewerMode)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(256) == false)
            {
                return;
            }

            if (viewerMode == GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything)
            {
                // Removes from the last child to the first, so each RemoveAt(i - 1) hits an index
                // that still exists.
                for (var i = this.Children.Count; i > 0; i--)
                {
                    this.Children.RemoveAt(i - 1);
                }
                return;
            }

            // Nothing is removed when no water line was built or the canvas is empty.
            if (waterLine == null || this.Children.Count <= 0)
            {
                return;
            }

            // Removes the three most recent children. Render in Water mode and AddShapesToCanvas
            // both append the water line's shapes last. waterLine is then set to null so that a
            // second call cannot remove other shapes.
            this.Children.RemoveAt(this.Children.Count - 1);
            this.Children.RemoveAt(this.Children.Count - 1);
            this.Children.RemoveAt(this.Children.Count - 1);
            waterLine = null;
        }

        #region Helpers

        private System.Windows.Media.Color ColorFromLong(long color)
        {
            // Takes red from bits 16–23, green from bits 8–15 and blue from bits 0–7, ignoring
            // higher bits. Example: 0x336699 gives RGB 51, 102, 153.
            return System.Windows.Media.Color.FromRgb((byte)((color & 0x00ff0000) >> 16), (byte)((color & 0x0000ff00) >> 8),
                (byte)((color & 0x000000ff)));
        }

        /// <summary>
        /// Visible rebuilds and appends only the water line, and Collapsed removes its shapes.
        /// Hidden does neither.
        /// </summary>
        private static void OnWaterLineVisibilityChanged(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if ((System.Windows.Visibility)e.NewValue == System.Windows.Visibility.Visible)
            {
                SViewer.Draw((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.Water);
            }
            else if ((System.Windows.Visibility)e.NewValue == System.Windows.Visibility.Collapsed)
            {
                SViewer.ClearViewer((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.Water);
            }
        }

        /// <summary>
        /// Before the first successful draw, the redraw is left to OnRender.
        /// </summary>
        private static void OnExtensionChanged(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (((SViewer)c).viewerRendered == false)
            {
                return;
            }

            SViewer.Draw((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);
        }

        /// <summary>
        /// Only the active viewer redraws. This callback does not check viewerRendered.
        /// </summary>
        private static void OnChartModeChanged(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (((SViewer)c).SV_ItemsSource == null)
            {
                return;
            }
            if (((SViewer)c).SV_ItemsSource.ActiveViewerId == ((SViewer)c).SV_Id)
            {
                SViewer.Draw((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);
            }
        }

        /// <summary>
        /// Redraws unconditionally, even when the viewer is inactive or not yet rendered.
        /// </summary>
        private static void OnFormationLineVisibilityChanged(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            SViewer.Draw((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);
        }

        private static void OnWaterSourceChanged(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((SViewer)c).AttachHandlers(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1938));
            // Clearing runs first because ClearChildren removes the old shapes only while
            // waterLine is still set. The Water draw then appends the new ones.
            SViewer.ClearViewer((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.Water);
            SViewer.Draw((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.Water);
        }

        /// <summary>
        /// Redraws only when the viewer has been rendered, has a service, and is the service's
        /// active viewer.
        /// </summary>
        private static void OnFormationSourceChanged(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (((SViewer)c).viewerRendered == false)
            {
                return;
            }
            if ((c as SViewer).SV_ItemsSource == null)
            {
                return;
            }
            if (((SViewer)c).SV_ItemsSource.ActiveViewerId == ((SViewer)c).SV_Id)
            {
                SViewer.Draw((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Shared by both Kx sources and the refresh flag. It redraws only a rendered, active
        /// viewer that has a service.
        /// </summary>
        private static void OnKxChartChanged(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (((SViewer)c).viewerRendered == false)
            {
                return;
            }

            if ((c as SViewer).SV_ItemsSource == null)
            {
                return;
            }

            if ((c as SViewer).SV_ItemsSource.ActiveViewerId != (c as SViewer).SV_Id)
            {
                return;
            }

            SViewer.Draw((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);

            return;
        }

        /// <summary>
        /// Subscribes to the new service first. An unrendered viewer leaves the first draw to
        /// OnRender.
        /// </summary>
        private static void OnItemsSourceChanged(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((SViewer)c).AttachHandlers(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1912));

            if (((SViewer)c).viewerRendered == false)
            {
                return;
            }

            SViewer.Draw((SViewer)c, GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);
        }

        /// <summary>
        /// Change callback for SV_TopOffset and SV_MinScale; new values take effect at the next
        /// draw or resize.
        /// </summary>
        private static void OnPropertyChangedEmpty(object c, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Selects the middle part of a section label based on the item's G_IsCohesive flag.
        /// </summary>
        private string GetMaterialDescription(int index)
        {
            if (SV_ItemsSource.GetCollection()[index].G_IsCohesive == true)
            {
                return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1820);
            }
            else
            {
                return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1850);
            }
        }

        /// <summary>
        /// Inactive or never-rendered viewers ignore size changes. Otherwise only positions are
        /// recomputed.
        /// </summary>
        private void OnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            if (isInactiveViewer == true)
                return;
            if (viewerRendered == false)
                return;

            Render(GeoSoilProfile.SoilViewer.Resource.ViewerMode.ResizeContent);

        }

        /// <summary>
        /// With a Kx chart the method shows or hides the tip. Otherwise it toggles a hand cursor
        /// over the profile.
        /// </summary>
        private void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Point pos;

            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(260) == true)
            {
                return;
            }

            pos = e.GetPosition(this);
            double newY = pos.Y;
            System.Windows.Point mousePos = e.GetPosition(this);
            double mousePosX = mousePos.X;

            if (kxChart != null && SV_KxChartSource != null && SV_kxChartSource != null &&
                SV_KxChartSource.Count > 0 && SV_kxChartSource.Count > 0)
            {
                // The tip band runs between the y values of the first and last Kx rows, for cursor
                // x between 50 and width - 35.
                if (newY <= scale * SV_KxChartSource[this.SV_KxChartSource.Count - 1].Z + SV_TopOffset &&
                    newY >= scale * SV_KxChartSource[0].Z + SV_TopOffset &&
                    mousePosX > 50 && mousePosX < this.ActualWidth - 35)
                {
                    // The tip is placed near mid-width at the cursor height. Its text comes from
                    // KxChart for the y measured from the top offset.
                    chartTip.CreateTip(ActualWidth / 2 - 15, newY, ActualWidth, kxChart.GenerateTip(newY - SV_TopOffset));
                    return;
                }
                // Outside the band the tip is hidden, and the cursor is not touched on this path.
                chartTip.DisableTip();
                return;
            }

            // With an extension, or with fewer than two items, the cursor is left unchanged.
            if (Extension != null || SV_ItemsSource == null || SV_ItemsSource.GetCollection().Count <= 1)
            {
                return;
            }

            // Example: scale -50, top 0 and bottom Z -8 make the band run from y 0 to 400.
            if (newY <= scale * SV_ItemsSource.GetCollection()[SV_ItemsSource.GetCollection().Count - 2].Z + SV_TopOffset &&
                newY >= SV_TopOffset &&
                mousePosX > 50 && mousePosX < this.ActualWidth - 35)
            {
                // An OverrideCursor set on the mouse device applies application-wide, which is why
                // it is reset to null outside the band and in OnMouseLeave.
                e.MouseDevice.OverrideCursor = System.Windows.Input.Cursors.Hand;
                return;
            }
            e.MouseDevice.OverrideCursor = null;
        }

        private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Before the first full draw there is no tip, and the cursor is not reset either.
            if (chartTip == null)
            {
                return;
            }
            e.MouseDevice.OverrideCursor = null;
            chartTip.DisableTip();
        }

        /// <summary>
        /// change selected profile
        /// </summary>
        private void OnPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(264) ==
                false)
            {
                return;
            }

            // The click position is matched against level-line y values computed with the current
            // scale.
            System.Windows.Point pos = e.GetPosition(this);
            double posY = pos.Y;

            if (SV_ItemsSource == null)
            {
                return;
            }

            if (posY < (SV_ItemsSource.GetCollection()[0].Z + SV_TopOffset))
            {
                SV_SelectedProfile = 0;
                e.Handled = true;
                return;
            }

            int sectionCount = this.SV_ItemsSource.GetCollection().Count;

            // Picks the first item whose bottom line lies below the click. Example: scale -50, top
            // 0 and Zs -2, -5, -8 give 100, 250, 400, so a click at y 180 selects 1.
            for (int i = 0; i < sectionCount; i++)
            {
                if (SV_ItemsSource.GetCollection()[i].Z * scale + SV_TopOffset > posY)
                {
                    SV_SelectedProfile = i;
                    break;
                }
            }
            // The click is marked handled even when no item matched and the selection was left
            // unchanged.
            e.Handled = true;
        }

        private void OnItemsSourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1880))
            {
                // Only a notification with this property name re-evaluates whether this viewer is
                // the active one.
                isInactiveViewer = (SV_ItemsSource.ActiveViewerId == SV_Id) ? false : true;
            }

            // Inactive viewers and a service that reports drawing disabled skip the full redraw.
            if (isInactiveViewer == true)
            {
                return;
            }
            else if (SV_ItemsSource.IsDrawingDisabled == true)
            {
                return;
            }

            Render(GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);
        }

        /// <summary>
        /// redraws the water line when property representing
        /// water data has changed
        /// </summary>
        private void OnWaterChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Render(GeoSoilProfile.SoilViewer.Resource.ViewerMode.Water);
        }

        private void AttachHandlers(string propertyName)
        {
            // Subscribing requires the service to implement INotifyPropertyChanged; otherwise the
            // cast throws InvalidCastException.
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1768) &&
                SV_ItemsSource != null)
            {
                ((System.ComponentModel.INotifyPropertyChanged)SV_ItemsSource).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnItemsSourcePropertyChanged);
            }

            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1794))
            {
                // Removing before adding keeps a single OnWaterChanged subscription. Removing a
                // delegate that is not subscribed does nothing in C#.
                if (WaterChangedEventHandler != null)
                {
                    WaterChangedEventHandler -= OnWaterChanged;
                }
                WaterChangedEventHandler += OnWaterChanged;
            }
        }

        public void ChangeIsDrawingDisabled(bool isDisabled)
        {
            isDrawingDisabled = isDisabled;
        }

        /// <summary>
        /// Until a draw succeeds, every render pass retries a full draw. Once viewerRendered is
        /// true, only the base canvas rendering runs.
        /// </summary>
        protected override void OnRender(System.Windows.Media.DrawingContext dc)
        {
            if (viewerRendered == true)
            {
                base.OnRender(dc);
                return;
            }

            Render(GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);
        }
        #endregion

        #region Constructors

        public SViewer()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(232) == false)
            {
                return;
            }

            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();

            // The shape lists and brushes must exist before InitializeBrushes and before any
            // handler can fire.
            levelLines = new System.Collections.Generic.List<LevelLine>();

            soilSections = new System.Collections.Generic.List<SoilSection>();

            verticalArrows = new System.Collections.Generic.List<VerticalArrow>();

            grayBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Gray);
            blackBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            blueBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Blue);

            viewerSettings = new ViewerSettings();

            unitSettings = new BIMCommonUtils.Converters.Units.RobotUnitSettings();

            // Starts as inactive; the id check below or OnItemsSourcePropertyChanged can activate
            // it.
            isInactiveViewer = true;

            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);

            // SV_Id's registered default is 0, so a viewer whose id is still 0 here starts as
            // active.
            if (SV_Id == 0)
            {
                isInactiveViewer = false;
            }

            this.InitializeBrushes();
            // Event handlers are attached last, after all the state they use has been created.
            this.SizeChanged += new System.Windows.SizeChangedEventHandler(OnSizeChanged);
            this.MouseMove += new System.Windows.Input.MouseEventHandler(OnMouseMove);
            this.MouseLeave += new System.Windows.Input.MouseEventHandler(OnMouseLeave);
            this.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(OnPreviewMouseLeftButtonDown);
        }

        private void InitializeBrushes()
        {
            // Frozen brushes are immutable, so the same instances can safely fill several settings
            // slots.
            grayBrush.Freeze();
            blackBrush.Freeze();
            blueBrush.Freeze();

            viewerSettings.arrowBrush = grayBrush;
            viewerSettings.chartBrush = grayBrush;
            viewerSettings.strokeBrush = grayBrush;
            viewerSettings.mainTextBrush = blackBrush;
            viewerSettings.levelLineBrush = blackBrush;
            viewerSettings.chartTextBrush = blueBrush;

            // BottomInternalOffset is subtracted from ActualHeight in every scale calculation;
            // RightInternalOffset is passed on through viewerSettings.
            viewerSettings.BottomInternalOffset = 10;
            viewerSettings.RightInternalOffset = 15;
        }
        
        /// <summary>
        /// Draws a notice about missing soil layering
        /// </summary>
        private void DrawMissingLayering()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(236) ==
              false)
            {
                return;
            }

            // Removes everything from a previous draw before the notice is built.
            if (this.Children.Count > 0)
            {
                ClearChildren(GeoSoilProfile.SoilViewer.Resource.ViewerMode.DrawEverything);
            }

            levelLines.Clear();
            waterLine = null;
            // No section depth exists, so only the MinScale cap sets the scale. Example: 400 px
            // available with MinScale 1 gives -400.
            scale = (ActualHeight - SV_TopOffset - viewerSettings.BottomInternalOffset) / -SV_MinScale;
            chartLine = new ChartLine(ActualHeight - viewerSettings.BottomInternalOffset, ActualWidth, 0, -scale, viewerSettings);

            if (Extension != null)
            {
                Extension.Initialize(ActualWidth, SV_TopOffset, scale);
            }

            this.messageBorder = new System.Windows.Controls.Border();
            // Semi-transparent grey box (alpha 160) that holds the white notice text.
            this.messageBorder.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(160, 145, 145, 145));
            this.messageBorder.Width = ActualWidth - 60;
            this.messageBorder.Height = 40;
            this.messageBorder.BorderThickness = new System.Windows.Thickness(0);

            this.messageText = new System.Windows.Controls.TextBlock();
            this.messageText.Text = GeoSoilDatabase.Resource.Strings.GeoSoilProfile_LackLayeringSoil;
            this.messageText.FontSize = 16;
            this.messageText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            this.messageText.Width = ActualWidth - 60;
            this.messageText.FontFamily = new System.Windows.Media.FontFamily(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1592));
            this.messageText.TextAlignment = System.Windows.TextAlignment.Center;
            this.messageText.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            this.messageText.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            this.messageBorder.Child = messageText;
            // ZIndex 300 keeps the notice above children with the default ZIndex 0, whatever their
            // insertion order.
            messageBorder.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 300);
            this.messageText.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 300);
            this.messageBorder.SetValue(System.Windows.Controls.Canvas.TopProperty, ActualHeight * 0.45);
            // The left edge works out to 48 for any width, because half the border width cancels
            // half of ActualWidth.
            this.messageBorder.SetValue(System.Windows.Controls.Canvas.LeftProperty, ActualWidth / 2 - (ActualWidth - 60) / 2 + 18);
            this.Children.Add(messageBorder);

            // Same top line as a full draw, so ResizeShapes can move levelLines[0] in its one-item
            // branch.
            levelLines.Add(
                new LevelLine(
                    this,
                    30,
                    SV_TopOffset,
                    0d.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1606), System.Globalization.CultureInfo.CurrentCulture.NumberFormat),
                    viewerSettings,
                    false));

            foreach (System.Windows.FrameworkElement shape in levelLines[0].GetLevelLineShapes())
            {
                this.Children.Add(shape);
            }

            foreach (System.Windows.FrameworkElement shape in chartLine.GetChartShapes())
            {
                this.Children.Add(shape);
            }

            if (Extension != null)
            {
                foreach (System.Windows.FrameworkElement shape in Extension.GetShapes())
                {
                    this.Children.Add(shape);
                }
            }

            // Marks the viewer as rendered, so OnRender stops retrying and size changes go through
            // ResizeShapes' one-item branch.
            viewerRendered = true;
        }
        #endregion

        #region Static constructor
        /// <summary>
        /// Registers every dependency property with its default and change callback before any
        /// instance is created.
        /// </summary>
        static SViewer()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(268) == false)
            {
                return;
            }

            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();

            // No default value; a change attaches handlers and may redraw.
            ItemsSourceProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1964),
                typeof(IGeoDataService), typeof(SViewer), new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(OnItemsSourceChanged)));

            FormationSourceProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1996),
                typeof(double), typeof(SViewer), new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(OnFormationSourceChanged)));

            WaterSourceProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2036),
                typeof(double), typeof(SViewer), new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(OnWaterSourceChanged)));

            // Default 0, with no change callback.
            IdProperty =
                System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2068),
                typeof(int), typeof(SViewer), new System.Windows.PropertyMetadata(0));

            // Default -1 until a click selects an index.
            SelectedProfileProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2082),
                typeof(int), typeof(SViewer), new System.Windows.PropertyMetadata(-1));

            // Both additional lines start collapsed, so neither is drawn until made visible.
            WaterLineVisibilityProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2122),
                typeof(System.Windows.Visibility), typeof(SViewer), new System.Windows.PropertyMetadata(System.Windows.Visibility.Collapsed, new System.Windows.PropertyChangedCallback(OnWaterLineVisibilityChanged)));

            FormationLineVisibilityProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2170),
                typeof(System.Windows.Visibility), typeof(SViewer), new System.Windows.PropertyMetadata(System.Windows.Visibility.Collapsed, new System.Windows.PropertyChangedCallback(OnFormationLineVisibilityChanged)));

            // Section descriptions are visible by default, and no callback reacts to changes.
            SectionDescriptionVisibilityProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2226),
                typeof(System.Windows.Visibility), typeof(SViewer), new System.Windows.PropertyMetadata(System.Windows.Visibility.Visible));

            // Both Kx sources and the refresh flag below share OnKxChartChanged.
            KxChartSourceProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2292),
                typeof(System.Collections.ObjectModel.ObservableCollection<KResults>), typeof(SViewer), new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(OnKxChartChanged)));

            kxChartSourceProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2328),
                typeof(System.Collections.ObjectModel.ObservableCollection<kResults>), typeof(SViewer), new System.Windows.PropertyMetadata(null, new System.Windows.PropertyChangedCallback(OnKxChartChanged)));

            KxChartRefreshProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2364),
                typeof(bool), typeof(SViewer), new System.Windows.PropertyMetadata(false, new System.Windows.PropertyChangedCallback(OnKxChartChanged)));

            // TopOffset and MinScale use the empty callback, so changing them redraws nothing.
            TopOffsetProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2402),
                typeof(double), typeof(SViewer), new System.Windows.PropertyMetadata(0.0, new System.Windows.PropertyChangedCallback(OnPropertyChangedEmpty)));

            MinScaleProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2430),
                typeof(double), typeof(SViewer), new System.Windows.PropertyMetadata(1.0, new System.Windows.PropertyChangedCallback(OnPropertyChangedEmpty)));

            // Default mode is Kxx; a change redraws only the active viewer.
            SV_ChartModeProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2456),
                typeof(GeoSoilProfile.SoilViewer.Resource.ChartMode), typeof(SViewer), new System.Windows.PropertyMetadata(GeoSoilProfile.SoilViewer.Resource.ChartMode.Kxx, new System.Windows.PropertyChangedCallback(OnChartModeChanged)));

            // No default; a change redraws a viewer that is already rendered.
            ExtensionProperty = System.Windows.DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2484),
                typeof(GeoSoilProfile.Extensions.ExtensionBase.IViewerExtension), typeof(SViewer), new System.Windows.PropertyMetadata(new System.Windows.PropertyChangedCallback(OnExtensionChanged)));
        }
        #endregion
    }
}
