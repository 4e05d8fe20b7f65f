using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using iTextSharp.text;

namespace BraveRex.Reporting.rTextSharp
{
    /// <summary>
    /// Members of the parser that the other fragments use and that no fragment declares: its
    /// constructor, its style stack and the names the style-lookup fragment reads them under.
    /// </summary>
    public partial class CallbackParser
    {
        /// <summary>Size of the report's text when no style on the stack gives one.</summary>
        private const float DefaultFontSize = 10f;

        /// <summary>Styles of the open template elements, innermost on top.</summary>
        private readonly Stack<StyleEntry> styleStack = new Stack<StyleEntry>();

        private bool trackTags;
        private Paragraph simpleParagraph;
        private readonly Stack<bool> dynamicScopeStack = new Stack<bool>(new[] { false });
        private readonly Stack<int> blockIndexStack = new Stack<int>(new[] { -1 });
        private readonly Stack<string> blockNameStack = new Stack<string>(new[] { string.Empty });
        private readonly Stack<bool> replacerPushedStack = new Stack<bool>();

        public CallbackParser(ReportFactory factory, Reporter report, StringReplacer replacer, eGenerate mode)
        {
            reportInstance = factory;
            currentReport = report;
            stringReplacers = new Stack<StringReplacer>();
            if (replacer != null)
                stringReplacers.Push(replacer);
            generateMode = mode;
        }

        private int DefaultFontStyle { get { return Font.NORMAL; } }

        /// <summary>The decimal separator that number formats are brought to.</summary>
        private string DecimalSeparator { get { return NumberFormatInfo.CurrentInfo.NumberDecimalSeparator; } }

        /// <summary>The separators a number format may hold instead of the current one.</summary>
        private static readonly char[] SeparatorChars = { '.', ',' };

        /// <summary>
        /// Takes one element of the template walk: paragraphs, their text with the block's values
        /// put in, line breaks, bold/italic/underline, paragraph styles, images, horizontal lines
        /// and the dynamic blocks whose entries the values come from.
        /// </summary>
        public void ComeElement2(HTMLElement node)
        {
            string tagName = node.Name;
            if (node.IsEndElement)
            {
                if (tagName == StringTable.Get(18592))
                    trackTags = false;
                if (tagName == StringTable.Get(18632))
                {
                    AddToDocument(currentReport, currentParagraph);
                    AddToDocument(simpleReport, simpleParagraph);
                    currentParagraph = null;
                    simpleParagraph = null;
                }
                else if (tagName == StringTable.Get(18638))
                {
                    dynamicScopeStack.Pop();
                    blockIndexStack.Pop();
                    blockNameStack.Pop();
                    if (replacerPushedStack.Pop())
                        stringReplacers.Pop();
                }
                if ((trackTags || tagName == StringTable.Get(18656)) && styleStack.Count > 0)
                    styleStack.Pop();
                return;
            }

            if (tagName == StringTable.Get(17690))
                trackTags = true;
            StyleEntry parent = styleStack.Count > 0 ? styleStack.Peek() : null;
            var style = new StyleEntry(tagName, parent == null ? DefaultFontStyle : parent.GetStyle(),
                parent == null ? DefaultFontSize : parent.GetSize());

            if (tagName == StringTable.Get(17730))
            {
                currentParagraph = new Paragraph();
                simpleParagraph = simpleReport != null ? new Paragraph() : null;
            }
            else if (tagName == StringTable.Get(17776))
                style.AddStyle(Font.BOLD);
            else if (tagName == StringTable.Get(17782))
                style.AddStyle(Font.ITALIC);
            else if (tagName == StringTable.Get(17788))
                style.AddStyle(Font.UNDERLINE);
            else if (tagName == StringTable.Get(17814))
                dynamicScopeStack.Push(true);
            else if (tagName == StringTable.Get(17832))
            {
                if (currentParagraph != null)
                    currentParagraph.Add(new Chunk("\n", GetCurrentFont()));
                if (simpleParagraph != null)
                    simpleParagraph.Add(new Chunk("\n", GetCurrentFont()));
            }
            else if (tagName == StringTable.Get(17858) && currentParagraph == null)
                AddLine();
            else if (trackTags && tagName == StringTable.Get(18056))
                AddText(node);
            else if (tagName == StringTable.Get(18098))
                SetParagraphStyle(node, style);
            else if (tagName == StringTable.Get(18402))
                AddImage(node);
            else if (tagName == StringTable.Get(18452))
                OpenDynamicBlock(node);

            if (trackTags)
                styleStack.Push(style);
        }

