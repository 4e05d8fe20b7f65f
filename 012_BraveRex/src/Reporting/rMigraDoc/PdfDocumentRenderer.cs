using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;

namespace BraveRex.Reporting.rMigraDoc
{
    /// <summary>
    /// How the PDF renderer embeds fonts. The served PdfSharpCore always embeds the fonts it
    /// uses, so every choice renders alike.
    /// </summary>
    public enum PdfFontEmbedding
    {
        Default,
        Always,
        None,
    }

    /// <summary>
    /// MigraDoc's PDF renderer with the measuring helpers the parser calls on it: the size a text
    /// or a document object takes when rendered in a section.
    /// </summary>
    public class PdfDocumentRenderer : MigraDocCore.Rendering.PdfDocumentRenderer
    {
        public PdfDocumentRenderer(bool unicode)
            : base(unicode)
        {
        }

        public PdfDocumentRenderer(bool unicode, PdfFontEmbedding fontEmbedding)
            : base(unicode)
        {
        }

        /// <summary>Width (X) and height (Y), in points, of the text in the font.</summary>
        public static System.Windows.Point GetTextDimension(Section section, Font font, string content)
        {
            var style = XFontStyle.Regular;
            if (font.Bold) style |= XFontStyle.Bold;
            if (font.Italic) style |= XFontStyle.Italic;
            var xfont = new XFont(font.Name, font.Size.Point > 0 ? font.Size.Point : 10, style);
            using (var gfx = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards))
            {
                XSize size = gfx.MeasureString(content ?? string.Empty, xfont);
                return new System.Windows.Point(size.Width, size.Height);
            }
        }

        /// <summary>
        /// Width (X) and height (Y), in points, the object takes when the section's page lays it
        /// out alone.
        /// </summary>
        public static System.Windows.Point GetObjDimension(Section section, DocumentObject obj)
        {
            var document = new Document();
            Section probe = document.AddSection();
            if (section != null)
                probe.PageSetup = section.PageSetup.Clone();
            probe.Elements.Add((DocumentObject)obj.Clone());
            var renderer = new DocumentRenderer(document);
            renderer.PrepareDocument();
            RenderInfo[] infos = renderer.GetRenderInfoFromPage(1);
            if (infos == null || infos.Length == 0)
                return new System.Windows.Point();
            Area area = infos[0].LayoutInfo.ContentArea;
            return new System.Windows.Point(area.Width.Point, area.Height.Point);
        }
    }

    /// <summary>The font files the report's engine installs before rendering.</summary>
    public static class ResourceStore
    {
        public const string FontArial = "ARIAL.TTF";
    }
}
