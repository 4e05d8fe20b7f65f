using System.Collections.Generic;
using MigraDocCore.DocumentObjectModel;

namespace BraveRex.Reporting.rMigraDoc
{
    /// <summary>
    /// Members of the MigraDoc factory that its fragments use and that no fragment declares: the
    /// name under which the preview of the header and footer reads its reporter, and the font
    /// helpers they call.
    /// </summary>
    public partial class ReportFactory
    {
        /// <summary>Font of the header and footer texts.</summary>
        private const string fontName = "Arial";

        /// <summary>The factory's reporter, under the name the preview of the header and footer uses.</summary>
        private Reporter reporter { get { return mDocument; } set { mDocument = value; } }

        /// <summary>
        /// Assembles the personalised header (true) or footer (false) into the reporter, as the
        /// preview of the header and footer sets it before it renders that area.
        /// </summary>
        private bool mAssembleDocumentArea { set { GenerateHeaderAndFooter(value); } }

        /// <summary>The style bits of the parser's fonts.</summary>
        public static class FontStyle
        {
            public const int Bold = 1;
            public const int Italic = 2;
            public const int Underlined = 4;
            public const int Subscript = 8;
            public const int Superscript = 16;

            public static bool IsBold(int style) { return (style & Bold) != 0; }

            public static bool IsItalic(int style) { return (style & Italic) != 0; }

            public static bool IsUnderlined(int style) { return (style & Underlined) != 0; }

            public static bool IsSubscript(int style) { return (style & Subscript) != 0; }

            public static bool IsSuperscript(int style) { return (style & Superscript) != 0; }

            public static int GetStyle(Font font)
            {
                int style = 0;
                if (font.Bold) style |= Bold;
                if (font.Italic) style |= Italic;
                if (font.Underline != Underline.None) style |= Underlined;
                if (font.Subscript) style |= Subscript;
                if (font.Superscript) style |= Superscript;
                return style;
            }
        }

        /// <summary>The fonts of one family made so far, by size and style.</summary>
        public class FontsCash
        {
            private readonly Dictionary<float, Dictionary<int, Font>> fonts = new Dictionary<float, Dictionary<int, Font>>();

            /// <summary>The font of this size and style made before, or null.</summary>
            public Font GetFontFamiliSize(float size, int style)
            {
                Dictionary<int, Font> styles;
                Font font;
                if (fonts.TryGetValue(size, out styles) && styles.TryGetValue(style, out font))
                    return font;
                return null;
            }

            /// <summary>Keeps the font made for this size and style.</summary>
            public void GetFontFamiliSize(float size, int style, Font font)
            {
                Dictionary<int, Font> styles;
                if (!fonts.TryGetValue(size, out styles))
                    fonts[size] = styles = new Dictionary<int, Font>();
                styles[style] = font;
            }
        }
    }
}
