/*
 * Holds a header or footer as a grid of columns, each a ColumnElement holding stacked StemElement
 * rows of text or image, and renders that grid as an iTextSharp table. Callers add columns with
 * CreateColumn and fill them, and can look up elements by control mark or erase them by column and
 * row. GetMaxRows gives the row count that each of the three renderers pads shorter columns to.
 * GetAsRTFTable places cells in a Table by explicit row and column, GetAsPDFTable fills a
 * PdfPTable row by row, and GetAsPDFTable2 builds one single-column nested table per column and
 * lays them side by side. Image elements are drawn only when ImageStore reports their path, with
 * the bytes read from ReportFactory.Images.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using BraveRex.Converters;
using BraveRex.Data.Personalization;


namespace BraveRex.Reporting.rTextSharp
{
    public class FooterOrHeader : IEnumerable<ColumnElement>
    {
        /// <summary>
        /// Yields the live column list in index order, so adding or clearing columns while a caller
        /// is still enumerating makes the List enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<ColumnElement> GetEnumerator()
        {
            foreach (ColumnElement item in columns)
                yield return item;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public ColumnElement this[int i] { get { return columns[i]; } }
        /// <summary>
        /// Maps the alignment to a column index through EnumToIndexConverter; the column at that
        /// index must already exist, or the List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public ColumnElement this[Alignment align] 
        {
            get 
            {
                EnumToIndexConverter conv = new EnumToIndexConverter();
                return columns[(int)conv.Convert(align, typeof(int), null, null)];
            } 
        }

        private List<ColumnElement> columns;
        private System.Drawing.PointF snapPoint;

        /// <summary>
        /// Used only by IsHeader, IsFooter and the Owner property.
        /// </summary>
        private Reporter owner;

        /// <summary>
        /// Multiplier applied to the container Font size to get paragraph leading; with the default
        /// 7 pt font, 7 * 1.2 gives 8.4.
        /// </summary>
        private float offset;
        /// <summary>
        /// Bottom and top padding used only on non-image cells in the two PDF renderers; the RTF
        /// renderer ignores them.
        /// </summary>
        private float cellPaddingBottom;
        private float cellPaddingTop;

        /// <summary>
        /// Sets the defaults the renderers read: a 7 pt Arial font whose size drives all leading,
        /// white borders of width 0, border flags 0 and a width of 100.
        /// </summary>
        public FooterOrHeader(Reporter owner){
            columns = new List<ColumnElement>();
            snapPoint = new System.Drawing.PointF();
            offset = 1.2f;
            cellPaddingBottom = 6.1f;
            cellPaddingTop = 0;
            this.owner = owner;
            this.Font = FontFactory.GetFont("Arial", 7, Font.NORMAL);
            Padding = .5f;
            Spacing = .5f;
            DefaultCellBorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
            BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
            Border = 0;
            Whidth = 100;
            BorderWidth = 0;
        }

        /// <summary>
        /// Compares references, so it is true only when this exact instance is the owner's Header;
        /// any exception, such as a NullReferenceException from a null owner, yields false.
        /// </summary>
        public bool IsHeader() 
        {
            try
            {
                return owner.Header == this;
            }
            catch { }
            return false;
        }

        public bool IsFooter()
        {
            try
            {
                return owner.Footer == this;
            }
            catch { }
            return false;
        }

        public Reporter Owner { get { return owner; } }

        /// <summary>
        /// The returned index is Count - 1 after the add, the position callers pass to this[int],
        /// EraseElement and FindStemByControlMark results.
        /// </summary>
        public int CreateColumn()
        {
            columns.Add(new ColumnElement(this));
            return columns.Count - 1;
        }

        public int Count { get { return columns.Count; } }

        public System.Drawing.PointF SnapPoint { get { return snapPoint; } set { snapPoint = value; } }

        private int cellBorder;
        public int Border { get { return this.cellBorder; } set { this.cellBorder = value; } }

        private float cellBorderWidth;
        public float BorderWidth { get { return cellBorderWidth; } set { cellBorderWidth = value; } }

        public iTextSharp.text.Font Font { get; set; }

        private float padding;
        public float Padding { get { return padding; } set { padding = value; } }
        
        private float spacing;
        public float Spacing { get { return spacing; } set { spacing = value; } }

        private iTextSharp.text.BaseColor cellDefaultBorderColor;
        public BaseColor DefaultCellBorderColor { get { return cellDefaultBorderColor; } set { cellDefaultBorderColor = value; } }

        private iTextSharp.text.BaseColor cellBorderColor;
        public BaseColor BorderColor { get { return cellBorderColor; } set { cellBorderColor = value; } }


        /// <summary>
        /// Drops the position found by FindStemByControlMark and returns null when no element
        /// matches.
        /// </summary>
        public StemElement this[string controlMark]
        {
            get
            {
                int column,
                    row;
                return FindStemByControlMark(controlMark, out column, out row);
            }
        }

        /// <summary>
        /// Encuentra el primer elemento con el control mark especificado dentro de este container
        /// </summary>
        /// <param name="controlMark">Control Mark del elemento buscado</param>
        /// <param name="column">Devuelve la columna en la que fue encontrado el elemento</param>
        /// <param name="row">Devuelve la fila en la que fue encontrado el elemento</param>
        public StemElement FindStemByControlMark(string controlMark, out int column, out int row)
        {
            int i, j;
            StemElement element;

            j = 0;
            i = 0;
            // Scans columns outer and rows inner, so with matches at column 0 row 3 and column 1
            // row 0 the first one wins; the comparison uses string ==, so it is ordinal and a null
            // mark matches an element whose mark is null.
            while (j < columns.Count)
            {
                i = 0;
                while (i < columns[j].Count)
                {
                    element = columns[j][i];
                    if (element.ControlMark == controlMark)
                    {
                        column = j;
                        row = i;
                        return element;
                    }
                    i++;
                }
                j++;
            }

            row = -1;
            column = -1;
            return null;
        }

        /// <summary>
        /// Delegates to the column, so an out-of-range column throws from the List indexer before
        /// the row is checked.
        /// </summary>
        public StemElement EraseElement(int column, int row)
        {
            return columns[column].EraseElement(row);
        }

        /// <summary>
        /// Returns -1 with no columns and 0 when every column is empty; both make the renderers
        /// return null. For columns holding 3, 1 and 2 elements it returns 3.
        /// </summary>
        public int GetMaxRows()
        {
            int max = -1;

            foreach (ColumnElement column in columns)
            {
                if (column.Count > max) max = column.Count;
            }

            return max;
        }

        public iTextSharp.text.Table GetAsRTFTable()
        {
            int maxRows = GetMaxRows();
            iTextSharp.text.Table table = null;
            Cell cell = null;
            Paragraph content = null;
            iTextSharp.text.Image img;
            float totalLeading;
            bool spanned;

            if (columns.Count == 0 || maxRows <= 0)
                return null;

            // The old-style Table constructor takes the column count first, then the row count.
            table = new iTextSharp.text.Table(columns.Count, maxRows);
            table.Padding = Padding;
            table.Spacing = Spacing;
            table.DefaultCellBorderColor = DefaultCellBorderColor;
            table.BorderColor = BorderColor;
            table.Border = Border;
            table.BorderWidth = BorderWidth;
            table.Offset = 0;
            table.Width = Whidth;
            table.Cellpadding = 1;
            table.Cellspacing = 1;

            // Runs column by column; placement still comes from AddCell(cell, j, i), which puts
            // each cell at row j, column i whatever the loop order.
            for (int i = 0; i < columns.Count; i++)
            {
                for (int j = 0; j < maxRows; j++)
                {
                    cell = null;
                    spanned = false;

                    if (j < columns[i].Count)
                    {
                        StemElement element = columns[i][j];

                        if (element.Type == StemElement.ElementType.etText)
                        {
                            content = new Paragraph();
                            // Tabs are removed from the text before it becomes a phrase in the
                            // element's own font.
                            content.Add(new Phrase(element.Text.Replace("\t", string.Empty), element.Font));
                            // Leading comes from the container Font size, not the element font, so
                            // larger element fonts get the same line spacing as smaller ones.
                            content.Leading = Font.Size * offset;
                            cell = new Cell(content);
                        }
                        else if (element.Type == StemElement.ElementType.etImage)
                        {
                            byte[] img_data = null;

                            // The image bytes are read only when ImageStore reports the path;
                            // otherwise, or when the stored bytes are null, the cell is left
                            // empty.
                            if (ImageStore.Contains(element.Path))
                                img_data = ReportFactory.Images[element.Path];

                            if (img_data == null)
                                cell = new Cell(string.Empty);
                            else
                            {
                                img = iTextSharp.text.Image.GetInstance(img_data);
                                cell = new Cell(img);
                            }
                        }

                        // A column with exactly one element gets a cell spanning every row, and
                        // the break after AddCell skips that column's remaining rows, since the
                        // span already covers them.
                        if (columns[i].Count == 1)
                        {
                            cell.Rowspan = maxRows;
                            spanned = true;
                        }

                        if (cell != null)
                        {
                            cell.HorizontalAlignment = element.HAlign;
                            cell.VerticalAlignment = element.VAlign;
                        }
                    }

                    if (cell == null)
                        cell = new Cell(string.Empty);

                    totalLeading = Font.Size * offset;

                    // A cell with no elements gets a paragraph built with the container leading,
                    // followed by the removal of the entry at index 1 in that paragraph.
                    if (cell.Elements.Count == 0)
                    {
                        Paragraph filler = new Paragraph("", Font);
                        filler.Add(new Phrase("", Font));
                        filler.Leading = totalLeading;
                        cell.Add(filler);
                        content = cell.Elements[0] as Paragraph;
                        content.RemoveAt(1);
                    }

                    // Row j, column i: the loop variables name the row and column in the opposite
                    // order to the call.
                    table.AddCell(cell, j, i);

                    if (spanned) break;
                }
            }

            return table;
        }

        public iTextSharp.text.pdf.PdfPTable GetAsPDFTable(bool withBorder)
        {
            int maxRows = GetMaxRows();
            iTextSharp.text.pdf.PdfPTable table = null;
            PdfPCell cell = null;
            StemElement element;
            string str;
            Phrase phrase;
            Paragraph p;
            bool[] spanned;
            bool isImage, isFiller;
            int border;

            if (columns.Count == 0 || maxRows <= 0)
                return null;

            // PdfPTable places cells left to right and wraps every columns.Count cells, so cells
            // must be added row by row, which is why rows form the outer loop here.
            table = new iTextSharp.text.pdf.PdfPTable(columns.Count);
            table.WidthPercentage = 100;
            // Marks columns whose single cell already spans all rows, so later rows add nothing
            // for them; adding a cell there would shift every following cell one place.
            spanned = new bool[columns.Count];

            for (int j = 0; j < maxRows; j++)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    if (spanned[i]) continue;

                    isImage = false;
                    cell = null;
                    element = null;

                    if (j < columns[i].Count)
                    {
                        element = columns[i][j];

                        if (element.Type == StemElement.ElementType.etText)
                        {
                            // Text left empty after removing tabs, such as a lone tab, is replaced
                            // by one space.
                            str = element.Text.Replace("\t", string.Empty);
                            if (string.IsNullOrEmpty(str))
                                str = " ";

                            phrase = new Phrase(str, element.Font);
                            p = new Paragraph();
                            p.Add(phrase);
                            p.Leading = Font.Size * offset;
                            cell = new PdfPCell(p);
                        }
                        else if (element.Type == StemElement.ElementType.etImage)
                        {
                            if (ImageStore.Contains(element.Path))
                            {
                                Image img = Image.GetInstance(ReportFactory.Images[element.Path]);
                                // The false argument tells PdfPCell not to scale the image to fit
                                // the cell.
                                cell = new PdfPCell(img, false);
                                isImage = true;
                            }
                            else
                            {
                                phrase = new Phrase(string.Empty, Font);
                                p = new Paragraph();
                                p.Add(phrase);
                                p.Leading = Font.Size * offset;
                                cell = new PdfPCell(p);
                            }
                        }

                        if (columns[i].Count == 1)
                        {
                            // Rowspan covers all rows, so with three rows the cell added in row 0
                            // occupies rows 0 to 2 of that column.
                            cell.Rowspan = maxRows;
                            spanned[i] = true;
                        }
                    }

                    isFiller = cell == null;
                    if (isFiller)
                    {
                        phrase = new Phrase(string.Empty, Font);
                        p = new Paragraph();
                        p.Add(phrase);
                        p.Leading = Font.Size * offset;
                        cell = new PdfPCell(p);
                    }

                    // With borders on, only the outer edge of the grid is drawn: in a 2 by 2 grid
                    // the top-left cell gets LEFT and TOP and the bottom-right gets RIGHT and
                    // BOTTOM. A spanned cell also gets BOTTOM because it reaches the last row.
                    border = 0;
                    if (withBorder)
                    {
                        if (i == 0)
                            border |= Rectangle.LEFT_BORDER;
                        if (i == columns.Count - 1)
                            border |= Rectangle.RIGHT_BORDER;
                        if (j == 0)
                            border |= Rectangle.TOP_BORDER;
                        if (j == maxRows - 1 || spanned[i])
                            border |= Rectangle.BOTTOM_BORDER;
                    }

                    cell.Border = border;

                    // Filler cells have no element, so they keep the PdfPCell default alignment.
                    if (!isFiller)
                    {
                        cell.HorizontalAlignment = element.HAlign;
                        cell.VerticalAlignment = element.VAlign;
                    }

                    // Padding is 2 on every side; text cells then get top and bottom replaced by
                    // cellPaddingTop and cellPaddingBottom (0 and 6.1 by default), while image
                    // cells keep 2 all round.
                    cell.Padding = 2;

                    if (!isImage)
                    {
                        cell.PaddingBottom = cellPaddingBottom;
                        cell.PaddingTop = cellPaddingTop;
                    }

                    table.AddCell(cell);
                }
            }

            return table;
        }

        /// <summary>
        /// In this variant i is the row and j the column, the reverse of GetAsPDFTable.
        /// </summary>
        public iTextSharp.text.pdf.PdfPTable GetAsPDFTable2(bool withBorder)
        {
            int maxRows = GetMaxRows();
            iTextSharp.text.pdf.PdfPTable table = null;
            iTextSharp.text.pdf.PdfPTable[] itableCells;
            PdfPCell cell = null;
            StemElement element;
            string str;
            Phrase phrase;
            Paragraph p;
            bool[] viewed;
            bool isImage, isFiller;
            int border;

            if (columns.Count == 0 || maxRows <= 0)
                return null;

            table = new iTextSharp.text.pdf.PdfPTable(columns.Count);
            table.WidthPercentage = 100;

            // One single-column table per column; with 3 columns each gets a WidthPercentage of 90
            // / 3 = 30.
            itableCells = new iTextSharp.text.pdf.PdfPTable[columns.Count];

            for (int i = 0; i < columns.Count; i++){
                itableCells[i] = new iTextSharp.text.pdf.PdfPTable(1);
                itableCells[i].WidthPercentage = 90f / columns.Count;
            }

            viewed = new bool[columns.Count];

            for (int i = 0; i < maxRows; i++)
            {
                for (int j = 0; j < columns.Count; j++)
                {
                    // A one-element column stops receiving cells after its first row, and since no
                    // Rowspan is set its nested table holds just that one cell.
                    if (viewed[j]) continue;

                    isImage = false;
                    cell = null;
                    element = null;

                    if (i < columns[j].Count)
                    {
                        element = columns[j][i];

                        if (element.Type == StemElement.ElementType.etText)
                        {
                            str = element.Text.Replace("\t", string.Empty);
                            if (string.IsNullOrEmpty(str))
                                str = " ";

                            phrase = new Phrase(str, element.Font);
                            p = new Paragraph();
                            p.Add(phrase);
                            p.Leading = Font.Size * offset;
                            cell = new PdfPCell(p);
                        }
                        else if (element.Type == StemElement.ElementType.etImage)
                        {
                            if (ImageStore.Contains(element.Path))
                            {
                                Image img = Image.GetInstance(ReportFactory.Images[element.Path]);
                                cell = new PdfPCell(img, false);
                                isImage = true;
                            }
                            else
                            {
                                phrase = new Phrase(string.Empty, Font);
                                p = new Paragraph();
                                p.Add(phrase);
                                p.Leading = Font.Size * offset;
                                cell = new PdfPCell(p);
                            }
                        }

                        if (columns[j].Count == 1)
                            viewed[j] = true;
                    }

                    isFiller = cell == null;
                    if (isFiller)
                    {
                        phrase = new Phrase(string.Empty, Font);
                        p = new Paragraph();
                        p.Add(phrase);
                        p.Leading = Font.Size * offset;
                        cell = new PdfPCell(p);
                    }

                    border = 0;
                    if (withBorder)
                    {
                        if (j == 0)
                            border |= Rectangle.LEFT_BORDER;
                        if (j == columns.Count - 1)
                            border |= Rectangle.RIGHT_BORDER;
                        if (i == 0)
                            border |= Rectangle.TOP_BORDER;
                        // Cells of a one-element column are closed at the bottom at once, because
                        // viewed[j] was set just above for that same row.
                        if (i == maxRows - 1 || viewed[j])
                            border |= Rectangle.BOTTOM_BORDER;
                    }

                    cell.Border = border;

                    if (!isFiller)
                    {
                        cell.HorizontalAlignment = element.HAlign;
                        cell.VerticalAlignment = element.VAlign;
                    }

                    cell.Padding = 2;

                    if (!isImage)
                    {
                        cell.PaddingBottom = cellPaddingBottom;
                        cell.PaddingTop = cellPaddingTop;
                    }

                    // Cells go into the column's own nested table, so each column stacks its rows
                    // independently of the heights of the other columns.
                    itableCells[j].AddCell(cell);
                }
            }

            // The nested tables become the cells of a single outer row, one per column.
            foreach (iTextSharp.text.pdf.PdfPTable c in itableCells)
                table.AddCell(c);

            // Removes the borders of the outer cells so that only the borders set on the inner
            // cells are drawn.
            foreach (PdfPRow row in table.Rows)
            {
                foreach (PdfPCell rowCell in row.GetCells())
                    rowCell.Border = 0;
            }

            return table;
        }

        /// <summary>
        /// Read only by GetAsRTFTable; both PDF renderers set WidthPercentage to 100 instead.
        /// </summary>
        public float Whidth { get; set; }

        /// <summary>
        /// Empties each column before dropping it, so a ColumnElement still referenced elsewhere is
        /// emptied as well.
        /// </summary>
        public void Clear()
        {
            foreach (ColumnElement column in columns)
            {
                column.Clear();
            }
            columns.Clear();
        }

    }
}
