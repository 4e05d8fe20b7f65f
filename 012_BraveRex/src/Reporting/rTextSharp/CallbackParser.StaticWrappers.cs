/*
 * Static adapters on CallbackParser: most methods take their arguments as object, cast them to one
 * concrete type and forward to a single member of iTextSharp, the .NET string API, WPF's
 * MessageBox, the project's resources, or the report types Reporter, ReportFactory,
 * StringReplacer, HTMLElement, ImageStore, ColoredString and StyleEntry. Reference-type results
 * come back as object, so callers cast again, while float, int, bool, char and MessageBoxResult
 * results come back typed. No method keeps state or checks its input: a wrong type throws
 * InvalidCastException at the cast, and a null target throws NullReferenceException when its
 * member is reached. The nested StyleEntry part declares the entry's fields and exposes its name
 * read-only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using BraveRex.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using BraveRex.Properties;


namespace BraveRex.Reporting.rTextSharp
{
    public partial class CallbackParser
    {
        /// <summary>
        /// NoInlining makes the JIT keep this method as its own call frame, and the same attribute
        /// on every adapter below does the same for each. Parses with the caller's NumberStyles, so
        /// "1A" with NumberStyles.HexNumber gives 26; a null string throws ArgumentNullException,
        /// bad text FormatException, and values past int range OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object b, NumberStyles c)
        {
            return int.Parse((string) b, c);
        }

        /// <summary>
        /// Advances a non-generic enumerator; a false result means the sequence is exhausted, and
        /// Current must not be read after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object b)
        {
            return ((IEnumerator) b).MoveNext();
        }

        /// <summary>
        /// Callers pair this with MoveNext to release an enumerator or other resource once a loop
        /// ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Dispose(object b)
        {
            ((IDisposable) b).Dispose();
        }

        /// <summary>
        /// Returns the writer bound to the Reporter's document, which the drawing adapters below
        /// need to reach the page content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPdfWriter(object b)
        {
            return ((Reporter) b).PDFWriter;
        }

        /// <summary>
        /// Gives the current y position on the page in PDF points; PDF coordinates grow upward from
        /// the bottom edge, so a smaller value means further down the page. The flag is passed
        /// straight to iTextSharp and controls whether a pending line is closed first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetVerticalPosition(object b, bool c)
        {
            return ((PdfWriter) b).GetVerticalPosition(c);
        }

        /// <summary>
        /// DirectContentUnder is the layer drawn beneath the document's text, so lines drawn
        /// through it sit behind text placed at the same spot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectContentUnder(object b)
        {
            return ((PdfWriter) b).DirectContentUnder;
        }

        /// <summary>
        /// Sets the stroke colour from three 0 to 255 channels; it must come before Stroke to
        /// affect the line being drawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRgbColorStroke(object b, int c, int d, int e)
        {
            ((PdfContentByte) b).SetRgbColorStroke(c, d, e);
        }

        /// <summary>
        /// MoveTo, LineTo and Stroke form one sequence: MoveTo starts a path at (x, y), LineTo
        /// extends it, and nothing is painted until Stroke is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void MoveTo(object b, float c, float d)
        {
            ((PdfContentByte) b).MoveTo(c, d);
        }

        /// <summary>
        /// Adds a straight segment from the current point; without an earlier MoveTo there is no
        /// start point for the path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LineTo(object b, float c, float d)
        {
            ((PdfContentByte) b).LineTo(c, d);
        }

        /// <summary>
        /// Paints the built path with the current stroke colour and width and ends it, so the next
        /// line needs a fresh MoveTo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Stroke(object b)
        {
            ((PdfContentByte) b).Stroke();
        }

        /// <summary>
        /// Reads the underlying BaseFont, which GetWidthPoint needs to measure text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseFont(object b)
        {
            return ((Font) b).BaseFont;
        }

        /// <summary>
        /// Measures one character at the given size in points: glyph widths are stored in
        /// thousandths of the font size, so a glyph 500 units wide at size 10 measures 500 / 1000 *
        /// 10 = 5 points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetWidthPoint(object b, int c, float d)
        {
            return ((BaseFont) b).GetWidthPoint(c, d);
        }

        /// <summary>
        /// The int is one of iTextSharp's Element.ALIGN_* constants.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParagraphAlignment(object b, int c)
        {
            ((Paragraph) b).Alignment = c;
        }

        /// <summary>
        /// Leading is the distance between baselines of consecutive lines, in points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLeading(object b, float c)
        {
            ((Phrase) b).Leading = c;
        }

        /// <summary>
        /// Hands the raw style text to the StyleEntry, which interprets it itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStyleValue(object b, object c)
        {
            ((StyleEntry) b).SetValue((string) c);
        }

        /// <summary>
        /// Delegates to the class's own StrToFloat rather than float.Parse, so how text is turned
        /// into a number is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float ToFloat(object b)
        {
            return StrToFloat((string) b);
        }

        /// <summary>
        /// Asks the ReportFactory for a font of the given size and style bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFont(object b, float size, int style)
        {
            return ((ReportFactory) b).GetFont(size, style);
        }

        /// <summary>
        /// Stores the resolved font on the style entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStyleFont(object b, object c)
        {
            ((StyleEntry) b).SetFont((Font) c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetFontSize(object b)
        {
            return ((Font) b).Size;
        }

        /// <summary>
        /// Looks up a dynamic text block by name; the result is returned as object, whatever the
        /// StringReplacer gives back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDynamicBlockByName(object b, object c)
        {
            return ((StringReplacer) b).GetDynamicBlockByName((string) c);
        }

        /// <summary>
        /// Asks the StringReplacer whether it holds the given string, letting callers test before
        /// replacing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsString(object b, object c)
        {
            return ((StringReplacer) b).ContainsString((string) c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColoredText(object b)
        {
            return ((ColoredString) b).Text;
        }

        /// <summary>
        /// Replaces every occurrence; an empty search string throws ArgumentException, and a null
        /// replacement removes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object b, object c, object d)
        {
            return ((string) b).Replace((string) c, (string) d);
        }

        /// <summary>
        /// The colour comes back as a plain int; how it maps to channels is up to ColoredString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColoredColor(object b)
        {
            return ((ColoredString) b).Color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFontColor(object b)
        {
            return ((Font) b).Color;
        }

        /// <summary>
        /// Only the colour is changed; size and style of the font stay as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFontColor(object b, object c)
        {
            ((Font) b).Color = (BaseColor) c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsUnderlined(object b)
        {
            return ((Font) b).IsUnderlined();
        }

        /// <summary>
        /// Style is a bit mask of Font constants, for example BOLD (1) combined with UNDERLINE (4)
        /// gives 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFontStyle(object b)
        {
            return ((Font) b).Style;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFontStyle(object b, int c)
        {
            ((Font) b).SetStyle(c);
        }

        /// <summary>
        /// IsBold and IsUnderlined test single bits of the same mask that GetFontStyle returns
        /// whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBold(object b)
        {
            return ((Font) b).IsBold();
        }

        /// <summary>
        /// The first value is the line thickness and the second its offset from the baseline, both
        /// in points; a negative offset puts the line below the baseline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SetUnderline(object b, float c, float d)
        {
            return ((Chunk) b).SetUnderline(c, d);
        }

        /// <summary>
        /// A scaling of 1 keeps glyphs at normal width; values below 1 narrow them and above 1
        /// widen them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SetHorizontalScaling(object b, float c)
        {
            return ((Chunk) b).SetHorizontalScaling(c);
        }

        /// <summary>
        /// Passes mode, stroke width and stroke colour together, so fill, outline or both can be
        /// set in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SetTextRenderMode(object b, int c, float d, object e)
        {
            return ((Chunk) b).SetTextRenderMode(c, d, (BaseColor) e);
        }

        /// <summary>
        /// Positive rise lifts the text above the baseline as in superscript, negative lowers it as
        /// in subscript.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SetTextRise(object b, float c)
        {
            return ((Chunk) b).SetTextRise(c);
        }

        /// <summary>
        /// A null string throws NullReferenceException here, unlike IsNullOrEmpty, which accepts
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLength(object b)
        {
            return ((string) b).Length;
        }

        /// <summary>
        /// Strings are immutable, so the trimmed text is returned and the argument is left
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Trim(object b)
        {
            return ((string) b).Trim();
        }

        /// <summary>
        /// Applies only to the first line, adding to IndentationLeft; a negative value gives a
        /// hanging indent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFirstLineIndent(object b, float c)
        {
            ((Paragraph) b).FirstLineIndent = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIndentationLeft(object b, float c)
        {
            ((Paragraph) b).IndentationLeft = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIndentationRight(object b, float c)
        {
            ((Paragraph) b).IndentationRight = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFontSize(object b, float c)
        {
            ((Font) b).Size = c;
        }

        /// <summary>
        /// Adds to the older Cell type; the bool is whatever Cell.Add reports for the element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddToCell(object b, object c)
        {
            return ((Cell) b).Add((IElement) c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSpacingBefore(object b, float c)
        {
            ((Paragraph) b).SpacingBefore = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSpacingAfter(object b, float c)
        {
            ((Paragraph) b).SpacingAfter = c;
        }

        /// <summary>
        /// Reads an attribute of a parsed HTML element by name through its indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttribute(object b, object c)
        {
            return ((HTMLElement) b)[(string) c];
        }

        /// <summary>
        /// A static lookup: it checks the shared ImageStore type, not a passed instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ImageStoreContains(object b)
        {
            return ImageStore.Contains((string) b);
        }

        /// <summary>
        /// Returns the factory's static image collection, which GetStoredImage then indexes by
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImages()
        {
            return ReportFactory.Images;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStoredImage(object b, object c)
        {
            return ((ImageStore) b)[(string) c];
        }

        /// <summary>
        /// iTextSharp detects the image format from the bytes themselves; unrecognised data makes
        /// GetInstance throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImageFromBytes(object b)
        {
            return Image.GetInstance((byte[]) b);
        }

        /// <summary>
        /// 100 keeps the original size and 50 halves both width and height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ScalePercent(object b, float c)
        {
            ((Image) b).ScalePercent(c);
        }

        /// <summary>
        /// Adding an element puts a PdfPCell in composite mode, where alignment and leading come
        /// from the added elements instead of the cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddElement(object b, object c)
        {
            ((PdfPCell) b).AddElement((IElement) c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetFirstLineIndent(object b)
        {
            return ((Paragraph) b).FirstLineIndent;
        }

        /// <summary>
        /// Width after any scaling, in points; GetPlainHeight gives the matching height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetPlainWidth(object b)
        {
            return ((Image) b).PlainWidth;
        }

        /// <summary>
        /// The bool comes from Document.NewPage; iTextSharp does not add a new page while the
        /// current one is still empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool NewPage(object b)
        {
            return ((Document) b).NewPage();
        }

        /// <summary>
        /// A null part is treated as an empty string, so Concat("a", null, "b") gives "ab".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object b, object c, object d)
        {
            return string.Concat((string) b, (string) c, (string) d);
        }

        /// <summary>
        /// The string is taken as a file path or URL; an unreadable source throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImageFromFile(object b)
        {
            return Image.GetInstance((string) b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetPlainHeight(object b)
        {
            return ((Image) b).PlainHeight;
        }

        /// <summary>
        /// Unlike int.Parse, Convert.ToInt32 returns 0 for a null string, but still throws on text
        /// that is not a number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(object b)
        {
            return Convert.ToInt32((string) b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object b)
        {
            return string.IsNullOrEmpty((string) b);
        }

        /// <summary>
        /// Fetches a dynamic block by position instead of by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDynamicBlockByNum(object b, int pos)
        {
            return ((StringReplacer) b).GetDynamicBlockByNum(pos);
        }

        /// <summary>
        /// True for a closing tag, so callers can end whatever the matching start tag opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEndElement(object b)
        {
            return ((HTMLElement) b).IsEndElement;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStyleName(object b)
        {
            return ((StyleEntry) b).Name;
        }

        /// <summary>
        /// Uses string equality, an ordinal comparison of the characters, and two nulls compare
        /// equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool NotEqual(object b, object c)
        {
            return (string) b != (string) c;
        }

        /// <summary>
        /// Returns a localized resource string; the text comes from the project resources, not from
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWrongParseOperationText()
        {
            return Resources.WrongParseOperation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParseErrorText()
        {
            return Resources.ParseError;
        }

        /// <summary>
        /// Shows a modal WPF message box and blocks until the user answers; the result reports
        /// which button was pressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MessageBoxResult ShowMessage(object b, object c, MessageBoxButton d)
        {
            return MessageBox.Show((string) b, (string) c, d);
        }

        /// <summary>
        /// TableFitsPage and CellsFitPage tell the older Table type to keep the whole table, or
        /// each cell, on one page where possible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableFitsPage(object b, bool c)
        {
            ((Table) b).TableFitsPage = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellsFitPage(object b, bool c)
        {
            ((Table) b).CellsFitPage = c;
        }

        /// <summary>
        /// Offset is the space above the table in points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableOffset(object b, float c)
        {
            ((Table) b).Offset = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPdfPTableSpacingAfter(object b, float c)
        {
            ((PdfPTable) b).SpacingAfter = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPdfPTableSpacingBefore(object b, float c)
        {
            ((PdfPTable) b).SpacingBefore = c;
        }

        /// <summary>
        /// When set, a table that does not fit the remaining page is moved whole to the next page
        /// instead of being split.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeepTogether(object b, bool c)
        {
            ((PdfPTable) b).KeepTogether = c;
        }

        /// <summary>
        /// The three Clear adapters empty lists of cells, PdfPCells and widths, so a collection can
        /// be reused for the next table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearCells(object b)
        {
            ((List<Cell>) b).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearPdfPCells(object b)
        {
            ((List<PdfPCell>) b).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearWidths(object b)
        {
            ((List<float>) b).Clear();
        }

        /// <summary>
        /// Rectangle is the base of cells and tables, so one adapter covers both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBorderWidth(object b, float c)
        {
            ((Rectangle) b).BorderWidth = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetBorderWidth(object b)
        {
            return ((Rectangle) b).BorderWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDefaultCellBorderColor(object b, object c)
        {
            ((Table) b).DefaultCellBorderColor = (BaseColor) c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBorderColor(object b, object c)
        {
            ((Rectangle) b).BorderColor = (BaseColor) c;
        }

        /// <summary>
        /// Border is a bit mask of Rectangle sides: TOP 1, BOTTOM 2, LEFT 4, RIGHT 8, so LEFT and
        /// RIGHT together give 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBorder(object b, int c)
        {
            ((Rectangle) b).Border = c;
        }

        /// <summary>
        /// The default cell is the template whose settings cells added later through AddCell take
        /// on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCell(object b)
        {
            return ((PdfPTable) b).DefaultCell;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellspacing(object b, float c)
        {
            ((Table) b).Cellspacing = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellpadding(object b, float c)
        {
            ((Table) b).Cellpadding = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidth(object b, float c)
        {
            ((Rectangle) b).Width = c;
        }

        /// <summary>
        /// 100 spans the full width between the margins; 50 uses half of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidthPercentage(object b, float c)
        {
            ((PdfPTable) b).WidthPercentage = c;
        }

        /// <summary>
        /// Span values count rows or columns a cell covers; each Cell adapter has a PdfPCell twin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellRowspan(object b, int c)
        {
            ((Cell) b).Rowspan = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPdfPCellRowspan(object b, int c)
        {
            ((PdfPCell) b).Rowspan = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellColspan(object b, int c)
        {
            ((Cell) b).Colspan = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPdfPCellColspan(object b, int c)
        {
            ((PdfPCell) b).Colspan = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellVerticalAlignment(object b, int c)
        {
            ((Cell) b).VerticalAlignment = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPdfPCellVerticalAlignment(object b, int c)
        {
            ((PdfPCell) b).VerticalAlignment = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellHorizontalAlignment(object b, int c)
        {
            ((Cell) b).HorizontalAlignment = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPdfPCellHorizontalAlignment(object b, int c)
        {
            ((PdfPCell) b).HorizontalAlignment = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundColor(object b, object c)
        {
            ((Rectangle) b).BackgroundColor = (BaseColor) c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellElements(object b)
        {
            return ((Cell) b).Elements;
        }

        /// <summary>
        /// Index must be within 0 to Count - 1 or ArgumentOutOfRangeException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItem(object b, int c)
        {
            return ((ArrayList) b)[c];
        }

        /// <summary>
        /// Removing shifts every later item down one place, so a loop removing at index i must not
        /// advance i afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveListItemAt(object b, int c)
        {
            ((ArrayList) b).RemoveAt(c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableCell(object b, object c)
        {
            ((Table) b).AddCell((Cell) c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBorderColor(object b)
        {
            return ((Rectangle) b).BorderColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBorder(object b)
        {
            return ((Rectangle) b).Border;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPaddingBottom(object b, float c)
        {
            ((PdfPCell) b).PaddingBottom = c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPaddingTop(object b, float c)
        {
            ((PdfPCell) b).PaddingTop = c;
        }

        /// <summary>
        /// Count of collected column widths, usable to size columns before SetWidths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetWidthCount(object b)
        {
            return ((List<float>) b).Count;
        }

        /// <summary>
        /// Adds columns to the older Table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddColumns(object b, int c)
        {
            ((Table) b).AddColumns(c);
        }

        /// <summary>
        /// The array gives relative widths, so {1, 3} makes the second column three times as wide
        /// as the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidths(object b, object c)
        {
            ((Table) b).Widths = (float[]) c;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetWidthPercentage(object b)
        {
            return ((PdfPTable) b).WidthPercentage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetPdfPTableSpacingBefore(object b)
        {
            return ((PdfPTable) b).SpacingBefore;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPdfPCell(object b, object c)
        {
            ((PdfPTable) b).AddCell((PdfPCell) c);
        }

        /// <summary>
        /// The bottom margin's y position, comparable to GetVerticalPosition to check remaining
        /// space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetDocumentBottom(object b)
        {
            return ((Document) b).Bottom;
        }

        /// <summary>
        /// string.IndexOf(string) compares culture-sensitively, and returns -1 when nothing is
        /// found and 0 for an empty search string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfString(object b, object c)
        {
            return ((string) b).IndexOf((string) c);
        }

        /// <summary>
        /// Searches from the start index; an index equal to the length returns -1, one beyond it
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object b, char c, int d)
        {
            return ((string) b).IndexOf(c, d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStyleValue(object b)
        {
            return ((StyleEntry) b).GetValue();
        }

        /// <summary>
        /// Returns a new string instance with the same characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CopyString(object b)
        {
            return string.Copy((string) b);
        }

        /// <summary>
        /// Finds the first of several delimiter characters from the start index, -1 if none occurs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfAny(object b, object c, int d)
        {
            return ((string) b).IndexOfAny((char[]) c, d);
        }

        /// <summary>
        /// An index outside the string throws IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetChar(object b, int c)
        {
            return ((string) b)[c];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceChar(object b, char c, char d)
        {
            return ((string) b).Replace(c, d);
        }

        /// <summary>
        /// Gives the exception's text for showing to the user, for example in ShowMessage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object b)
        {
            return ((Exception) b).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringErrorText()
        {
            return Resources.StringError;
        }

        private partial class StyleEntry
        {
            /// <summary>
            /// Read through the Name property, which GetStyleName uses.
            /// </summary>
            private string name;
            private string value;
            /// <summary>
            /// The nullable numeric fields let a null be told apart from an explicit 0.
            /// </summary>
            private int? number;
            private float? size;
            private float? indent;
            private float? spacing;
            /// <summary>
            /// Holds the font passed in through SetFont.
            /// </summary>
            private Font font;

            /// <summary>
            /// Exposes the name read-only; nothing outside the class can set it through this
            /// property.
            /// </summary>
            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return name; }
            }
        }
    }
}
