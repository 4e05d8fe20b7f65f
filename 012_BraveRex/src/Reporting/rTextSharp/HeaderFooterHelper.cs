/*
 * Draws a header and a footer on each PDF page as iTextSharp finishes it, by writing prepared
 * tables into the margins beneath the body content and framing each band with a stroked rectangle.
 * The constructor stores the tables and band heights, and OnEndPage reads those fields on each
 * call. So calling SetHeaderToNull or SetFootToNull between pages drops that band from later
 * pages. Each band can also carry an alternative table, whose nested line tables are drawn over
 * one third of the width wherever the main band has a multi-row cell in one of its first three
 * columns.
 */
using System.Windows;

namespace BraveRex.Reporting.rTextSharp
{
    using BraveRex.Properties;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    /// <summary>
    /// OnEndPage runs once per finished page and keeps no per-page state, so every page gets the
    /// same bands unless a Set...ToNull method runs in between.
    /// </summary>
    public class HeaderFooterHelper : PdfPageEventHelper
    {
        /// <summary>
        /// A null main table disables the whole band, its alternative included, because the
        /// alternative is only read inside the main table's branch.
        /// </summary>
        PdfPTable headTable, headAlternativeTable;
        PdfPTable footTable, footAlternativeTable;
        /// <summary>
        /// Band heights in PDF points. The header is placed this far above doc.Top, the footer
        /// frame reaches this far below doc.Bottom, and both are offset further by
        /// Reporter.AdditionLeadingPDF.
        /// </summary>
        float headHeight, footHeight;
        /// <summary>
        /// Stroke colour for both frames. It is read at every page end, so a change applies from
        /// the next page on.
        /// </summary>
        public BaseColor borderColor { get; set; }

        /// <summary>
        /// Removes the header, its overlays and its frame from every page finished after this call.
        /// Earlier pages keep theirs.
        /// </summary>
        public void SetHeaderToNull()
        {
            headTable = null;
        }

        /// <summary>
        /// Because OnEndPage returns early on a null footer, this also skips the footer overlays
        /// and frame from the next page on.
        /// </summary>
        public void SetFootToNull()
        {
            footTable = null;
        }

        public HeaderFooterHelper(PdfPTable head, PdfPTable headAlternative, float headHeight, PdfPTable foot, PdfPTable footAlternative, float footHeight)
        {
            headTable = head;
            headAlternativeTable = headAlternative;
            footTable = foot;
            footAlternativeTable = footAlternative;
            this.headHeight = headHeight;
            this.footHeight = footHeight;
            this.borderColor = new BaseColor(0, 0, 0);
        }
       
