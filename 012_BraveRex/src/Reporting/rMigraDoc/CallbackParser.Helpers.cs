/*
 * Helpers for the callback parser that builds MigraDoc content. One method pulls a value out of a
 * semicolon-separated style string, and two read the shared styleStack to choose the font and font
 * size for text, falling back to defaultFontSize and reportFactory. Others handle number strings
 * and in-memory images. CreateMemoryResourceUri registers bytes as a package part under a pack
 * URI, and CreateMemoryResourceBytes loads a bitmap from a URI and turns it back into bytes.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media.Media3D;

using BraveRex.Controls;

using MIGRA = global::MigraDocCore.DocumentObjectModel;
using MIGRA_REND = global::MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using System.IO.Packaging;

// MiDaDoc Callback functions
namespace BraveRex.Reporting.rMigraDoc
{
    public partial class CallbackParser
    {
        public float GetPositionOnPDFPage(bool ensureNewLine = true)
        {
            return 0;
        }

        // Helper
        #region Helper

        public static String FindStyle(String source, String what)
        {
            // Returns the text after the first plain-substring match of what, skipping one
            // separator character, up to the next ';' or the end, and null when source is null or
            // what is absent. Example: with "color:red;size:12", "size" is found at 10, so content
            // starts at 15 and, with no later ';', the result is "12"; "color" stops at the ';' at
            // 9 and gives "red".
            String result = null;

            if (source != null)
            {
                int foundStyle = source.IndexOf(what);
                if (foundStyle != -1)
                {
                    bool useSemicolon = (foundStyle != -1);
                    int foundEnd = source.IndexOf(';', foundStyle);
                    int styleContentStart = foundStyle + what.Length + 1;

                    if ((foundEnd == -1) || (!useSemicolon))
                    {
                        result = source.Substring(styleContentStart, source.Length - styleContentStart);
                    }
                    else
                    {
                        result = source.Substring(styleContentStart, foundEnd - styleContentStart);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Walks styleStack in enumeration order, keeping the first color and size found. An entry
        /// with its own Font is returned as-is only if nothing was found before it; otherwise it
        /// fills the missing values and ends the walk. Without such a Font, reportFactory builds
        /// one from the gathered size and color, and the color stays 0 if no entry set it.
        /// </summary>
        private MIGRA.Font GetFontOfText()
        {
            MIGRA.Font result = null;

            bool foundFontName = false;
            bool foundSize = false;
            bool foundColor = false;

            float fontSize = defaultFontSize;

            int renderColor = 0;

            if (styleStack.Count > 0)
            {
                foreach (var panel in styleStack)
                {
                    if (panel.SelectedFont == null)
                    {
                        // Color
                        if (!foundColor && panel.SelectedFontColor != null)
                        {
                            renderColor = (int)panel.SelectedFontColor;
                            foundColor = true;
                        }

                        // Size
                        if (!foundSize && panel.SelectedFontSize != null)
                        {
                            fontSize = (float)panel.SelectedFontSize;
                            foundSize = true;
                        }

                        // Font
                        if (!foundFontName && panel.SelectedFontName != null)
                        {
                            foundFontName = true;
                        }

                        if (foundColor && foundSize && foundFontName)
                            break;
                    }
                    else
                    {
                        // Font des Containers direkt übernehmen
                        if (!foundColor && !foundSize && !foundFontName)
                        {
                            result = panel.SelectedFont;
                            break;
                        }

                        // Fehlende Werte aus dem Font ergänzen
                        if (!foundColor)
                        {
                            renderColor = (int)panel.SelectedFont.Color.Argb;
                            foundColor = true;
                        }

                        if (!foundSize)
                        {
                            fontSize = (float)panel.SelectedFont.Size.Point;
                            foundSize = true;
                        }

                        if (!foundFontName)
                        {
                            foundFontName = true;
                        }

                        break;
                    }
                }

                if (result == null)
                    result = reportFactory.GetFont(fontSize, renderColor);
            }
            else
            {
                // An empty stack passes defaultFontStyle rather than a color.
                result = reportFactory.GetFont(defaultFontSize, defaultFontStyle);
            }

            return result;
        }

        /// <summary>
        /// The first stack entry that sets a size decides, through its Font's point size or its
        /// SelectedFontSize, and later entries are not compared. Without one, defaultFontSize
        /// applies.
        /// </summary>
        private float GetMaxFontHeight()
        {
            float result = defaultFontSize;

            if (styleStack.Count > 0)
            {
                foreach (var panel in styleStack)
                {
                    // Die erste gesetzte Fonthöhe gilt
                    if (panel.SelectedFont != null)
                    {
                        result = (float)panel.SelectedFont.Size.Point;
                        break;
                    }

                    if (panel.SelectedFontSize != null)
                    {
                        result = (float)panel.SelectedFontSize;
                        break;
                    }
                }
            }

            return result;
        }
        #endregion
   
        // CUP helpers

        public String ReductionDecimalFormat(String input)
        {
            String fp = input;
            int idx = 0;
            int count = 0;

            fp = fp.Trim();

            // Input that already contains DecimalSeparator is returned trimmed but otherwise
            // unchanged.
            if (fp.IndexOf(DecimalSeparator) != -1)
                return fp;

            while (idx < fp.Length)
            {
                idx = fp.IndexOfAny(SeparatorChars, idx);
                idx++;
                count++;
                if (idx != count)
                    break;
            }

            if (idx != count)
                fp = fp.Replace(fp[count - 1], DecimalSeparator[0]);

            return fp;
        }

        public static float StrToFloat(string input)
        {
            float result;

            // float.Parse uses the current culture. Any failure, including null or "abc", shows a
            // message box and yields 0, so callers cannot tell it from a real zero.
            try
            {
                result = (float)float.Parse(input);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Undefined e.Parameter", MessageBoxButton.OK);
                return 0;
            }

            return result;
        }

        // Creates an in-memory package part and returns its pack uri
        public static Uri CreateMemoryResourceUri(byte[] in_memory_resource, int Size)
        {
            // Each call opens a new package on its own MemoryStream. Neither is closed here, and
            // the package stays registered in PackageStore for loads through the returned URI.
            MemoryStream ms = null;
            Package pkg = null;
            Uri uriFull = null;
            System.IO.Packaging.PackagePart packagePart = null;
            Uri pkg_img_path = null;

            ms = new MemoryStream();
            pkg = Package.Open(ms, FileMode.Create, FileAccess.ReadWrite);

            // imageCounter is static and shared by all calls, and appending it keeps each
            // PackageStore key and part name distinct. For example, the third call registers
            // ".../file.png3" with the part "/in_memory_image3.png".
            imageCounter++;

            System.Uri rel_path = new Uri("pack://application:,,,/component/PNG/file.png" + imageCounter.ToString());

            PackageStore.AddPackage(rel_path, pkg);

            uriFull = new Uri("/in_memory_image" + imageCounter.ToString() + ".png", UriKind.Relative);
            packagePart = pkg.CreatePart(uriFull, "");

            // Serialize
            packagePart.GetStream().Write(in_memory_resource, 0, Size);

            pkg_img_path = PackUriHelper.Create(rel_path, packagePart.Uri);

            return pkg_img_path;
        }

        public static Byte[] CreateMemoryResourceBytes(Uri uri)
        {
            Byte[] data = null;

            // The image is loaded from the URI, for example one returned by
            // CreateMemoryResourceUri. The converter's ConvertBack then produces the bytes, and
            // the result is cast to byte[].
            BitmapImage source = new BitmapImage(uri);

            if (source == null)
            {
                data = null;
            }
            else
            {
                Converters.BitmapImageToByteArrayConverter trafo = new Converters.BitmapImageToByteArrayConverter();
                data = (byte[])trafo.ConvertBack(source, typeof(byte[]), null, null);
            }

            return data;
        }
    }
}
