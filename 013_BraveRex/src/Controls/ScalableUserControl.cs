using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BraveRex.Controls
{
	/// <summary>
	/// Base of the viewers that hold scalable shapes: Scale and PixelScale are handed on to every
	/// <see cref="IScalable"/> element inside it once they are set, Zoom (in percent) enlarges the
	/// content, and Draw renders the control to a PNG image.
	/// </summary>
	public class ScalableUserControl : UserControl
	{
		public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register(nameof(Scale), typeof(double), typeof(ScalableUserControl),
			new PropertyMetadata(1.0, (d, e) => ((ScalableUserControl)d).ApplyScale()));

		public static readonly DependencyProperty PixelScaleProperty = DependencyProperty.Register(nameof(PixelScale), typeof(double), typeof(ScalableUserControl),
			new PropertyMetadata(1.0, (d, e) => ((ScalableUserControl)d).ApplyScale()));

		public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register(nameof(Zoom), typeof(double), typeof(ScalableUserControl),
			new PropertyMetadata(100.0, (d, e) => ((ScalableUserControl)d).ApplyZoom()));

		public ScalableUserControl()
		{
			Loaded += (s, e) => ApplyScale();
		}

		public double Scale
		{
			get { return (double)GetValue(ScaleProperty); }
			set { SetValue(ScaleProperty, value); }
		}

		public double PixelScale
		{
			get { return (double)GetValue(PixelScaleProperty); }
			set { SetValue(PixelScaleProperty, value); }
		}

		public double Zoom
		{
			get { return (double)GetValue(ZoomProperty); }
			set { SetValue(ZoomProperty, value); }
		}

		protected override void OnContentChanged(object oldContent, object newContent)
		{
			base.OnContentChanged(oldContent, newContent);
			ApplyZoom();
			ApplyScale();
		}

		private void ApplyZoom()
		{
			if (Content is FrameworkElement content)
				content.LayoutTransform = Zoom == 100.0 ? Transform.Identity : new ScaleTransform(Zoom / 100.0, Zoom / 100.0);
		}

		/// <summary>Values never set on this control leave the shapes' own values alone.</summary>
		private void ApplyScale()
		{
			bool scaleSet = ReadLocalValue(ScaleProperty) != DependencyProperty.UnsetValue;
			bool pixelScaleSet = ReadLocalValue(PixelScaleProperty) != DependencyProperty.UnsetValue;
			if (scaleSet || pixelScaleSet)
				ApplyScale(this, scaleSet, pixelScaleSet);
		}

		private void ApplyScale(DependencyObject parent, bool scaleSet, bool pixelScaleSet)
		{
			foreach (object child in LogicalTreeHelper.GetChildren(parent))
			{
				if (child is IScalable scalable)
				{
					if (scaleSet) scalable.Scale = Scale;
					if (pixelScaleSet) scalable.PixelScale = PixelScale;
				}
				if (child is DependencyObject element)
					ApplyScale(element, scaleSet, pixelScaleSet);
			}
		}

		/// <summary>Renders the control at its Width and Height (96 dpi) and returns the PNG bytes.</summary>
		public byte[] Draw()
		{
			var bitmap = new RenderTargetBitmap((int)Width, (int)Height, 96, 96, PixelFormats.Pbgra32);
			bitmap.Render(this);
			var encoder = new PngBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(bitmap));
			using (var stream = new MemoryStream())
			{
				encoder.Save(stream);
				return stream.ToArray();
			}
		}
	}
}
