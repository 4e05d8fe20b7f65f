/*
 * Builds a report as an RTF document, a PDF document or both with iTextSharp, buffers output in
 * memory and writes it to its target when the document is closed. A caller sets the page size and
 * margins, creates the header and footer, and calls PrepareHeadFootPDF before CreatePDFDocument so
 * that the measured header and footer heights enlarge the PDF margins and the page-event helper
 * gets attached. The caller then opens the document, adds content and closes it. On close the PDF
 * is written as is for the EC2RC and EC3SC application types outside demo mode. In every other
 * case it is written only when a password is set, and then it is encrypted and stamped with a
 * diagonal demo watermark. Creation and close errors are shown in message boxes and reported as
 * false returns instead of being thrown, and Dispose closes both documents.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using BraveRex.Properties;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.rtf;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;
using RotateTransform = System.Windows.Media.RotateTransform;

namespace BraveRex.Reporting.rTextSharp
{
    /// <summary>Provides base features for RTF report writing that can be derived by specific EC3 or EC2 report writers</summary>
    public class Reporter : IDisposable
    {
        /// <summary>
        /// Scales the watermark font size into a line height and the measured text width into a
        /// text length, and both values set the spacing of the watermark grid.
        /// </summary>
        private const float WatermarkScaleFactor = 0.6912f;

        /// <summary>PDF document additional leading. If value is more than 0, this value will be added to explicitly defined margins.</summary>
        public static float AdditionLeadingPDF = 0;

        /// <summary>Gets whether Dispose function was called</summary>
        private bool _isIDisposed;

        /// <summary>Gets whether RTF document is written into memory before it is stored</summary>
        private bool _isRTFInMemory;

        /// <summary>Gets whether RTF document is initialized</summary>
        public bool IsRTFInitialised { get; private set; }
        /// <summary>Gets whether PDF document is initialized</summary>
        public bool IsPDFInitialised { get; private set; }
        /// <summary>Gets RTF document MemoryStream</summary>
        private MemoryStream RTFMemoryStream;
        /// <summary>Gets RTF file path</summary>
        private string OutputFilePath;

        /// <summary>Gets PDF document MemoryStream</summary>
        private MemoryStream PDFMemoryStream;
        /// <summary>Gets PDF file path</summary>
        private string PDFFilePath;
        /// <summary>Gets outputstream if specified</summary>
        private MemoryStream RTFOutputStream;

        /// <summary>Gets height of the PDF header</summary>
        private float HeaderHeight;

        /// <summary>Gets height of the PDF footer</summary>
        private float FooterHeight;

        /// <summary>Gets PDF page event helper that writes header and footer</summary>
        private HeaderFooterHelper _headerFooterHelper;

        /// <summary>
        /// Its BaseFont is dereferenced both to draw the PDF watermark and to measure text for RTF
        /// centering, so it must never be null.
        /// </summary>
        private Font _font;

        /// <summary>
        /// When this is null or empty, the DemoVersionString getter falls back to the TrialVersion
        /// resource.
        /// </summary>
        private string _demoVersionString;

        /// <summary>Gets or sets page top margin</summary>
        public float TopMargin { get; set; }
        /// <summary>Gets or sets page bottom margin</summary>
        public float BottomMargin { get; set; }
        /// <summary>Gets or sets page left margin</summary>
        public float LeftMargin { get; set; }
        /// <summary>Gets or sets page right margin</summary>
        public float RightMargin { get; set; }
        /// <summary>Gets or sets PageSize</summary>
        public iTextSharp.text.Rectangle PageSize { get; set; }
        /// <summary>Gets RTFDocument</summary>
        public iTextSharp.text.Document RTFDocument { get; private set; }
        /// <summary>Gets PDFDocument</summary>
        public iTextSharp.text.Document PDFDocument { get; private set; }
        /// <summary>Gets RTFWriter</summary>
        public RtfWriter2 RTFWriter { get; private set; }
        /// <summary>Gets PDFWriter</summary>
        public iTextSharp.text.pdf.PdfWriter PDFWriter { get; private set; }
        /// <summary>Gets or sets RTF Footer</summary>
        public FooterOrHeader Footer { get; private set; }
        /// <summary>Gets or sets RTF Header</summary>
        public FooterOrHeader Header { get; private set; }

        /// <summary>Gets or sets whether header of report on each page</summary>
        public bool IsHeaderOnEachPage { get; set; }

        /// <summary>Gets or sets whether footer of report on each page</summary>
        public bool IsFooterOnEachPage { get; set; }

        /// <summary>Gets directory with temporary files</summary>
        public string TempDir { get; set; }

        /// <summary>Gets PDF owner password</summary>
        public string OwnerPassword { get; set; }

        /// <summary>Gets PDF user password</summary>
        public string UserPassword { get; set; }

        /// <summary>String that is printed into demo reports</summary>
        public string DemoVersionString
        {
            get { return string.IsNullOrEmpty(_demoVersionString) ? Resources.TrialVersion : _demoVersionString; }
            set { _demoVersionString = value; }
        }

        /// <summary>
        /// Replacing this font changes the watermark glyphs, the width used for centering and the
        /// font of the demo paragraph.
        /// </summary>
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>Constructor</summary>
        public Reporter()
        {
            _isIDisposed = false;
            _isRTFInMemory = false;
            RTFMemoryStream = null;
            RTFOutputStream = null;
            PDFMemoryStream = null;
            _headerFooterHelper = null;
            IsRTFInitialised = false;
            IsPDFInitialised = false;
            // Margins are in PDF points, at 72 per inch. The defaults give half an inch at the
            // top, bottom and right and one inch on the left.
            TopMargin = 36;
            BottomMargin = 36;
            LeftMargin = 72;
            RightMargin = 36;
            PageSize = iTextSharp.text.PageSize.A4;
            // Both heights stay at zero until PrepareHeadFootPDF measures the tables, so
            // CreatePDFDocument uses only the plain margins until then.
            HeaderHeight = 0;
            FooterHeight = 0;
            TempDir = Path.GetTempPath();
            _font = FontFactory.GetFont(FontFactory.COURIER, 7f, iTextSharp.text.Font.NORMAL);
        }

        /// <summary>Creates RTF document with using output file path</summary>
        public bool CreateRTFDocument(string path)
        {
            // Closes any earlier document while OutputFilePath and RTFOutputStream still point at
            // its target, so its buffered bytes reach that target before these fields are
            // replaced.
            CloseRTFDocument();
            _isRTFInMemory = true;
            RTFMemoryStream = new MemoryStream();
            bool bRet = InitRTFDocument(RTFMemoryStream);
            // In buffered mode the file is not created here. CloseRTFDocument creates or
            // overwrites it from RTFMemoryStream.
            OutputFilePath = path;

            return bRet;
        }

        /// <summary>Creates RTF document with using output stream</summary>
        public bool CreateRTFDocument(MemoryStream stream)
        {
            CloseRTFDocument();
            _isRTFInMemory = true;
            RTFMemoryStream = new MemoryStream();
            bool bRet = InitRTFDocument(RTFMemoryStream);
            // Clearing OutputFilePath makes CloseRTFDocument copy the buffer into this stream and
            // then close it, so the caller has to read the stream afterwards through ToArray.
            RTFOutputStream = stream;
            OutputFilePath = null;

            return bRet;
        }

        /// <summary>Creates RTF document with specified path and owerwrite path flag</summary>
        /// <param name="path">RTF document path</param>
        /// <param name="patchImages">Flag that denotes whether the document is buffered in memory before it is written to the file</param>
        /// <returns>True if successful</returns>
        public bool CreateRTFDocument(string path, bool patchImages)
        {
            bool bRet = false;

            if (!patchImages)
            {
                // Unbuffered mode creates or truncates the file now, and the writer streams into
                // it as content is added.
                FileStream tempFS = new FileStream(path, FileMode.Create);
                bRet = InitRTFDocument(tempFS);
                OutputFilePath = path;
            }
            else
            {
                bRet = CreateRTFDocument(path);
            }

            return bRet;
        }

        /// <summary>Creates RTF document with specified path and owerwrite path flag</summary>
        /// <param name="stream">RTF document stream</param>
        /// <param name="patchImages">Flag that denotes whether the document is buffered in memory before it is written to the stream</param>
        /// <returns>True if successful</returns>
        public bool CreateRTFDocument(MemoryStream stream, bool patchImages)
        {
            bool bRet = false;

            if (!patchImages)
            {
                // Unbuffered mode writes straight into the caller's stream.
                bRet = InitRTFDocument(stream);
            }
            else
            {
                bRet = CreateRTFDocument(stream);
            }

            return bRet;
        }

        /// <summary>Inits RTF document</summary>
        private bool InitRTFDocument(Stream stream)
        {
            bool bReturn;

            // Flushes and closes any document that is still open before its writer is replaced.
            CloseRTFDocument();
            // The document copies the page size and margins as they are now, so later changes to
            // the margin properties do not affect it.
            RTFDocument = new Document(PageSize, LeftMargin, RightMargin, TopMargin, BottomMargin);
            bReturn = true;

            try
            {
                // IsRTFInitialised becomes true only when the writer binds. Only DocumentException
                // and IOException are turned into a false return, and other exceptions propagate.
                RTFWriter = RtfWriter2.GetInstance(RTFDocument, stream);
                IsRTFInitialised = true;
            }
            catch (DocumentException de)
            {
                MessageBox.Show(de.Message, Resources.RTFDocumentCreationError, MessageBoxButton.OK);
                bReturn = false;
            }
            catch (IOException ioe)
            {
                MessageBox.Show(ioe.Message, Resources.IOError, MessageBoxButton.OK);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>Creates PDF document</summary>
        /// <param name="path">PDF file path</param>
        /// <returns>True if succesful</returns>
        public bool CreatePDFDocument(string path)
        {
            float fTopMargin;
            float fBottomMargin;
            bool bRet;

            ClosePDFDocument();

            // For example, TopMargin 36, HeaderHeight 50 and AdditionLeadingPDF 4 give 90. With
            // HeaderHeight 0 the result stays 36 whatever the leading is.
            fTopMargin = TopMargin + HeaderHeight + (HeaderHeight != 0 ? AdditionLeadingPDF : 0);
            fBottomMargin = BottomMargin + FooterHeight + (FooterHeight != 0 ? AdditionLeadingPDF : 0);
            PDFDocument = new Document(PageSize, LeftMargin, RightMargin, fTopMargin, fBottomMargin);

            bRet = true;

            try
            {
                // The PDF is always built in memory, and ClosePDFDocument decides whether and how
                // the bytes are written to PDFFilePath.
                PDFMemoryStream = new MemoryStream();
                PDFWriter = iTextSharp.text.pdf.PdfWriter.GetInstance(PDFDocument, PDFMemoryStream);

                // The helper exists only if PrepareHeadFootPDF ran earlier. Without it no header
                // or footer tables are drawn on the PDF pages.
                if (_headerFooterHelper != null)
                {
                    PDFWriter.PageEvent = _headerFooterHelper;
                }

                PDFFilePath = path;
                IsPDFInitialised = true;
            }
            catch (DocumentException de)
            {
                MessageBox.Show(de.Message, Resources.PDFDocumentCreationError, MessageBoxButton.OK);
                bRet = false;
            }
            catch (IOException ioe)
            {
                MessageBox.Show(ioe.Message, Resources.IOError, MessageBoxButton.OK);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>Opens RTF document for writing</summary>
        public void OpenRTFDocument()
        {
            bool isDocClosed;

            // A missing document or an already open one makes this a no-op, so calling it twice
            // does no harm.
            if (RTFDocument != null)
            {
                isDocClosed = !RTFDocument.IsOpen();
            }
            else
            {
                isDocClosed = false;
            }

            if (isDocClosed)
            {
                RTFDocument.Open();
            }
        }

        /// <summary>Opens PDF document for writing</summary>
        public void OpenPDFDocument()
        {
            bool isDocClosed;

            if (PDFDocument != null)
            {
                isDocClosed = !PDFDocument.IsOpen();
            }
            else
            {
                isDocClosed = false;
            }

            if (isDocClosed)
            {
                PDFDocument.Open();
            }
        }

        /// <summary>Closes RTF document</summary>
        public void CloseRTFDocument()
        {
            // A missing document or one that is not open returns at once, so a second close never
            // writes the output twice.
            if (RTFDocument == null || !RTFDocument.IsOpen())
            {
                return;
            }

            RTFDocument.Close();

            // In unbuffered mode the writer has already sent everything to its stream, and nothing
            // is left to copy.
            if (!_isRTFInMemory || RTFMemoryStream == null)
            {
                return;
            }

            // MemoryStream.ToArray returns the contents even after the stream has been closed, so
            // the bytes are still available after RTFDocument.Close.
            byte[] tmpBytes = RTFMemoryStream.ToArray();
            MemoryStream ms = new MemoryStream(tmpBytes);

            try
            {
                Stream fs = null;

                // A file path takes precedence over an output stream. If the file cannot be
                // opened, the error is shown, nothing is written and the buffer is still dropped.
                if (OutputFilePath != null)
                {
                    try
                    {
                        fs = new FileStream(OutputFilePath, FileMode.Create);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message, Resources.FileAccessError, MessageBoxButton.OK);
                    }
                }
                else if (RTFOutputStream != null)
                {
                    fs = RTFOutputStream;
                }

                if (fs != null)
                {
                    BraveRex.Common.Helpers.CompoundHelper.WriteMemoryStreamToStream(ms, fs);
                    // The target is closed after the copy, and this includes a stream that the
                    // caller supplied.
                    fs.Close();
                }
            }
            finally
            {
                if (ms != null)
                {
                    ms.Dispose();
                }
            }

            // Dropping the buffer marks the output as consumed.
            RTFMemoryStream = null;
        }

        /// <summary>Closes PDF document</summary>
        public void ClosePDFDocument()
        {
            try
            {
                if (PDFDocument != null && PDFDocument.IsOpen())
                {
                    PDFDocument.Close();

                    if (PDFMemoryStream != null)
                    {
                        AppType appType = Workspace.GetApplicationType();

                        // The && operators bind tighter than ||, so this reads as (EC2RC and not
                        // demo) or (EC3SC and not demo).
                        if (appType == AppType.EC2RC && !Workspace.IsEC2DemoMode
                            || appType == AppType.EC3SC && !Workspace.IsEC3DemoMode)
                        {
                            using (FileStream fs = new FileStream(PDFFilePath, FileMode.Create))
                            {
                                byte[] buf = PDFMemoryStream.ToArray();
                                fs.Write(buf, 0, buf.Length);
                            }
                        }
                        else if (OwnerPassword != null || UserPassword != null)
                        {
                            byte[] buf = PDFMemoryStream.ToArray();

                            using (MemoryStream ms = new MemoryStream(buf))
                            {
                                PdfReader pr = new PdfReader(ms);
                                PdfStamper ps = new PdfStamper(pr, new FileStream(PDFFilePath, FileMode.Create));
                                // Encrypts with the given passwords and grants only the printing
                                // permission.
                                ps.SetEncryption(true, UserPassword, OwnerPassword, PdfWriter.ALLOW_PRINTING);

                                // PdfReader numbers pages from 1. GetUnderContent draws beneath
                                // the existing page content, so the watermark sits behind the
                                // text.
                                for (int i = 1; i <= pr.NumberOfPages; i++)
                                {
                                    Rectangle psize = pr.GetPageSizeWithRotation(i);
                                    PdfContentByte cb = ps.GetUnderContent(i);
                                    string demoVerString = DemoVersionString;
                                    // Each page uses its own rotated size, so mixed page sizes get
                                    // watermarks that fit, drawn at 60 points.
                                    AddDiagonalStringToPDF(cb, demoVerString, psize.Height, psize.Width, 60);
                                }

                                ps.Close();
                            }
                        }

                        // The buffer is released even when neither branch wrote a file.
                        PDFMemoryStream = null;
                    }
                }
            }
            catch (DocumentException de)
            {
                // DocumentException is caught before the general handler so it gets the
                // PDF-specific caption.
                MessageBox.Show(de.Message, Resources.PDFDocumentCreationError, MessageBoxButton.OK);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Resources.Error, MessageBoxButton.OK);
            }
        }

        /// <summary>Adds string on diagonal in PDF document</summary>
        private void AddDiagonalStringToPDF(PdfContentByte cb, string text, float height, float width, float fontsize)
        {
            // Tiles the text in a brick pattern of rows that run along the page diagonal, centred
            // on the page, so that the grid covers the whole rotated page.
            BaseFont bf;
            float textWidth;
            double angle;
            double degrees;
            double sinBase;
            double halfDiagonal;
            double lineHeight;
            double textLength;
            double spacing;
            double lineSpacing;
            int columns;
            int rows;
            int row;
            int column;
            double x;
            double y;
            RotateTransform rt;
            System.Windows.Point p;

            bf = _font.BaseFont;
            textWidth = bf.GetWidthPoint(text, fontsize);
            // This is the angle of the diagonal from the bottom-left corner. For A4 (595 × 842) it
            // is about 54.7°.
            angle = Math.Atan2(height, width);
            degrees = angle * 180 / Math.PI;
            // Math.Sin of π − 2·angle below equals sin(2·angle), which converts the row step into
            // its extent along the diagonal.
            sinBase = Math.PI - angle * 2;
            // Half the page diagonal is about 515.5 points for A4, and every row and column count
            // is measured against the full diagonal.
            halfDiagonal = Math.Sqrt(height * height + width * width) / 2;
            lineHeight = fontsize * WatermarkScaleFactor;
            textLength = textWidth * WatermarkScaleFactor;
            spacing = 1.7;
            // The text length cancels out, so this is always 1.7 / 2 × tan 60° + 1, about 2.47,
            // times lineHeight.
            lineSpacing = textLength * spacing / 2 * Math.Tan(Math.PI / 3) / textLength + 1;

            // For example, if textLength were 300, the step would be 510 and 1031 / 510 + 1 gives
            // 3. That rounds up to even 4 and halves to 2, so columns run from −2 to 2.
            columns = (int)(halfDiagonal * 2 / (textLength * spacing) + 1);
            columns = (columns % 2 == 0 ? columns : columns + 1) / 2;
            // For A4 at 60 points the line height is about 41.5 and the row step about 102.5,
            // which is about 108.7 along the diagonal. That gives 1031 / 108.7 + 1 → 10 → 5, so 11
            // rows run from −5 to 5.
            rows = (int)(halfDiagonal * 2 / (lineHeight * lineSpacing / Math.Sin(sinBase)) + 1);
            rows = (rows % 2 == 0 ? rows : rows + 1) / 2;

            cb.BeginText();
            cb.SetFontAndSize(bf, fontsize);
            // Light grey keeps the watermark faint behind the report content.
            cb.SetRgbColorFill(230, 230, 230);
            rt = new RotateTransform(degrees);

            row = -rows;
            while (row < rows + 1)
            {
                column = -columns;
                while (column < columns + 1)
                {
                    // Odd rows are shifted by half a column step to form the brick pattern. Row 0
                    // sits just around the origin.
                    x = (row % 2 != 0 ? textLength * spacing / 2 : 0) + textLength * spacing * column;
                    y = -lineHeight / 2 + lineHeight * lineSpacing * row;
                    // The WPF transform rotates the unrotated grid point about the origin by the
                    // diagonal angle. Adding half the page size then moves the grid centre to the
                    // page centre.
                    p = rt.Transform(new System.Windows.Point(x, y));
                    x = p.X + width / 2;
                    y = p.Y + height / 2;

                    // Each copy is centred on its point and rotated by the same angle, so the text
                    // runs along the diagonal.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, text, (float)x, (float)y, (float)degrees);
                    column++;
                }

                row++;
            }

            cb.EndText();
        }

        /// <summary>Creates RTF document header & footer</summary>
        public void CreateHeader()
        {
            // Replaces any earlier header object. The RTF document gets it only through
            // AppendRTFHeader.
            Header = new FooterOrHeader(this);
        }

        /// <summary>Creates RTF document header & footer</summary>
        public void CreateFooter()
        {
            Footer = new FooterOrHeader(this);
        }

        /// <summary>Gets RTF document header</summary>
        private HeaderFooter GetRTFHeader()
        {
            if (Header == null)
            {
                return null;
            }

            // The border is set to grey each time, and PrepareHeadFootPDF later copies
            // Header.BorderColor into the PDF helper.
            Header.BorderColor = new BaseColor(100, 100, 100);
            Table table = Header.GetAsRTFTable();
            // The 1-point Courier carriage return after the table separates the header from the
            // body with minimal added height.
            Font f = FontFactory.GetFont(FontFactory.COURIER, 1f, iTextSharp.text.Font.NORMAL);
            Paragraph par = new Paragraph("\r", f);
            Phrase phr = new Phrase();

            switch (Workspace.GetApplicationType())
            {
                case AppType.EC2RC:
                    if (Workspace.IsEC2DemoMode)
                    {
                        phr.Add(GenerateDemoParagraph());
                    }

                    break;

                case AppType.EC3SC:
                    if (Workspace.IsEC3DemoMode)
                    {
                        phr.Add(GenerateDemoParagraph());
                    }

                    break;

                // Application types other than EC2RC and EC3SC always get the demo line. Those two
                // get it only in demo mode.
                default:
                    phr.Add(GenerateDemoParagraph());
                    break;
            }

            if (table != null)
            {
                phr.Add(table);
                phr.Add(par);
            }

            // Passing false gives a header without page numbering.
            return new HeaderFooter(phr, false);
        }

        /// <summary>Generates paragraph with centered demo string</summary>
        public Paragraph GenerateDemoParagraph()
        {
            // Leading spaces push the demo string towards the centre of the RTF text width,
            // because the paragraph itself is not centred.
            string demoText = GetRTFWhitespaceStringForCentering(DemoVersionString) + DemoVersionString;
            return new Paragraph(demoText + "\n", Font);
        }

        /// <summary>Appends RTF document header</summary>
        public void AppendRTFHeader()
        {
            if (RTFDocument == null)
            {
                return;
            }

            // This must run after the RTF document is created and after CreateHeader. If no header
            // was created, the document header is set to null.
            RTFDocument.Header = GetRTFHeader();
        }

        /// <summary>Gets RTF document footer</summary>
        private HeaderFooter GetRTFFooter()
        {
            if (Footer == null)
            {
                return null;
            }

            Footer.BorderColor = new BaseColor(100, 100, 100);
            Table rTable = Footer.GetAsRTFTable();
            Font f = FontFactory.GetFont(FontFactory.COURIER, 1f, iTextSharp.text.Font.NORMAL);
            Paragraph p = new Paragraph("\n", f);
            Phrase phr = new Phrase();

            if (rTable != null)
            {
                // A zero offset removes the space iTextSharp would otherwise put above the footer
                // table.
                rTable.Offset = 0;
                phr.Add(rTable);
                phr.Add(p);
            }

            return new HeaderFooter(phr, false);
        }

        /// <summary>Appends RTF document footer</summary>
        public void AppendRTFFooter()
        {
            if (RTFDocument == null)
            {
                return;
            }

            // This has the same preconditions as AppendRTFHeader. If no footer was created, the
            // document footer is set to null.
            RTFDocument.Footer = GetRTFFooter();
        }

        /// <summary>Gets workspace rectangle</summary>
        public Rectangle GetWorkspaceRect()
        {
            Rectangle rectangle;

            // With A4 and the default margins this gives left 72, right 559, bottom 36 and top
            // 806. It uses the plain margins, not the header-enlarged PDF margins.
            rectangle = new Rectangle(PageSize);
            rectangle.Left = rectangle.Left + LeftMargin;
            rectangle.Right = rectangle.Right - RightMargin;
            rectangle.Bottom = rectangle.Bottom + BottomMargin;
            rectangle.Top = rectangle.Top - TopMargin;
            return rectangle;
        }

        /// <summary>Clears header and footer info</summary>
        public void Clear()
        {
            if (Footer != null)
            {
                Footer.Clear();
            }

            if (Header != null)
            {
                Header.Clear();
            }
        }

        /// <summary>Creates PDF document header and footer parts</summary>
        public void PrepareHeadFootPDF()
        {
            PdfPTable headerPdfTable = null;
            PdfPTable headerPdfTable2 = null;
            PdfPTable footerPdfTable = null;
            PdfPTable footerPdfTable2 = null;
            bool noEachPageHeader;
            bool noEachPageFooter;

            // A table is taken only when the matching object exists and its on-each-page flag is
            // set. Otherwise it stays null and measures as height 0.
            noEachPageHeader = Header == null || !IsHeaderOnEachPage;
            if (!noEachPageHeader)
            {
                headerPdfTable = Header.GetAsPDFTable(false);
                headerPdfTable2 = Header.GetAsPDFTable2(false);
            }

            noEachPageFooter = Footer == null || !IsFooterOnEachPage;
            if (!noEachPageFooter)
            {
                footerPdfTable = Footer.GetAsPDFTable(false);
                footerPdfTable2 = Footer.GetAsPDFTable2(false);
            }

            // The second table of each pair is passed to the helper but is not measured, so only
            // the first sets the margin.
            HeaderHeight = GetPDFTableHeight(headerPdfTable);
            FooterHeight = GetPDFTableHeight(footerPdfTable);

            // This helper is attached only by the next CreatePDFDocument call, so this method must
            // run before that call.
            _headerFooterHelper = new HeaderFooterHelper(headerPdfTable, headerPdfTable2, HeaderHeight, footerPdfTable, footerPdfTable2, FooterHeight);
            if (Header != null)
            {
                _headerFooterHelper.borderColor = Header.BorderColor;
            }
        }

        /// <summary>Measures table height</summary>
        public float GetPDFTableHeight(PdfPTable PDFtable)
        {
            // Lays out a copy of the table in a throwaway document with the same page and margins,
            // so TotalHeight reflects the real column width and the original table is left
            // untouched. It returns 0 for a null table or on error.
            float fReturn = 0;
            Document doc = new Document(PageSize, LeftMargin, RightMargin, TopMargin, BottomMargin);
            MemoryStream ms = new MemoryStream();

            try
            {
                PdfWriter pdfWriter = PdfWriter.GetInstance(doc, ms);
                doc.Open();

                if (PDFtable != null)
                {
                    PdfPTable table = new PdfPTable(PDFtable);
                    doc.Add(table);
                    fReturn = table.TotalHeight;
                }
            }
            catch (DocumentException de)
            {
                MessageBox.Show(de.Message, Resources.PDFDocumentCreationError, MessageBoxButton.OK);
            }
            catch (IOException ioe)
            {
                MessageBox.Show(ioe.Message, Resources.IOError, MessageBoxButton.OK);
            }
            finally
            {
                if (ms != null)
                {
                    ((IDisposable)ms).Dispose();
                }
            }

            return fReturn;
        }

        /// <summary>Adds whitespace string for demo text to center the demo string in the RTF document paragraph using the default font</summary>
        /// <param name="text">Text to be added whitespace</param>
        /// <returns>Text with whitespace to be centered</returns>
        public string GetRTFWhitespaceStringForCentering(string text)
        {
            return GetRTFWhitespaceStringForCentering(text, Font);
        }

        /// <summary>Adds whitespace string for demo text to center the demo string in the RTF document paragraph</summary>
        /// <param name="text">Text to be added whitespace</param>
        /// <param name="font">Font to be used in measuring the text and calculating whitespace</param>
        /// <returns>Text with whitespace to be centered</returns>
        public string GetRTFWhitespaceStringForCentering(string text, Font font)
        {
            StringBuilder sb;
            float leftPoint, rightPoint, width;
            BaseFont bf;
            float textwidth, unitwidth;
            int count, index;
            string unit = " ";
            Document doc = RTFDocument;

            sb = null;

            if (doc != null)
            {
                // This is the text width of the RTF document. For A4 with the default margins it
                // is 559 − 72 = 487 points.
                leftPoint = doc.Left;
                rightPoint = doc.Right;
                width = rightPoint - leftPoint;
                bf = font.BaseFont;
                textwidth = bf.GetWidthPoint(text, font.Size);
                // The factor 1.7 treats a space as wider than its font width when measured. In
                // 7-point Courier every glyph is 4.2 points wide, so the unit is 7.14.
                unitwidth = bf.GetWidthPoint(unit, font.Size) * 1.7f;
                // For example, a 20-character string is 84 points wide, and (487 − 84) / 2 / 7.14
                // is about 28.2, which gives 28 spaces.
                count = (int)((width - textwidth) / 2 / unitwidth);
                sb = new StringBuilder(count);

                index = 0;
                while (index < count)
                {
                    sb.Append(unit);
                    index++;
                }
            }

            // With no RTF document there is no width to centre against, so an empty prefix is
            // returned.
            return sb == null ? string.Empty : sb.ToString();
        }

        /// <summary>Public dispose entry</summary>
        public void Dispose()
        {
            Dispose(true);
            // Without a finalizer the call only skips any finalization that a subclass adds.
            GC.SuppressFinalize(this);
        }

        /// <summary>Disposes this instance</summary>
        protected virtual void Dispose(bool isDisposing)
        {
            // A repeated Dispose returns here, so the documents are closed and written only once.
            if (_isIDisposed)
            {
                return;
            }

            if (isDisposing)
            {
                // RTF is flushed before PDF, and both close methods write their buffered output to
                // the targets set at creation.
                CloseRTFDocument();
                ClosePDFDocument();
            }

            _isIDisposed = true;
        }
    }
}
