namespace BraveRex.Reporting
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using BraveRex.Converters;
    using BraveRex.Properties;

    /// <summary>
    /// Stores a collection of name/image pairs.
    /// </summary>
    public class ImageStore : IEnumerable<Pair<string, byte[]>>
    {
        /// <summary>
        /// All state is static, so every instance sees and changes the same images.
        /// </summary>
        static ImageStore()
        {
            InitImages();
        }

        static void InitImages()
        {
            images = new Dictionary<string, byte[]>();
            lastImageNumber = 0;
            imageNamePrefix = @"BraveRexImage{0}";
        }

        /// <summary>
        /// Returns the image's data.
        /// </summary>
        /// <param name="name">The name of the image.</param>
        /// <returns>The image's data, or <c>null</c> if the image is not in the image store.</returns>
        public byte[] this[string name]
        {
            get
            {
                byte[] result = null;
                // A null name makes the dictionary throw ArgumentNullException.
                if (images.ContainsKey(name))
                    result = images[name];
                return result;
            }
        }

        /// <summary>
        /// Returns a value indicating whether an image exists with the specified name.
        /// </summary>
        /// <param name="name">The name of the image to find.</param>
        /// <returns><c>True</c> if an image associated with the specified name exists; <c>false</c>
        /// otherwise.</returns>
        public static bool Contains(string name)
        {
            return images.ContainsKey(name);
        }

        /// <summary>
        /// Puts the specified image in the image store.
        /// </summary>
        /// <param name="byteArray">The image's data.</param>
        /// <returns>The name assigned to the image, or <c>null</c> if the image could not be stored.</returns>
        public static string PutImage(byte[] byteArray)
        {
            string result = null;
            // The name is taken before storing, so a failed store still advances the counter.
            string name = NextName;
            bool stored = PutImage(name, byteArray);
            if (stored)
                result = name;
            return result;
        }

        /// <summary>
        /// Puts the specified image in the image store, replacing any image with the same name.
        /// </summary>
        /// <param name="name">The name of the image.</param>
        /// <param name="byteArray">The image's data.</param>
        /// <returns><c>True</c> if the image was stored; <c>false</c> otherwise.</returns>
        public static bool PutImage(string name, byte[] byteArray)
        {
            bool result = false;
            try
            {
                var converter = new BitmapImageToByteArrayConverter();
                var image = (BitmapSource)converter.Convert(byteArray, typeof(byte[]), null, null);
                // If the converter yields null, nothing is stored and false is returned without a
                // message.
                if (image != null)
                {
                    double dpi = 96;
                    var format = image.Format;
                    // Images within half a unit of 96 dpi in both directions are stored as given.
                    // Others are rebuilt from the same pixels with only the dpi changed, so pixel
                    // size stays the same.
                    if (Math.Abs(image.DpiX - dpi) > 0.5 || Math.Abs(image.DpiY - dpi) > 0.5)
                    {
                        int width = image.PixelWidth;
                        int height = image.PixelHeight;
                        // Bits per row are rounded up to whole bytes. For example, 3 pixels at 24
                        // bits give (72 + 7) / 8 = 9 bytes, and 10 pixels at 1 bit give 2 bytes.
                        int stride = (width * format.BitsPerPixel + 7) / 8;
                        var pixels = new byte[height * stride];
                        image.CopyPixels(pixels, stride, 0);
                        image = BitmapSource.Create(width, height, dpi, dpi, format, image.Palette, pixels, stride);
                        // Converting back means the store holds the re-encoded bytes rather than
                        // the caller's original array.
                        byteArray = (byte[])converter.ConvertBack(image, typeof(byte[]), null, null);
                    }
                    // The indexer replaces any earlier image under this name, including a
                    // generated one.
                    images[name] = byteArray;
                    result = true;
                }
            }
            catch (Exception x)
            {
                // Errors are shown to the user instead of being rethrown, so callers see only
                // false.
                string message = string.Format(Resources.Error + Resources.ImageStore_PutImageError, x.Message);
                MessageBox.Show(message, Resources.ImageStoreError, MessageBoxButton.OK);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Puts the image in the specified file in the image store.
        /// </summary>
        /// <param name="path">The full path of the file containing the image.</param>
        /// <returns>The name assigned to the image, or <c>null</c> if the file could not be read.</returns>
        public static string PutImage(string path)
        {
            string result = null;
            string name = NextName;
            if (PutImage(name, path))
                result = name;
            return result;
        }

        /// <summary>
        /// Puts the image in the specified file in the image store.
        /// </summary>
        /// <param name="name">The name of the image.</param>
        /// <param name="path">The full path of the file containing the image.</param>
        /// <returns><c>True</c> if the file was read and passed to the image store; <c>false</c>
        /// otherwise.</returns>
        public static bool PutImage(string name, string path)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        long length = fs.Length;
                        byte[] byteArray = new byte[length];
                        fs.Read(byteArray, 0, (int)length);
                        fs.Close();
                        PutImage(name, byteArray);
                        result = true;
                    }
                }
            }
            catch (Exception x)
            {
                string message = string.Format(Resources.Error + Resources.ImageStore_PutImageFromFileError, x.Message);
                MessageBox.Show(message, Resources.ImageStoreError, MessageBoxButton.OK);
            }
            return result;
        }

        /// <summary>
        /// Storing an image while this enumeration is running makes the dictionary enumerator
        /// throw.
        /// </summary>
        public IEnumerator<Pair<string, byte[]>> GetEnumerator()
        {
            foreach (string key in images.Keys)
                yield return new Pair<string, byte[]>(key, images[key]);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Each read uses up a number, even when the store fails, so generated names can have gaps.
        /// For example, BraveRexImage0, then BraveRexImage2.
        /// </summary>
        public static string NextName
        {
            get
            {
                string result = string.Format(imageNamePrefix, lastImageNumber);
                lastImageNumber++;
                return result;
            }
        }

        static Dictionary<string, byte[]> images;
        static int lastImageNumber;
        static string imageNamePrefix;
    }
}