        /// <summary>The document the report writes in this mode.</summary>
        private Document TargetDocument(Reporter report)
        {
            if (report == null)
                return null;
            return generateMode == eGenerate.egPDF ? report.PDFDocument : report.RTFDocument;
        }

        private void AddToDocument(Reporter report, IElement element)
        {
            Document document = TargetDocument(report);
            if (document != null && element != null)
                document.Add(element);
        }

        /// <summary>The block the values come from: the entry of the open dynamic block, if any.</summary>
        private StringReplacer CurrentReplacer()
        {
            StringReplacer replacer = stringReplacers.Count > 0 ? stringReplacers.Peek() : null;
            if (replacer != null && dynamicScopeStack.Peek() && blockIndexStack.Peek() > -1)
            {
                StringReplacer block = replacer.GetDynamicBlockByName(blockNameStack.Peek());
                StringReplacer entry = block == null ? null : block.GetDynamicBlockByNum(blockIndexStack.Peek());
                if (entry != null)
                    replacer = entry;
            }
            return replacer;
        }

        /// <summary>
        /// Writes a text with its [value] names replaced; a value the block does not give drops
        /// the paragraph.
        /// </summary>
        private void AddText(HTMLElement node)
        {
            foreach (Pair<string, string> attribute in node)
            {
                if (attribute.First != StringTable.Get(18068))
                    continue;
                string text = attribute.Second;
                Font font = GetCurrentFont();
                StringReplacer replacer = CurrentReplacer();
                int hash = text.GetHashCode();
                if (replacer != null && HTMLParser.ReplacementCash.HasKey(hash))
                {
                    foreach (string key in HTMLParser.ReplacementCash[hash])
                    {
                        if (!replacer.ContainsString(key))
                            continue;
                        ColoredString value = replacer[key];
                        if (value == null || value.Text == null)
                        {
                            currentParagraph = null;
                            simpleParagraph = null;
                            return;
                        }
                        text = text.Replace(string.Concat(StringTable.Get(18086), key, StringTable.Get(18092)), value.Text);
                        if (value.Color != 0)
                        {
                            font = new Font(font);
                            font.Color = new BaseColor(unchecked((int)(0xFF000000u | (uint)value.Color)));
                        }
                    }
                }
                if (currentParagraph != null)
                    currentParagraph.Add(new Chunk(text, font));
                if (simpleParagraph != null)
                    simpleParagraph.Add(new Chunk(text, font));
            }
        }

        /// <summary>Alignment, indents, spacing and font size of the open paragraph.</summary>
        private void SetParagraphStyle(HTMLElement node, StyleEntry style)
        {
            foreach (Pair<string, string> attribute in node)
            {
                if (attribute.First != StringTable.Get(18104))
                    continue;
                string css = attribute.Second;
                string size = FindStyle(css, StringTable.Get(18278));
                if (size != null)
                    style.SetSize(StrToFloat(ReductionDecimalFormat(size.Substring(0, size.Length - 2))));
                int alignment = Element.ALIGN_LEFT;
                string align = FindStyle(css, StringTable.Get(18300));
                if (align != null)
                {
                    align = align.Trim().ToLower();
                    if (align == StringTable.Get(18324))
                        alignment = Element.ALIGN_CENTER;
                    else if (align == StringTable.Get(18340))
                        alignment = Element.ALIGN_RIGHT;
                }
                foreach (Paragraph paragraph in new[] { currentParagraph, simpleParagraph })
                {
                    if (paragraph == null)
                        continue;
                    paragraph.Alignment = alignment;
                    paragraph.IndentationLeft = Points(css, StringTable.Get(18118), paragraph.IndentationLeft);
                    paragraph.IndentationRight = Points(css, StringTable.Get(18144), paragraph.IndentationRight);
                    paragraph.SpacingAfter = Points(css, StringTable.Get(18172), paragraph.SpacingAfter);
                    paragraph.SpacingBefore = Points(css, StringTable.Get(18202), paragraph.SpacingBefore);
                    paragraph.FirstLineIndent = Points(css, StringTable.Get(18226), paragraph.FirstLineIndent);
                }
            }
        }

