/*
 * Scales a VisualLayer's geometries and its labels by two separate factors. GeometriesScale drives
 * one shared ScaleTransform that is set as RelativeTransform on the fill and stroke brushes. When
 * the StrokeThikness flag is set, it also multiplies pen thickness. LabelsScale drives a second
 * shared ScaleTransform that heads every label transform group and sits on the foreground brushes;
 * it also multiplies label padding and width. ScaleMode flags choose which parts take part, and
 * each change to a scale, the mode, a brush or the stroke thickness reapplies the affected parts.
 * The class also serves as a value converter that returns the reciprocal of a double.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.OldControls.Primitives
{
	public class ScalableLayer : VisualLayer, IValueConverter
    {
        /// <summary>
        /// Default for both scale properties, so a new layer draws at its natural size until a
        /// scale is set.
        /// </summary>
        private const double DEFAULT_SCALE = 1.0;
        
        /// <summary>
        /// One instance is shared by Fill, HoveredFill, Stroke and HoveredStroke when their flags
        /// are on. Because they all reference it, changing its ScaleX/ScaleY in
        /// OnGeometriesScaleChanged rescales every attached brush without reassigning anything.
        /// </summary>
        readonly ScaleTransform _scaleTransform = new ScaleTransform();
        /// <summary>
        /// Shared the same way by the foreground brushes and by every group built in
        /// GetLabelTransform, so one LabelsScale change reaches all labels at once.
        /// </summary>
        readonly ScaleTransform _labelTransform = new ScaleTransform();

        /// <summary>
        /// Gets/ets scale of geometries.
        /// </summary>
        public double GeometriesScale
        {
            get { return (double)GetValue(GeometriesScaleProperty); }
            set { SetValue(GeometriesScaleProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="GeometriesScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GeometriesScaleProperty =
            DependencyProperty.Register("GeometriesScale",
                                      typeof(double),
                                      typeof(ScalableLayer),
                                      new FrameworkPropertyMetadata(DEFAULT_SCALE,
                                                                    FrameworkPropertyMetadataOptions.AffectsRender,
                                                                    GeometriesScaleChanged,
                                                                    CoerceGeometriesScale
                                      ));
        /// <summary>
        /// The static callback only forwards to the virtual instance hook so subclasses can change
        /// the rule; an object that isn't a ScalableLayer gets its value back unchanged.
        /// </summary>
        static object CoerceGeometriesScale(DependencyObject d, object baseValue)
        {
            var layer = d as ScalableLayer;
            if (layer == null)
                return baseValue;
            else
                return layer.OnCoerceGeometriesScale((double)baseValue);
        }
        static void GeometriesScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layer = d as ScalableLayer;
            if (layer == null)
                return;
            else
                layer.OnGeometriesScaleChanged((double)e.OldValue, (double)e.NewValue);
        }
        /// <summary>
        /// Returning UnsetValue from a coerce callback makes WPF reject the new value and keep the
        /// current one, so setting -2 leaves the previous scale in place. Zero is accepted and
        /// collapses geometry to nothing.
        /// </summary>
        protected virtual object OnCoerceGeometriesScale(double value)
        {
            if (value < 0.0)
                return DependencyProperty.UnsetValue;
            else
                return value;
        }
        /// <summary>
        /// Both axes get the same factor, so scaling is always uniform. Thickness is recomputed
        /// because ScaleThikness reads GeometriesScale.
        /// </summary>
        protected virtual void OnGeometriesScaleChanged(double oldValue, double newValue)
        {
            _scaleTransform.ScaleX = newValue;
            _scaleTransform.ScaleY = newValue;
            ScaleStrokeThikness();
        }

        /// <summary>
        /// Gets/ets scale of labels.
        /// </summary>
        public double LabelsScale
        {
            get { return (double)GetValue(LabelsScaleProperty); }
            set { SetValue(LabelsScaleProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="LabelsScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelsScaleProperty =
            DependencyProperty.Register("LabelsScale",
                                      typeof(double),
                                      typeof(ScalableLayer),
                                      new FrameworkPropertyMetadata(DEFAULT_SCALE,
                                                                    FrameworkPropertyMetadataOptions.AffectsRender,
                                                                    LabelsScaleChanged,
                                                                    CoerceLabelsScale
                                      ));
        static object CoerceLabelsScale(DependencyObject d, object baseValue)
        {
            var layer = d as ScalableLayer;
            if (layer == null)
                return baseValue;
            else
                return layer.OnCoerceLabelsScale((double)baseValue);
        }
        static void LabelsScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layer = d as ScalableLayer;
            if (layer == null)
                return;
            else
                layer.OnLabelsScaleChanged((double)e.OldValue, (double)e.NewValue);
        }
        /// <summary>
        /// Same rule as for geometries: a negative label scale is rejected and the old value stays.
        /// </summary>
        protected virtual object OnCoerceLabelsScale(double value)
        {
            if (value < 0.0)
                return DependencyProperty.UnsetValue;
            else
                return value;
        }
        /// <summary>
        /// Negative values never reach this handler because OnCoerceLabelsScale rejects them first.
        /// </summary>
        protected virtual void OnLabelsScaleChanged(double oldValue, double newValue)
        {
            _labelTransform.ScaleX = newValue;
            _labelTransform.ScaleY = newValue;
            UpdateLabelWidth();
        }

        /// <summary>
        /// Gets/sets mode for scaling of layer.
        /// </summary>
        public ScaleMode ScaleMode
        {
            get { return (ScaleMode)GetValue(ScaleModeProperty); }
            set { SetValue(ScaleModeProperty, value); }
        }
        /// <summary>
        /// Flag set read with bitwise tests below. The default None leaves every brush
        /// untransformed and thickness unscaled. The change handler reapplies transforms itself
        /// rather than relying on render flags.
        /// </summary>
        public static readonly DependencyProperty ScaleModeProperty =
           DependencyProperty.Register("ScaleMode",
                                      typeof(ScaleMode),
                                      typeof(ScalableLayer),
                                      new UIPropertyMetadata(ScaleMode.None,
                                                             ScaleModeChanged
                                      ));
        static void ScaleModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layer = d as ScalableLayer;
            if (layer == null)
                return;
            else
                layer.OnScaleModeChanged((ScaleMode)e.OldValue, (ScaleMode)e.NewValue);
        }
        protected virtual void OnScaleModeChanged(ScaleMode oldValue, ScaleMode newValue)
        {
            ScaleModeChanged(newValue);
        }

        #region Overrides

        protected override void OnStrokeThiknessChanged(double oldValue, double newValue)
        {
            ScaleStrokeThikness();
        }
        /// <summary>
        /// A newly assigned Stroke brush carries no transform from this layer yet; reapplying the
        /// current mode attaches or clears _scaleTransform on it.
        /// </summary>
        protected override void OnStrokeChanged(Brush oldValue, Brush newValue)
        {
            StrokeScaleModeChanged(ScaleMode);
        }
        /// <summary>
        /// The transform is attached before the base handles the new brush.
        /// </summary>
        protected override void OnFillChanged(Brush oldValue, Brush newValue)
        {
            FillScaleModeChanged(ScaleMode);
            base.OnFillChanged(oldValue, newValue);
        }

        /// <summary>
        /// Example: base returns 2 and GeometriesScale is 1.5; with the StrokeThikness flag the
        /// result is 3, and without it the result stays 2.
        /// </summary>
        protected override double ScaleThikness(double thikness)
        {
            double space;
            if ((ScaleMode & ScaleMode.StrokeThikness) == 0)
                space = base.ScaleThikness(thikness);
            else
                space = base.ScaleThikness(thikness) * GeometriesScale;
            return space;
        }

        /// <summary>
        /// A TransformGroup applies its children in order, so a label is scaled first, then
        /// rotated, then translated; scaling last would also scale the translation offset. Each
        /// call makes new rotate and translate children but shares _labelTransform.
        /// </summary>
        protected override TransformGroup GetLabelTransform()
        {
            var labelTransform = new TransformGroup();
            labelTransform.Children.Add(_labelTransform);
            labelTransform.Children.Add(new RotateTransform());
            labelTransform.Children.Add(new TranslateTransform());
            return labelTransform;
        }

        /// <summary>
        /// Padding is multiplied by LabelsScale so gaps grow with the scaled labels. Example:
        /// LabelPadding 4, scale 2, direction (10,0) normalised to (1,0); Right puts the point 8
        /// units before end along the line.
        /// </summary>
        protected override Point CalculatePosition(AlignmentX alignmentX, AlignmentY alignmentY, Vector direction, Point start, Point end)
        {
            Point result;
            double scale = LabelsScale;
            switch (alignmentX)
            {
                case AlignmentX.Right:
                    result = end - LabelPadding * direction.Normalise() * scale;
                    break;
                case AlignmentX.Left:
                    result = start + LabelPadding * direction.Normalise() * scale;
                    break;
                default:
                    // Centre alignment uses the plain midpoint; padding and scale play no part.
                    result = start + (end - start) / 2.0;
                    break;
            }
            switch (alignmentY)
            {
                // The same scaled padding offset, passed through rotate90, is subtracted for Top
                // and added for Bottom; Center leaves the point as chosen above.
                case AlignmentY.Top:
                    result = result - rotate90.Transform(LabelPadding * direction.Normalise() * scale);
                    break;
                case AlignmentY.Bottom:
                    result = result + rotate90.Transform(LabelPadding * direction.Normalise() * scale);
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Example: a base width of 40 with LabelsScale 0.5 gives 20, matching the size after
        /// _labelTransform shrinks the label.
        /// </summary>
        protected override double GetLabelWidth(DrawingGroup drawingGroup)
        {
            return base.GetLabelWidth(drawingGroup) * LabelsScale;
        }

        #endregion

        #region PRIVATE

        /// <summary>
        /// The brushes are updated first, then thickness, since the StrokeThikness flag may have
        /// flipped along with the others.
        /// </summary>
        private void ScaleModeChanged(ScaleMode scaleMode)
        {
            ForegroundScaleModeChanged(scaleMode);
            HoveredForegroundScaleModeChanged(scaleMode);
            FillScaleModeChanged(scaleMode);
            HoveredFillScaleModeChanged(scaleMode);
            StrokeScaleModeChanged(scaleMode);
            HoveredStrokeScaleModeChanged(scaleMode);
            ScaleStrokeThikness();
        }
        /// <summary>
        /// A null brush is skipped. Clearing sets RelativeTransform to null, which drops any
        /// relative transform on the brush, not only one set here.
        /// </summary>
        private void ForegroundScaleModeChanged(ScaleMode scaleMode)
        {
            if (Foreground != null)
            {
                if ((scaleMode & ScaleMode.Foreground) == 0)
                    Foreground.RelativeTransform = null;
                else
                    Foreground.RelativeTransform = _labelTransform;
            }
        }
        private void HoveredForegroundScaleModeChanged(ScaleMode scaleMode)
        {
            if (HoveredForeground != null)
            {
                if ((scaleMode & ScaleMode.Foreground) == 0)
                    HoveredForeground.RelativeTransform = null;
                else
                    HoveredForeground.RelativeTransform = _labelTransform;
            }
        }
        /// <summary>
        /// Fill and HoveredFill share _scaleTransform with the strokes, so geometry brushes always
        /// scale together.
        /// </summary>
        private void FillScaleModeChanged(ScaleMode scaleMode)
        {
            if (Fill != null)
            {
                if ((scaleMode & ScaleMode.Fill) == 0)
                    Fill.RelativeTransform = null;
                else
                    Fill.RelativeTransform = _scaleTransform;
            }
        }
        private void HoveredFillScaleModeChanged(ScaleMode scaleMode)
        {
            if (HoveredFill != null)
            {
                if ((scaleMode & ScaleMode.Fill) == 0)
                    HoveredFill.RelativeTransform = null;
                else
                    HoveredFill.RelativeTransform = _scaleTransform;
            }
        }
        private void StrokeScaleModeChanged(ScaleMode scaleMode)
        {
            if (Stroke != null)
            {
                if ((scaleMode & ScaleMode.Stroke) == 0)
                    Stroke.RelativeTransform = null;
                else
                    Stroke.RelativeTransform = _scaleTransform;
            }
        }
        private void HoveredStrokeScaleModeChanged(ScaleMode scaleMode)
        {
            if (HoveredStroke != null)
            {
                if ((scaleMode & ScaleMode.Stroke) == 0)
                    HoveredStroke.RelativeTransform = null;
                else
                    HoveredStroke.RelativeTransform = _scaleTransform;
            }
        }

        #endregion

        /// <summary>
        /// The scaled thickness is rounded to DimensionBase.DecimalPlaces, and one value goes to
        /// every pen in _pens and to hoverPen, so hovered and normal strokes stay equal.
        /// </summary>
        protected virtual void ScaleStrokeThikness()
        {
            double thikness = Math.Round(ScaleThikness(StrokeThickness), DimensionBase.DecimalPlaces);
            foreach (var pen in _pens.Values)
                pen.Thickness = thikness;
            hoverPen.Thickness = thikness;
        }

        #region IValueConverter Members

        /// <summary>
        /// Both directions return the reciprocal, because 1/(1/x) is x again. Example: 4 converts
        /// to 0.25 and back to 4. A value that isn't a boxed double throws InvalidCastException
        /// from the cast.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertBack((double)value);
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertBack((double)value);
        }

        private static double ConvertBack(double d)
        {
            // With double arithmetic, d of 0 gives positive infinity rather than an exception.
            return 1 / d;
        }

        #endregion
    }
}
