/*
 * Lays out rotated dimension labels and routes pointer input to this layer's drawn visuals.
 * Position turns a label's segment into a readable angle and an anchor from CalculatePosition,
 * then writes them into the rotate and translate transforms of the label's drawing, using
 * CurrentWidth, which UpdateLabelWidth refreshes. The visual children are the geometry visuals
 * followed by the label visuals, each mapped to a string group key. Releases of the mouse, stylus
 * and touch are hit tested and passed to OnClick with that key. Enter and move events look up the
 * same key to fill the hovered pen and brush fields, then call HighlightGeometry and
 * HighlightLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace BraveRex.OldControls.Primitives
{
    public partial class VisualLayer : FrameworkElement
    {
        protected void Position(LabelDescription label)
        {
            DrawingGroup drawingGroup;
            // Labels without a built drawing are skipped, so this is safe to call for any label.
            if (!_glyphDrawingByLabel.TryGetValue(label, out drawingGroup)) return;

            // Angle in degrees of the label's segment against the reference vector, shifted by the
            // dimension's offset; AngleBetween yields values in (-180, 180].
            var direction = Vector.AngleBetween(ANCINIOPGOCOFNEPPMJGOKFODFPAINJFECHF, label.EndPoint - label.StartPoint) - DimensionBase.AngleOffset;

            Point point1, point2;
            // Keeps text upright: an angle outside [-90, 90) is turned by 180 and the endpoints
            // swapped, so 120 becomes -60 and the label is laid out from EndPoint.
            if (direction >= 90 || direction < -90)
            {
                direction -= 180;
                point1 = label.EndPoint;
                point2 = label.StartPoint;
            }
            else
            {
                point1 = label.StartPoint;
                point2 = label.EndPoint;
            }

            // The vector passed is the swapped segment, so alignment follows the upright reading
            // direction.
            var transolation = CalculatePosition(label.AlignmentX, label.AlignmentY, point2 - point1, point1, point2);

            var group = drawingGroup.Transform as TransformGroup;

            // Only the first rotate and the last translate in the group are updated; the group
            // must already hold both.
            var centeredRotation = group.Children.First(t => t is RotateTransform) as RotateTransform;

            centeredRotation.Angle = direction;

            var translate = group.Children.Last(t => t is TranslateTransform) as TranslateTransform;

            // Uses the width cached by UpdateLabelWidth, so that should run first when the text
            // changes.
            translate.SetValues(transolation.X, transolation.Y, label.CurrentWidth);
        }

        protected virtual Point CalculatePosition(AlignmentX alignmentX, AlignmentY alignmentY, Vector direction, Point start, Point end)
        {
            Point destination;

            switch (alignmentX)
            {
                case AlignmentX.Left:
                    // The padding scales the whole segment vector rather than a unit vector, so it
                    // acts as a fraction of its length: a (100, 0) segment with padding 0.1
                    // anchors at start + (10, 0).
                    destination = start + direction * LabelPadding;
                    break;

                case AlignmentX.Right:
                    destination = end - direction * LabelPadding;
                    break;

                case AlignmentX.Center:
                default:
                    // Center and any other value anchor at the midpoint of the segment.
                    destination = start + (end - start) / 2;
                    break;
            }

            switch (alignmentY)
            {
                case AlignmentY.Top:
                    // Top and Bottom shift by rotate90 applied to the same padded vector, in
                    // opposite directions.
                    return destination - (rotate90.Transform(direction * LabelPadding));

                case AlignmentY.Bottom:
                    return destination + rotate90.Transform(direction * LabelPadding);

                default:
                    return destination;
            }
        }

        protected virtual double GetLabelWidth(DrawingGroup drawingGroup)
        {
            var glyph = drawingGroup.Children.OfType<GlyphRunDrawing>().First();

            // Width is the sum of the advance widths of the first glyph run only.
            return glyph.GlyphRun.AdvanceWidths.Sum();
        }

        protected void UpdateLabelWidth()
        {
            foreach (var pair in _glyphDrawingByLabel)
                pair.Key.CurrentWidth = GetLabelWidth(pair.Value);
        }

        protected override int VisualChildrenCount
        {
            get { return _childrenGeometries.Count + _childrenLabels.Count; }
        }

        protected override Visual GetVisualChild(Int32 index)
        {
            // Geometry visuals take indexes 0 to count-1 and labels follow, so with 3 geometries
            // index 4 maps to label 1.
            if (index < 0 || index >= _childrenGeometries.Count + _childrenLabels.Count) throw new ArgumentOutOfRangeException();

            KeyValuePair<DrawingVisual, string> pair;

            if (index >= _childrenGeometries.Count)
            {
                index -= _childrenGeometries.Count;
                pair = _childrenLabels.ElementAt(index);
            }
            else
            {
                pair = _childrenGeometries.ElementAt(index);
            }

            return pair.Key;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            // A stylus release also raises a promoted mouse event; skipping it here leaves that
            // case to OnStylusUp, so the click fires once.
            if (e.StylusDevice != null) return;

            var p = e.GetPosition(this);

            FireClicked(p);
        }

        protected override void OnStylusUp(StylusEventArgs e)
        {
            base.OnStylusUp(e);

            // Touch releases are left to OnTouchUp, which tests the whole contact area instead of
            // one point.
            if (e.StylusDevice.TabletDevice != null && e.StylusDevice.TabletDevice.Type == TabletDeviceType.Touch) return;

            var p = e.GetPosition(this);

            FireClicked(p);
        }

        private void FireClicked(Point p)
        {
            var hit = VisualTreeHelper.HitTest(this, p);
            FireClicked(hit);
        }

        private void FireClicked(HitTestResult hit)
        {
            if (hit == null) return;

            var visual = hit.VisualHit as DrawingVisual;
            if (visual == null) return;

            string geometry;
            // A hit on a visual that is not a DrawingVisual gives null above and is ignored.
            bool isDrawn = _childrenGeometries.TryGetValue(visual, out geometry)
                || _childrenLabels.TryGetValue(visual, out geometry);

            // Only visuals owned by this layer raise OnClick, with their group key.
            if (isDrawn) OnClick(visual, geometry);
        }

        protected override void OnTouchUp(TouchEventArgs e)
        {
            base.OnTouchUp(e);
            var touchPoint = e.GetTouchPoint(this);
            // Hit tests the bounds of the touch contact, so a finger landing near a thin line can
            // still hit it.
            VisualTreeHelper.HitTest(this, null, ClickHitTestCallback, new GeometryHitTestParameters(new RectangleGeometry(touchPoint.Bounds)));
        }

        public HitTestResultBehavior ClickHitTestCallback(HitTestResult result)
        {
            FireClicked(result);

            // Stops after the first result whether or not it was one of this layer's visuals.
            return HitTestResultBehavior.Stop;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            var p = e.GetPosition(this);

            Hover(p);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Clears the previous highlight before testing the new point; the enter handlers do
            // not reset.
            ResetDrawingToOriginal();

            Hover(e.GetPosition(this));
        }

        protected override void OnStylusEnter(StylusEventArgs e)
        {
            base.OnStylusEnter(e);
            var p = e.GetPosition(this);

            Hover(p);
        }

        private void Hover(Point p)
        {
            var hit = VisualTreeHelper.HitTest(this, p);
            Hover(hit);
        }

        private void Hover(HitTestResult hit)
        {
            if (hit == null) return;

            var visual = hit.VisualHit as DrawingVisual;
            if (visual == null) return;

            string geometry;
            bool isDrawn = _childrenGeometries.TryGetValue(visual, out geometry)
                || _childrenLabels.TryGetValue(visual, out geometry);

            // A visual of a null group key has no pen or fill to highlight.
            if (!isDrawn || geometry == null) return;

            if (_geometryDrawings.TryGetValue(geometry, out PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM))
            {
                // A pen is fetched only when a hover stroke with positive thickness is set; the
                // highlight methods read these fields.
                if (HoveredStroke != null && HoveredStrokeThikness > 0)
                    _pens.TryGetValue(geometry, out hoveredPen);

                if (HoveredFill != null)
                    _brushes.TryGetValue(geometry, out hoveredBrush);

                HighlightGeometry();
            }

            // A geometry may have no label drawing, in which case only the shape is highlighted.
            if (!_labelDrawings.TryGetValue(geometry, out LHELKPFPFCBGCPMKOLLECCKNMJLHJDAJHBBF)) return;

            if (HoveredForeground != null)
                _foregroundBrushes.TryGetValue(geometry, out hoveredForegroundBrush);

            HighlightLabel();
        }
    }
}
