/*
 * Builds a FrameworkElement whose content is a set of DrawingVisual children made from keyed
 * groups of geometries and keyed groups of label descriptions, with font settings held in
 * dependency properties. Geometry groups flow through AddChildrenGeometries, then AddGeometries,
 * then CreateDrawings and CreateDrawingVisual; label groups flow through AddChildrenLabels and
 * AddLabels, where each label becomes its own visual. Several dictionaries keyed by group key,
 * geometry, label or child visual share this state, and the Clear methods empty them. A Clear call
 * must come before the matching Add call, because Dictionary.Add throws on a key that is already
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using PropertyChangeEx;
using System.Runtime.CompilerServices;

namespace BraveRex.OldControls.Primitives
{
    public partial class VisualLayer : FrameworkElement
    {
        public FontFamily FontFamily
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>
        /// Static callback for FontSize; it ignores objects that are not VisualLayer and unboxes
        /// the old and new values as double for the virtual hook.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnFontSizeChanged(DependencyObject b, DependencyPropertyChangedEventArgs c)
        {
            VisualLayer d = b as VisualLayer;
            if (d == null) return;
            (d).OnFontSizeChanged((double)c.OldValue, (double)c.NewValue);
        }

        /// <summary> Вызывается при изменении свойства FontSize этого объекта
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnFontSizeChanged(double oldValue, double newValue) { }

        public double FontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (double)GetValue(FontSizeProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Same dispatch as for FontSize, unboxing the old and new values as FontStretch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnFontStretchChanged(DependencyObject b, DependencyPropertyChangedEventArgs c)
        {
            VisualLayer d = b as VisualLayer;
            if (d == null) return;
            (d).OnFontStretchChanged((FontStretch)c.OldValue, (FontStretch)c.NewValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnFontStretchChanged(FontStretch oldValue, FontStretch newValue) { }

        public FontStretch FontStretch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (FontStretch)GetValue(FontStretchProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(FontStretchProperty, value); }
        }

        /// <summary>
        /// Same dispatch as for FontSize, unboxing the old and new values as FontStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnFontStyleChanged(DependencyObject b, DependencyPropertyChangedEventArgs c)
        {
            VisualLayer d = b as VisualLayer;
            if (d == null) return;
            (d).OnFontStyleChanged((FontStyle)c.OldValue, (FontStyle)c.NewValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnFontStyleChanged(FontStyle oldValue, FontStyle newValue) { }

        public FontStyle FontStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (FontStyle)GetValue(FontStyleProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(FontStyleProperty, value); }
        }

        /// <summary>
        /// Same dispatch as for FontSize, unboxing the old and new values as FontWeight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnFontWeightChanged(DependencyObject b, DependencyPropertyChangedEventArgs c)
        {
            VisualLayer d = b as VisualLayer;
            if (d == null) return;
            (d).OnFontWeightChanged((FontWeight)c.OldValue, (FontWeight)c.NewValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnFontWeightChanged(FontWeight oldValue, FontWeight newValue) { }

        public FontWeight FontWeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (FontWeight)GetValue(FontWeightProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(FontWeightProperty, value); }
        }

        /// <summary>
        /// Returns the live dictionary of per-key drawing groups, not a copy, so it reflects
        /// whatever the Add and Clear methods last did.
        /// </summary>
        public Dictionary<string, DrawingGroup> GeometryDrawings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _geometryDrawings; }
        }

        /// <summary>
        /// Creates every lookup dictionary up front so the Add and Clear methods never meet a null
        /// collection, and gives hoverPen round joins and caps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VisualLayer()
        {
            fakePenThikness = 3;
            _labelDrawings = new Dictionary<string, DrawingGroup>();
            _geometryDrawings = new Dictionary<string, DrawingGroup>();
            _childrenGeometries = new Dictionary<DrawingVisual, string>();
            _pens = new Dictionary<string, Pen>();
            _brushes = new Dictionary<string, Brush>();
            _foregroundBrushes = new Dictionary<string, Brush>();
            _childrenLabels = new Dictionary<DrawingVisual, string>();
            fakePen = new Pen(Brushes.Transparent, 3);
            _glyphDrawingByLabel = new Dictionary<LabelDescription, DrawingGroup>();
            _geometryDrawingByGeometry = new Dictionary<Geometry, GeometryDrawing>();
            hoverPen = new Pen();
            hoverPen.LineJoin = PenLineJoin.Round;
            hoverPen.EndLineCap = PenLineCap.Round;
            hoverPen.StartLineCap = PenLineCap.Round;
        }

        /// <summary>
        /// Detaches every geometry child visual from the visual and logical trees before clearing
        /// the caches; the loop needs the keys of _childrenGeometries, so clearing must come after
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ClearChildrenGeometries(ILookup<string, Geometry> geometriesLookup)
        {
                foreach (DrawingVisual drawingVisual in _childrenGeometries.Keys)
                {
                    RemoveVisualChild(drawingVisual);
                    RemoveLogicalChild(drawingVisual);
                }

                _childrenGeometries.Clear();
                _geometryDrawings.Clear();
                _geometryDrawingByGeometry.Clear();
                _pens.Clear();
                _brushes.Clear();
        }

        /// <summary>
        /// Adds one child visual per group in the lookup, keeps the lookup in
        /// CKLHBOADIKMDLCJDOEKKBFOEAHPEPOLLOGEO and requests a new measure pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddChildrenGeometries(ILookup<string, Geometry> geometriesInfo)
        {
                foreach (var geomGroup in geometriesInfo)
                    this.AddGeometries(geomGroup, null);

                CKLHBOADIKMDLCJDOEKKBFOEAHPEPOLLOGEO = geometriesInfo;
                InvalidateMeasure();
        }

        /// <summary>
        /// Makes one child visual for a group; nothing is added when both Stroke and Fill are null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddGeometries(IGrouping<string, Geometry> geometries, GuidelineSet guidelines = null)
        {
                if (Stroke == null && Fill == null) return;

                string key = geometries.Key;
                bool iskeyNullOrEmpty = string.IsNullOrEmpty(key);

                // Each key gets its own clone of Fill, kept in _brushes, so a per-key brush is
                // separate from the shared Fill value; a null or empty key gets no fill.
                Brush fill;
                if (Fill != null && !iskeyNullOrEmpty)
                {
                    fill = Fill.Clone();
                    _brushes[key] = fill;
                }
                else
                    fill = null;

                // The pen uses a cloned Stroke and the thickness after ScaleThikness, with round
                // caps and joins; a null or empty key gets no pen, so its drawings have neither
                // fill nor pen.
                Pen pen;
                if (Stroke != null && !iskeyNullOrEmpty)
                {
                    Brush stroke = Stroke.Clone();
                    double thikness = ScaleThikness(StrokeThickness);
                    pen = new Pen(stroke, thikness) {StartLineCap = PenLineCap.Round, EndLineCap = PenLineCap.Round, LineJoin = PenLineJoin.Round };
                    _pens[key] = pen;
                }
                else
                    pen = null;
                DrawingGroup drawingGroup = CreateDrawings(geometries, fill, pen);
                // A null key cannot go into a Dictionary, so such a group still gets a child
                // visual but no entry in _geometryDrawings.
                if (key != null)
                    _geometryDrawings.Add(key, drawingGroup);
                DrawingVisual child = CreateDrawingVisual(drawingGroup);
                _childrenGeometries.Add(child, geometries.Key);
                AddVisualChild(child);
                AddLogicalChild(child);
        }

        /// <summary>
        /// Wraps the group's geometries in one DrawingGroup that has an empty GuidelineSet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DrawingGroup CreateDrawings(IGrouping<string, Geometry> geometries, Brush fill, Pen pen)
        {
            GuidelineSet guidelines = new GuidelineSet();
            DrawingGroup baseDrawingGroup = new DrawingGroup {GuidelineSet = guidelines};
            var collection = baseDrawingGroup.Children;

            foreach (Geometry geometry in geometries)
            {
                // A geometry already met in an earlier group reuses its cached GeometryDrawing, so
                // it keeps the fill and pen of the first group that added it; e.g. a geometry in
                // groups "a" then "b" draws with the brushes of "a".
                if (!_geometryDrawingByGeometry.ContainsKey(geometry))
                {
                    // Subscribes to Changed only when the geometry is first cached, so an edit to
                    // a geometry triggers a new measure pass.
                    geometry.Changed += geometryChanged;
                    GeometryDrawing geometryDrawing = new GeometryDrawing(fill, pen, geometry);
                    collection.Add(geometryDrawing);
                    _geometryDrawingByGeometry.Add(geometry, geometryDrawing);
                }
                else
                    collection.Add(_geometryDrawingByGeometry[geometry]);
            }

            return baseDrawingGroup;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void geometryChanged(object sender, EventArgs e)
        {
            InvalidateMeasure();
        }

        /// <summary>
        /// In DevicePixel mode the thickness is divided by the main window's device-to-DIP X scale;
        /// e.g. at 144 DPI M11 is 96/144, so num is 1.5 and a thickness of 2 becomes 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual double ScaleThikness(double thikness)
        {
                if (StrokeThiknessType == ThiknessType.DevicePixel && Application.Current != null && Application.Current.MainWindow != null)
                {
                    try
                    {
                        double num = 1.0 / PresentationSource.FromVisual(Application.Current.MainWindow).CompositionTarget.TransformFromDevice.M11;

                        thikness *= num;
                    }
                    catch { }
                }

                return thikness;
        }

        /// <summary>
        /// Records the drawing into a new visual once; the visual refers to the drawing, so later
        /// changes to unfrozen parts of it show without rendering again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static DrawingVisual CreateDrawingVisual(Drawing drawing)
        {
                var drawingVisual = new DrawingVisual();
                using (var context = drawingVisual.RenderOpen())
                {
                    context.DrawDrawing(drawing);
                }
                return drawingVisual;
        }

        /// <summary>
        /// Mirrors ClearChildrenGeometries for labels: it removes each label visual from both
        /// trees, then empties all four label caches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ClearChildrenLabels(ILookup<string, LabelDescription> labelsLookup)
        {
                foreach (DrawingVisual drawingVisual in _childrenLabels.Keys)
                {
                    RemoveVisualChild(drawingVisual);
                    RemoveLogicalChild(drawingVisual);
                }

                _glyphDrawingByLabel.Clear();
                _childrenLabels.Clear();
                _labelDrawings.Clear();
                _foregroundBrushes.Clear();
        }

        /// <summary>
        /// Adds the label groups, keeps the lookup in JOOJBBDAEDGMODGECAFOEFAHPHMIBPELOBLA and
        /// requests a new measure pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddChildrenLabels(ILookup<string, LabelDescription> labelsInfo)
        {
                foreach (var geomGroup in labelsInfo)
                    this.AddLabels(geomGroup);
                JOOJBBDAEDGMODGECAFOEFAHPHMIBPELOBLA = labelsInfo;
                InvalidateMeasure();
        }

        /// <summary>
        /// Gives each label its own transformed DrawingGroup and child visual, and gathers the
        /// group's glyph drawings in a per-key group stored in _labelDrawings; nothing happens when
        /// Foreground is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddLabels(IGrouping<string, LabelDescription> geometries)
        {
                if (Foreground == null) return;

                string key = geometries.Key;

                Brush foreground;
                if (Foreground != null)
                {
                    foreground = Foreground.Clone();
                    _foregroundBrushes[key] = foreground;
                }
                else
                    foreground = null;

                DrawingGroup baseDrawingGroup = new DrawingGroup();
                var collection = baseDrawingGroup.Children;

                foreach (LabelDescription label in geometries)
                {
                    DrawingGroup newLabelDrawingGroup = new DrawingGroup { Transform = GetLabelTransform() };
                    DrawingGroup glyphDrawingGroup = newLabelDrawingGroup;
                    // The glyph run is built from the current font properties, so later font
                    // changes do not reach labels that are already added.
                    GlyphRunDrawing glyphDrawing = new GlyphRunDrawing(foreground, CreateGlyphRun(label, FontFamily, FontStyle, FontStretch, FontWeight, FontSize));
                    // The same GlyphRunDrawing goes into the untransformed per-key group and into
                    // the label's transformed group.
                    collection.Add(glyphDrawing);
                    glyphDrawingGroup.Children.Add(glyphDrawing);
                    // A label that appears twice makes Add throw, because each label maps to
                    // exactly one drawing group.
                    _glyphDrawingByLabel.Add(label, glyphDrawingGroup);
                    Position(label);

                    DrawingVisual drawingVisual = CreateDrawingVisual(glyphDrawingGroup);
                    _childrenLabels.Add(drawingVisual, key);
                    AddVisualChild(drawingVisual);
                    AddLogicalChild(drawingVisual);
                    // When the label raises Changed, Position runs again for it.
                    label.Changed += ((o, a) =>
                    {
                        Position(o as LabelDescription);
                    });
                }
                // Add throws if the key is already present or is null, so each group key may
                // appear once between Clear calls.
                _labelDrawings.Add(key, baseDrawingGroup);
        }


        /// <summary>
        /// Returns a new group for each label, with rotation at index 0 and translation at index 1,
        /// so rotation happens about the origin before the label is moved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual TransformGroup GetLabelTransform()
        {
            TransformGroup transformGroup = new TransformGroup();
            var tgChildren = transformGroup.Children;
            tgChildren.Add(new RotateTransform());
            tgChildren.Add(new TranslateTransform());
            return transformGroup;
        }
    }
}
