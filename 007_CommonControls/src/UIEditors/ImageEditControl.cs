/*
 * Lets the user pick one file, loads it as a WPF BitmapImage and converts such bitmaps into GDI+
 * images. The click handler records that an edit happened and stores the loaded picture in Image,
 * while ToImage re-encodes a bitmap in memory and returns a standalone copy.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Media.Imaging;

namespace CommonControls.UIEditors
{
    public partial class ImageEditControl : UserControl
    {
        public bool IsEdit { get; private set; }
        public BitmapImage Image { get; private set; }

        private void bEdit_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;

            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // IsEdit becomes true once the dialog is confirmed, even if the file then proves
            // missing and Image is left unchanged.
            IsEdit = true;

            string fileName = dialog.FileName;
            if (!File.Exists(fileName))
                return;

            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(fileName);
            image.CacheOption = BitmapCacheOption.None;
            // IgnoreImageCache makes WPF read the file afresh even when the same path was loaded
            // before.
            image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            image.EndInit();
            Image = image;
        }

        public System.Drawing.Image ToImage(BitmapImage bitmapImage)
        {
            if (bitmapImage == null) return null;
            // Pictures with neither a StreamSource nor a UriSource yield null.
            if (bitmapImage.StreamSource == null && bitmapImage.UriSource == null) return null;

            // JPEG encoding means any alpha channel is not carried into the result.
            BitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmapImage));

            MemoryStream stream = new MemoryStream();
            System.Drawing.Image result;

            try
            {
                encoder.Save(stream);
                stream.Seek(0, SeekOrigin.Begin);
                // Image.FromStream needs its stream alive for the image's lifetime, so the pixels
                // are copied into a new Bitmap before the decoded image and the stream are
                // disposed.
                using (System.Drawing.Image decoded = System.Drawing.Image.FromStream(stream))
                    result = new System.Drawing.Bitmap(decoded);
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }

            return result;
        }
    }
}
