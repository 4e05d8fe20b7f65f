// Stand-in for MigraDoc's RtfDocumentRenderer (not served): writes a document's paragraphs and tables as plain RTF.
using System.IO;
using System.Text;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace MigraDocCore.RtfRendering
{
    public class RtfDocumentRenderer
    {
        public void Render(Document document, string file, string workingDirectory)
        {
            using (var stream = new FileStream(file, FileMode.Create, FileAccess.Write))
                Render(document, stream, workingDirectory);
        }

        public void Render(Document document, Stream stream, string workingDirectory)
        {
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs20" + "\n");
            foreach (Section section in document.Sections)
                WriteElements(rtf, section.Elements);
            rtf.Append("}");
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        private static void WriteElements(StringBuilder rtf, DocumentElements elements)
        {
            foreach (DocumentObject element in elements)
            {
                if (element is Paragraph paragraph)
                {
                    WriteInlines(rtf, paragraph.Elements);
                    rtf.Append(@"\par" + "\n");
                }
                else if (element is Table table)
                {
                    foreach (Row row in table.Rows)
                    {
                        rtf.Append(@"\trowd");
                        for (int i = 0; i < table.Columns.Count; i++)
                            rtf.Append(@"\cellx").Append((i + 1) * 9000 / table.Columns.Count);
                        rtf.Append("\n");
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            rtf.Append(@"\intbl ");
                            foreach (DocumentObject inCell in row.Cells[i].Elements)
                                if (inCell is Paragraph cellParagraph)
                                    WriteInlines(rtf, cellParagraph.Elements);
                            rtf.Append(@"\cell" + "\n");
                        }
                        rtf.Append(@"\row" + "\n");
                    }
                    rtf.Append(@"\pard" + "\n");
                }
            }
        }

        private static void WriteInlines(StringBuilder rtf, ParagraphElements elements)
        {
            foreach (DocumentObject inline in elements)
            {
                if (inline is Text text)
                    Escape(rtf, text.Content);
                else if (inline is Character character)
                    rtf.Append(character.SymbolName == SymbolName.LineBreak ? @"\line " : " ");
                else if (inline is FormattedText formatted)
                    WriteInlines(rtf, formatted.Elements);
                else if (inline is Hyperlink link)
                    WriteInlines(rtf, link.Elements);
            }
        }

        private static void Escape(StringBuilder rtf, string text)
        {
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c > 127) rtf.Append(@"\u").Append((short)c).Append('?');
                else rtf.Append(c);
            }
        }
    }
}
