/*
 * Builds a MigraDoc report and renders it to a PDF or RTF file. GeneratePDF and GenerateRTF store
 * the path and output mode, call GenerateDocument, and then render the result. GenerateDocument
 * replaces any earlier Reporter with a new one and calls CreateDocument. It then places the header
 * table, parses each replacer's template through ParseHTML, and adds the footer table last, so the
 * parsed content lies between header and footer.
 */
using System.Collections.Generic;
using BraveRex.Common;
using System.Windows;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace BraveRex.Reporting.rMigraDoc
{
    public partial class ReportFactory : BraveRex.Reporting.ReportFactory, IEnumerable<StringReplacer>, System.Collections.IEnumerable
    {
        public override void GeneratePDF(string path)
        {
            PathToPDF = path;

            // The mode is set before the build, so anything that reads mGenerate during
            // GenerateDocument sees PDF.
            mGenerate = CallbackParser.eGenerate.egPDF;
            GenerateDocument();
            mDocument.RenderPDF(path);
        }

        /// <summary>
        /// The same report as GeneratePDF builds, written to path as RTF.
        /// </summary>
        public override void GenerateRTF(string path)
        {
            PathToRTF = path;

            mGenerate = CallbackParser.eGenerate.egRTF;
            GenerateDocument();
            mDocument.RenderRTF(path);
        }

        private void GenerateDocument()
        {
            // Replacers get true only when CalcNotePage is not visible.
            SetAllReplacersMode(!CalcNotePage.IsVisible);

            // A Reporter from an earlier call is disposed, so each export starts from an empty
            // document.
            if (mDocument != null)
            {
                mDocument.Dispose();
                mDocument = null;
            }

            mDocument = new Reporter();
            // Each build gets a new 32-character owner password.
            mDocument.OwnerPassword = GenerateRandomString(32);
            mDocument.Font = new Font(StringTable.Get(19802), 16);
            // The personalised header and footer, as the iText factory makes them for its PDF.
            GenerateHeaderAndFooter(true);
            GenerateHeaderAndFooter(false);


            // The header and footer are prepared before this call, and mDocument.mDocument is read
            // only after it.
            mDocument.CreateDocument();

            Document document = mDocument.mDocument;

            double width = 0;
            Section section = null;

            if (document != null)
            {
                // Content width is the page width minus both margins. For example, a 595 pt page
                // with 72 pt margins gives 451 pt. If there is no document, width stays 0 and
                // section stays null, so every later section step is skipped.
                width = (float)document.DefaultPageSetup.PageWidth.Point
                    - (float)document.DefaultPageSetup.LeftMargin.Point
                    - (float)document.DefaultPageSetup.RightMargin.Point;

                section = document.LastSection;
            }

            if (section != null && mDocument.Header != null)
            {
                Table headerTable = mDocument.Header.GetAsTable(width, false);

                if (headerTable != null)
                {
                    if (mDocument.IsHeaderOnEachPage)
                    {
                        Point headerSize = PdfDocumentRenderer.GetObjDimension(section, headerTable);
                        // The top margin grows by the header height. For example, a 50 pt header
                        // over a 72 pt margin gives 122 pt.
                        section.PageSetup.TopMargin = headerSize.Y + document.DefaultPageSetup.TopMargin.Point;

                        HeaderFooter header = section.Headers.Primary;
                        header.Add(headerTable);
                    }
                    else
                    {
                        // Otherwise the header goes into the body once, ahead of the parsed
                        // content.
                        section.Add(headerTable);
                    }
                }
            }

            // Replacers run in list order. curReplacer exposes the current one while it is parsed,
            // and the INI file is passed only when its path is non-empty.
            foreach (StringReplacer sr in mReplacers)
            {
                curReplacer = sr;

                if (!string.IsNullOrEmpty(sr.PathToINIFull))
                    ParseHTML(sr.PathToTemplateFull, sr.PathToINIFull);
                else
                    ParseHTML(sr.PathToTemplateFull);
            }

            curReplacer = null;

            // A paragraph is added only when there are fewer than three replacers.
            if (section != null && mReplacers.Count < 3)
            {
                Paragraph paragraph = section.AddParagraph();
                Font font = new Font(StringTable.Get(19816), 12);
                paragraph.AddFormattedText(StringTable.Get(19830), font);
            }

            if (section != null && mDocument.Footer != null)
            {
                Table footerTable = mDocument.Footer.GetAsTable(width, false);

                if (footerTable != null)
                {
                    if (mDocument.IsFooterOnEachPage)
                    {
                        Point footerSize = PdfDocumentRenderer.GetObjDimension(section, footerTable);
                        // The bottom margin grows by the footer height, in the same way as the top
                        // margin.
                        section.PageSetup.BottomMargin = footerSize.Y + document.DefaultPageSetup.BottomMargin.Point;

                        HeaderFooter footer = section.Footers.Primary;
                        footer.Add(footerTable);
                    }
                    else
                    {
                        // When the footer is not on each page, this paragraph comes just before
                        // the footer table at the end of the body.
                        Paragraph paragraph = section.AddParagraph();
                        Font font = new Font(StringTable.Get(19836), 12);
                        paragraph.AddFormattedText(StringTable.Get(19850), font);

                        section.Add(footerTable);
                    }
                }
            }
        }
    }
}