        /// <summary>A length of a style in points ("12pt"), or the given value when the style has none.</summary>
        private float Points(string css, string name, float otherwise)
        {
            string value = FindStyle(css, name);
            if (value == null || value.Length < 2)
                return otherwise;
            return StrToFloat(ReductionDecimalFormat(value.Substring(0, value.Length - 2)));
        }

        /// <summary>A picture of the block, or a picture file beside the template, within the page width.</summary>
        private void AddImage(HTMLElement node)
        {
            Image image = null;
            string imageId = node[StringTable.Get(18412)];
            if (imageId != null)
            {
                StringReplacer replacer = CurrentReplacer();
                string imagePath = replacer == null ? null : replacer.GetReplacementImage(imageId);
                byte[] data = ImageStore.Contains(imageId) ? ReportFactory.Images[imageId] : null;
                if (data == null && imagePath != null && File.Exists(imagePath))
                    data = File.ReadAllBytes(imagePath);
                else if (data == null && File.Exists(imageId))
                    data = File.ReadAllBytes(imageId);
                if (data != null)
                {
                    image = Image.GetInstance(data);
                    _Images.Add(imageId);
                }
            }
            else
            {
                string fileName = node[StringTable.Get(18420)];
                if (fileName != null && pathToTemplate != null && File.Exists(Path.Combine(pathToTemplate, fileName)))
                {
                    image = Image.GetInstance(Path.Combine(pathToTemplate, fileName));
                    _Images.Add(StaticImage);
                }
            }
            if (image == null)
                return;
            Document document = TargetDocument(currentReport);
            if (document != null)
            {
                float width = document.PageSize.Width - document.LeftMargin - document.RightMargin;
                if (image.Width > width)
                    image.ScaleToFit(width, image.Height * width / image.Width);
            }
            if (currentParagraph != null)
                currentParagraph.Add(new Chunk(image, 0, 0, true));
            else
                AddToDocument(currentReport, image);
        }

        /// <summary>A line of underscores across the page.</summary>
        private void AddLine()
        {
            Document document = TargetDocument(currentReport);
            if (document == null)
                return;
            Font font = GetCurrentFont();
            float width = document.PageSize.Width - document.LeftMargin - document.RightMargin;
            float charWidth = font.GetCalculatedBaseFont(false).GetWidthPoint('_', font.Size);
            if (charWidth <= 0)
                return;
            var line = new Paragraph(new string('_', (int)(width / charWidth)), font);
            line.Alignment = Element.ALIGN_CENTER;
            AddToDocument(currentReport, line);
        }

        /// <summary>An entry of a dynamic block: its values are read while its element is open.</summary>
        private void OpenDynamicBlock(HTMLElement node)
        {
            int index = -1;
            string name = string.Empty;
            foreach (Pair<string, string> attribute in node)
            {
                if (attribute.First == StringTable.Get(18470))
                    index = int.Parse(attribute.Second, CultureInfo.InvariantCulture);
                else if (attribute.First == StringTable.Get(18486))
                    name = attribute.Second;
            }
            blockIndexStack.Push(index);
            blockNameStack.Push(name);
            bool pushed = false;
            if (index != -1 && name.Length > 0 && stringReplacers.Count > 0)
            {
                StringReplacer block = stringReplacers.Peek().GetDynamicBlockByName(name);
                StringReplacer entry = block == null ? null : block.GetDynamicBlockByNum(index);
                if (entry != null)
                {
                    stringReplacers.Push(entry);
                    pushed = true;
                }
            }
            replacerPushedStack.Push(pushed);
        }

        private static string GetErrorCaption()
        {
            return BraveRex.Properties.Resources.Error;
        }

        private partial class StyleEntry
        {
            public StyleEntry(string tagName, int? style, float? fontSize)
            {
                name = tagName;
                number = style;
                size = fontSize;
            }

            public void AddStyle(int style) { number = (number ?? 0) | style; }

            public void SetSize(float fontSize) { size = fontSize; }

            internal Font SelectedFont { get { return font; } }

            internal int? GetStyle() { return number; }

            internal float? GetSize() { return size; }

            public void SetValue(string text) { value = text; }

            public string GetValue() { return value; }

            public void SetFont(Font entryFont) { font = entryFont; }
        }
    }

    /// <summary>A position on the page that the parser keeps while nested regions are open.</summary>
    public class AnchorPoint
    {
    }
}