        public override void OnEndPage(PdfWriter writer, Document doc)
        {
            // DirectContentUnder is drawn beneath the page's body content.
            PdfContentByte cb = writer.DirectContentUnder;
            float width = doc.Right - doc.Left;
            // Each overlay gets a third of the band. With a 520-point width, across is about
            // 173.3, so a cell in column 2 starts at doc.Left + 346.7.
            float across = width / 3f;

            // Cabecera
            //-----------------------------------------------------------------------------------------------------------------------------
            if (null != headTable)
            {
                // WriteSelectedRows lays the table out against TotalWidth, so it is set to the
                // full text width before each write.
                headTable.TotalWidth = width;
                // Rows 0 to -1 means all rows. The y value is the table's top edge, headHeight
                // plus the leading above doc.Top, so the table fills the band downward.
                headTable.WriteSelectedRows(0, -1, doc.Left, doc.Top + headHeight + Reporter.AdditionLeadingPDF, cb);

                // Cabecera Alternativa
                if (null != headAlternativeTable)
                {
                    foreach (PdfPRow rows in headTable.Rows)
                    {
                        PdfPCell[] cells = rows.GetCells();
                        for (int i = 0; i < cells.Length; ++i)
                        {
                            PdfPCell cell = cells[i];
                            // Only a cell spanning several rows in column 0, 1 or 2 triggers an
                            // overlay, which matches the three slots computed in across.
                            if (null != cell && cell.Rowspan > 1 && i < 3)
                            {
                                // Every alternative row is searched for a cell in the same column
                                // index, so several rows may overlay the same slot.
                                foreach (PdfPRow rowsAlternative in headAlternativeTable.Rows)
                                {
                                    PdfPCell[] cellsAlternative = rowsAlternative.GetCells();
                                    if (i < cellsAlternative.Length && null != cellsAlternative[i])
                                    {
                                        PdfPTable tableLine = cellsAlternative[i].Table;
                                        if (null != tableLine)
                                        {
                                            try
                                            {
                                                tableLine.TotalWidth = across;
                                                PdfPRow rowInTable = tableLine.Rows[0];
                                                if (null != rowInTable)
                                                {
                                                    PdfPCell cellInTable = rowInTable.GetCells()[0];
                                                    if (null != cellInTable)
                                                    {
                                                        Chunk ck = cellInTable.Phrase[0] as Chunk;
                                                        // The overlay is drawn only when the first chunk of
                                                        // the nested table's first cell carries the
                                                        // headerSpanLine attribute. Any other cell is
                                                        // skipped silently.
                                                        if (null != ck && ck.HasAttributes() && ck.Attributes.ContainsKey("headerSpanLine"))
                                                        {
                                                            // Written at the main header's top edge and shifted
                                                            // right by i thirds. It is drawn after the main
                                                            // table, so it paints over that slot.
                                                            tableLine.WriteSelectedRows(0, -1, doc.Left + i * across, doc.Top + headHeight + Reporter.AdditionLeadingPDF, cb);
                                                        }
                                                    }
                                                }
                                            }
                                            catch (DocumentException exception)
                                            {
                                                // A DocumentException is shown in a WPF message box
                                                // and the loops continue. Other exception types
                                                // leave OnEndPage.
                                                MessageBox.Show(exception.Message, Resources.PDFDocumentCreationError, MessageBoxButton.OK);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Marco de la cabecera
                cb.SetRgbColorStroke(borderColor.R, borderColor.G, borderColor.B);
                // Header outline: up from doc.Top plus leading to the band's top edge, across to
                // doc.Right, then down and back to close the rectangle.
                cb.MoveTo(doc.Left, doc.Top + Reporter.AdditionLeadingPDF);
                cb.LineTo(doc.Left, doc.Top + headHeight + Reporter.AdditionLeadingPDF);
                cb.LineTo(doc.Right, doc.Top + headHeight + Reporter.AdditionLeadingPDF);
                cb.LineTo(doc.Right, doc.Top + Reporter.AdditionLeadingPDF);
                cb.LineTo(doc.Left, doc.Top + Reporter.AdditionLeadingPDF);
                cb.Stroke();
            }

            // Pies
            //-----------------------------------------------------------------------------------------------------------------------------
            if (null == footTable)
                return;

            footTable.TotalWidth = width;
            // The footer table's top edge sits at the bottom margin minus the leading, so the
            // table hangs downward from there.
            footTable.WriteSelectedRows(0, -1, doc.Left, doc.BottomMargin - Reporter.AdditionLeadingPDF, cb);

            // Pie Alternativo
            if (null != footAlternativeTable)
            {
                foreach (PdfPRow rows in footTable.Rows)
                {
                    PdfPCell[] cells = rows.GetCells();
                    for (int i = 0; i < cells.Length; ++i)
                    {
                        PdfPCell cell = cells[i];
                        if (null != cell && cell.Rowspan > 1 && i < 3)
                        {
                            foreach (PdfPRow rowsAlternative in footAlternativeTable.Rows)
                            {
                                PdfPCell[] cellsAlternative = rowsAlternative.GetCells();
                                if (i < cellsAlternative.Length && null != cellsAlternative[i])
                                {
                                    PdfPTable tableLine = cellsAlternative[i].Table;
                                    if (null != tableLine)
                                    {
                                        try
                                        {
                                            tableLine.TotalWidth = across;
                                            PdfPRow rowInTable = tableLine.Rows[0];
                                            if (null != rowInTable)
                                            {
                                                PdfPCell cellInTable = rowInTable.GetCells()[0];
                                                if (null != cellInTable)
                                                {
                                                    Chunk ck = cellInTable.Phrase[0] as Chunk;
                                                    // Footer overlays follow the header rule but need
                                                    // the footerSpanLine attribute and sit at the footer
                                                    // table's top edge.
                                                    if (null != ck && ck.HasAttributes() && ck.Attributes.ContainsKey("footerSpanLine"))
                                                    {
                                                        tableLine.WriteSelectedRows(0, -1, doc.Left + i * across, doc.BottomMargin - Reporter.AdditionLeadingPDF, cb);
                                                    }
                                                }
                                            }
                                        }
                                        catch (DocumentException exception)
                                        {
                                            MessageBox.Show(exception.Message, Resources.PDFDocumentCreationError, MessageBoxButton.OK);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Marco del pie
            cb.SetRgbColorStroke(borderColor.R, borderColor.G, borderColor.B);
            // Footer frame: from doc.Bottom minus the leading, down by footHeight, across to
            // doc.Right, and back.
            cb.MoveTo(doc.Left, doc.Bottom - Reporter.AdditionLeadingPDF);
            cb.LineTo(doc.Left, doc.Bottom - footHeight - Reporter.AdditionLeadingPDF);
            cb.LineTo(doc.Right, doc.Bottom - footHeight - Reporter.AdditionLeadingPDF);
            cb.LineTo(doc.Right, doc.Bottom - Reporter.AdditionLeadingPDF);
            cb.LineTo(doc.Left, doc.Bottom - Reporter.AdditionLeadingPDF);
            cb.Stroke();
        }
    }
}
