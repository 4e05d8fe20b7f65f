/*
 * Defines brush dependency properties for a FrameworkElement that draws geometries, each with the
 * same three-part flow: a CLR wrapper over GetValue/SetValue, a static callback that casts the
 * sender to VisualLayer and forwards to a virtual instance method, and a virtual hook that
 * subclasses can override. Coercion hooks decide whether an incoming brush is stored as given or
 * as a clone. Change hooks push the new brush into existing render state: the hover pen, the
 * GeometryDrawing children of PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM, or a rerun of the
 * geometry-change path.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.OldControls.Primitives
{
    public partial class VisualLayer : FrameworkElement
	{
		#region Dependency Properties

		#region HoveredStroke

		/// <summary>
		/// The wrapper reads and writes through HoveredStrokeProperty, so bindings, styles and
		/// coercion apply to every assignment.
		/// </summary>
		public Brush HoveredStroke
		{
			get { return (Brush)GetValue(HoveredStrokeProperty); }
			set { SetValue(HoveredStrokeProperty, value); }
		}

		/// <summary>
		/// Objects that are not a VisualLayer are ignored, so only a VisualLayer reaches the
		/// virtual change hook.
		/// </summary>
		private static void OnHoveredStrokePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return;
			visualLayer.OnHoveredStrokeChanged((Brush)e.OldValue, (Brush)e.NewValue);
		}

		/// <summary>
		/// For objects other than a VisualLayer, the value is returned unchanged rather than
		/// coerced.
		/// </summary>
		private static object OnCoerceHoveredStrokeProperty(DependencyObject dependencyObject, object newValue)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return newValue;
			return visualLayer.OnCoerceHoveredStroke((Brush)newValue);
		}

		/// <summary>
		/// Null and frozen brushes pass through. An unfrozen brush is cloned, so later edits to the
		/// caller's instance do not change the stored stroke.
		/// </summary>
		protected virtual object OnCoerceHoveredStroke(Brush value)
		{
			if (value == null || value.IsFrozen)
				return value;
			return value.Clone();
		}

		protected virtual void OnHoveredStrokeChanged(Brush oldValue, Brush newValue)
		{
			// The stroke colour lives on hoverPen, so this updates the pen in place and does not
			// rebuild any geometry.
			hoverPen.Brush = newValue;
		}

		#endregion

		#region Fill

		public Brush Fill
		{
			get { return (Brush)GetValue(FillProperty); }
			set { SetValue(FillProperty, value); }
		}

		private static void OnFillPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return;
			visualLayer.OnFillChanged((Brush)e.OldValue, (Brush)e.NewValue);
		}

		private static object OnCoerceFillProperty(DependencyObject dependencyObject, object newValue)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return newValue;
			return visualLayer.OnCoerceFill((Brush)newValue);
		}

		/// <summary>
		/// This rule is the inverse of the other coercions: a frozen brush such as Brushes.Red
		/// becomes a modifiable clone, while null and unfrozen brushes are stored as given.
		/// </summary>
		protected virtual Brush OnCoerceFill(Brush value)
		{
			if (value == null || !value.IsFrozen)
				return value;
			return value.Clone();
		}

		protected virtual void OnFillChanged(Brush oldValue, Brush newValue)
		{
			// The current Geometries is passed as both old and new value, so the geometry-change
			// path reruns and picks up the new Fill.
			OnGeometriesChanged(this.Geometries, this.Geometries);
		}

		#endregion

		#region HoveredFill

		public Brush HoveredFill
		{
			get { return (Brush)GetValue(HoveredFillProperty); }
			set { SetValue(HoveredFillProperty, value); }
		}

		private static void OnHoveredFillPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return;
			visualLayer.OnHoveredFillChanged((Brush)e.OldValue, (Brush)e.NewValue);
		}

		private static object OnCoerceHoveredFillProperty(DependencyObject dependencyObject, object newValue)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return newValue;
			return visualLayer.OnCoerceHoveredFill((Brush)newValue);
		}

		protected virtual object OnCoerceHoveredFill(Brush value)
		{
			if (value == null || value.IsFrozen)
				return value;
			return value.Clone();
		}

		protected virtual void OnHoveredFillChanged(Brush oldValue, Brush newValue)
		{
			// Until PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM exists there are no drawings to recolour.
			if (PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM == null)
				return;
			// Only direct GeometryDrawing children get the new brush; other drawing types and
			// nested groups are left untouched.
			foreach (var drawing in PLNIBPPIIADPMLOLIFKNGIBLMOBGBLEPDDBM.Children.OfType<GeometryDrawing>())
				drawing.Brush = newValue;
		}

		#endregion

		#region Foreground

		public Brush Foreground
		{
			get { return (Brush)GetValue(ForegroundProperty); }
			set { SetValue(ForegroundProperty, value); }
		}

		private static void OnForegroundPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return;
			visualLayer.OnForegroundChanged((Brush)e.OldValue, (Brush)e.NewValue);
		}

		private static object OnCoerceForegroundProperty(DependencyObject dependencyObject, object newValue)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return newValue;
			return visualLayer.OnCoerceForeground((Brush)newValue);
		}

		protected virtual Brush OnCoerceForeground(Brush value)
		{
			if (value == null || value.IsFrozen)
				return value;
			return value.Clone();
		}

		/// <summary>
		/// This is an empty hook; a Foreground change has no visual effect unless a subclass
		/// overrides it.
		/// </summary>
		protected virtual void OnForegroundChanged(Brush oldValue, Brush newValue)
		{
		}

		#endregion

		#region HoveredForeground

		public Brush HoveredForeground
		{
			get { return (Brush)GetValue(HoveredForegroundProperty); }
			set { SetValue(HoveredForegroundProperty, value); }
		}

		private static void OnHoveredForegroundPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return;
			visualLayer.OnHoveredForegroundChanged((Brush)e.OldValue, (Brush)e.NewValue);
		}

		/// <summary>
		/// This follows the same rule as HoveredStroke: null and frozen values pass through, and
		/// unfrozen brushes are cloned.
		/// </summary>
		protected virtual object OnCoerceHoveredForeground(Brush value)
		{
			if (value == null || value.IsFrozen)
				return value;
			return value.Clone();
		}

		protected virtual void OnHoveredForegroundChanged(Brush oldValue, Brush newValue)
		{
			// Nothing is refreshed until LHELKPFPFCBGCPMKOLLECCKNMJLHJDAJHBBF is set. After that,
			// each change rebuilds through UpdateHoveredForegroundGeometries.
			if (LHELKPFPFCBGCPMKOLLECCKNMJLHJDAJHBBF == null)
				return;
			UpdateHoveredForegroundGeometries();
		}

		#endregion

		#region FontFamily

		private static void OnFontFamilyPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			var visualLayer = dependencyObject as VisualLayer;
			if (visualLayer == null)
				return;
			visualLayer.OnFontFamilyChanged((FontFamily)e.OldValue, (FontFamily)e.NewValue);
		}

		/// <summary>
		/// This is an empty hook for subclasses; a font family change does nothing here.
		/// </summary>
		protected virtual void OnFontFamilyChanged(FontFamily oldValue, FontFamily newValue)
		{
		}

		#endregion
		#endregion
	}
}
