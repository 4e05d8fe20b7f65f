/*
 * Keeps the inherited geometry in step with the Rect dependency property. Each change to Rect
 * rebuilds it as one filled, closed figure tracing the rectangle, with the top and bottom edges
 * stroked and the right and left sides unstroked.
 */
using System.Windows;

namespace EC7.Media {
	public class WallGeometry: BraveRex.Media.GeometryBaseImpl {
		public static readonly DependencyProperty RectProperty = DependencyProperty.Register("Rect", typeof(Rect), typeof(WallGeometry), new UIPropertyMetadata(new Rect(), RectProperty_Changed));
		private static void RectProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) { (d as WallGeometry)?.OnRectChanged((Rect)e.OldValue, (Rect)e.NewValue); }
		protected virtual void OnRectChanged(Rect oldValue, Rect newValue) { Rect_ToGeometry(newValue); }
		private void Rect_ToGeometry(Rect value) {
			using (var _ = geometry.Open()) {
				_.BeginFigure(value.TopLeft, true, true);
				_.LineTo(value.TopRight, true, true);
				_.LineTo(value.BottomRight, false, true);
				_.LineTo(value.BottomLeft, true, true);
				_.LineTo(value.TopLeft, false, true);
			}
		}
		public Rect Rect { get => (Rect)GetValue(RectProperty); set => SetValue(RectProperty, value); }
		public WallGeometry() { Init(); }
		/// <summary>
		/// Freezable cloning and freezing call this, so copies come back as WallGeometry rather
		/// than the base type.
		/// </summary>
		protected override Freezable CreateInstanceCore() { return new WallGeometry(); }
	}
}
