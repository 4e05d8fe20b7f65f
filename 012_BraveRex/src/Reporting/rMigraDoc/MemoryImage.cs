using System;
using System.IO;
using System.IO.Packaging;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;

namespace BraveRex.Reporting.rMigraDoc
{
    /// <summary>
    /// MigraDoc images of the report's pictures: files, and pictures held in memory under the pack
    /// URIs CallbackParser.CreateMemoryResourceUri gives them.
    /// </summary>
    public static class MemoryImage
    {
        static MemoryImage()
        {
            if (ImageSource.ImageSourceImpl == null)
                ImageSource.ImageSourceImpl = new ImageSharpImageSource<Rgba32>();
        }

        public static Image CreateImage(string fileName)
        {
            return new Image { Source = ImageSource.FromFile(fileName) };
        }

        public static Image CreateImage(Uri uri)
        {
            if (uri.IsFile)
                return CreateImage(uri.LocalPath);
            byte[] data = Read(uri);
            return new Image { Source = ImageSource.FromBinary(uri.ToString(), () => data) };
        }

        /// <summary>The bytes of the part a pack URI names.</summary>
        private static byte[] Read(Uri uri)
        {
            Uri packageUri = PackUriHelper.GetPackageUri(uri);
            Package package = PackageStore.GetPackage(packageUri);
            PackagePart part = package.GetPart(PackUriHelper.GetPartUri(uri));
            using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
