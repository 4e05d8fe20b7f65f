/*
 * Swaps pens, brushes and glyph foregrounds on drawings held in two fields while a pointer is over
 * the layer, and writes the stored values back when the mouse or stylus leaves. Touch entry runs a
 * geometry hit test over the contact area and passes the first result to DoTextPathHighlighting.
 * The reset path shares state with the rest of the class: it restores hoveredPen, hoveredBrush and
 * hoveredForegroundBrush, then clears them along with the drawing-group fields. Measuring sizes
 * the layer to the union of all geometry bounds.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;

namespace BraveRex.OldControls.Primitives {
	/// <summary>
	/// A layer for rendering geometry on.
	/// </summary>
	public partial class VisualLayer : FrameworkElement {

		protected override void OnTouchEnter(TouchEventArgs e) {
			TouchPoint point;
			base.OnTouchEnter(e);
			// The touch point's Bounds give the contact area, so the hit test covers the whole
			// touch rather than a single point.
			point = e.GetTouchPoint(this);
			VisualTreeHelper.HitTest(this,
				null,
				new HitTestResultCallback(EnterHitTestCallback),
				new GeometryHitTestParameters(new RectangleGeometry(point.Bounds)));
		}

		public HitTestResultBehavior EnterHitTestCallback(HitTestResult result) {
			DoTextPathHighlighting(result);
			// Returning Stop ends the hit test after the first hit.
			return HitTestResultBehavior.Stop;
		}

		private void HighlightGeometry() {
			BeginInit();
			if (hoveredPen != null) {
				foreach (var drawing in PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM.Children.OfType<GeometryDrawing>()) {
					drawing.Pen = hoverPen;
				}
			}
			if (hoveredBrush != null) {
				foreach (var drawing in PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM.Children.OfType<GeometryDrawing>()) {
					drawing.Brush = HoveredFill;
				}
			}
			EndInit();
		}

		private void HighlightGlyphRuns() {
			BeginInit();
			if (hoveredForegroundBrush != null) {
				foreach (var drawing in LHELKPFPFCBGCPMKOLLECCKNMJLHJDAJHBBF.Children.OfType<GlyphRunDrawing>()) {
					drawing.ForegroundBrush = HoveredForeground;
				}
			}
			EndInit();
		}

		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			ResetDrawingToOriginal();
		}

		protected override void OnStylusLeave(StylusEventArgs e) {
			base.OnStylusLeave(e);
			ResetDrawingToOriginal();
		}

		private void ResetDrawingToOriginal() {
			// Because reset clears these fields, a second leave event skips both branches.
			if (PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM != null) {
				ResetGeometry();
			}
			if (LHELKPFPFCBGCPMKOLLECCKNMJLHJDAJHBBF != null) {
				ResetGlyphRuns();
			}
		}

		private void ResetGeometry() {
			BeginInit();
			if (hoveredPen != null) {
				foreach (var drawing in PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM.Children.OfType<GeometryDrawing>()) {
					drawing.Pen = hoveredPen;
				}
				// Clearing the stored pen stops a later reset from applying it again.
				hoveredPen = null;
			}
			if (hoveredBrush != null) {
				foreach (var drawing in PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM.Children.OfType<GeometryDrawing>()) {
					drawing.Brush = hoveredBrush;
				}
				hoveredBrush = null;
			}
			EndInit();
			PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM = null;
		}

		private void ResetGlyphRuns() {
			BeginInit();
			if (hoveredForegroundBrush != null) {
				foreach (var drawing in LHELKPFPFCBGCPMKOLLECCKNMJLHJDAJHBBF.Children.OfType<GlyphRunDrawing>()) {
					drawing.ForegroundBrush = hoveredForegroundBrush;
				}
				hoveredForegroundBrush = null;
			}
			EndInit();
			LHELKPFPFCBGCPMKOLLECCKNMJLHJDAJHBBF = null;
		}

		protected override Size MeasureOverride(Size availableSize) {
			var geometries = this.Geometries;
			if (geometries == null || geometries.Count <= 0) return Size.Empty;
			else {
				// The default Rect sits at the origin, so the union always includes (0,0). For
				// example, one geometry with bounds at (10,10) sized 20x20 measures as 30x30.
				var rect = new Rect();
				foreach (var group in geometries) {
					foreach (var geometry in group) {
						rect.Union(geometry.Bounds);
					}
				}
				return rect.Size;
			}
		}
	}
}
