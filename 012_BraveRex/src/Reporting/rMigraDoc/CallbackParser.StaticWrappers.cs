/*
 * Thin static wrappers, each forwarding to a single property, method or operator on MigraDocCore
 * objects, .NET strings and collections, or the program's own types such as StringReplacer,
 * HTMLElement, StyleEntry and ImageStore. Callers elsewhere in CallbackParser go through these
 * one-line calls instead of touching the objects directly. The wrappers keep no state of their own
 * and add no checks, so every exception from the wrapped member reaches the caller unchanged. The
 * static constructor fills the class's shared static fields once, before any static member of
 * CallbackParser is first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using BraveRex.Common;
using BraveRex.Properties;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

namespace BraveRex.Reporting.rMigraDoc
{
    public partial class CallbackParser
    {
        /// <summary>
        /// Runs once per application domain, before the first access to any static member of
        /// CallbackParser, so every parse sees these starting values.
        /// </summary>
        static CallbackParser()
        {
            // Loads the resource once and keeps it in a static field, so later reads do not fetch
            // the resource again.
            StaticImage = Resources.StaticImageRes;
            // Fixed ratio of 1000 to 740, about 1.351, computed in double arithmetic.
            scaleImage = 1000.0 / 740.0;
            lineChar = '_';
            // Zero is the starting font style.
            defaultFontStyle = 0;
            defaultFontSize = 10f;
            // Shared counter that starts at zero; being static, one counter serves every
            // CallbackParser instance in the process.
            imageCounter = 0;
        }

        #region CallbackOfCallbackParser Methods
        /// <summary>
        /// Reads the culture of the calling thread at the moment of the call, so a thread that
        /// changes its culture gets a different answer on the next call.
        /// </summary>
        internal static System.Globalization.CultureInfo GetCurrentCulture()
        {
            return System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Chained with GetCurrentCulture and GetNumberDecimalSeparator, this yields the current
        /// culture's decimal separator, for example "," under a German culture and "." under the
        /// invariant culture.
        /// </summary>
        internal static System.Globalization.NumberFormatInfo GetNumberFormat(System.Globalization.CultureInfo pCulture)
        {
            return pCulture.NumberFormat;
        }

        internal static string GetNumberDecimalSeparator(System.Globalization.NumberFormatInfo pNumberFormat)
        {
            return pNumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// Fills pArray from the static data behind the field handle; the array's element type and
        /// length must fit that data, or the runtime throws.
        /// </summary>
        internal static void InitializeArray(Array pArray, RuntimeFieldHandle pFieldHandle)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.InitializeArray(pArray, pFieldHandle);
        }

        internal static bool IsSimpleReportGet(StringReplacer pStringReplacer)
        {
            return pStringReplacer.IsSimpleReport;
        }

        internal static MigraDocCore.DocumentObjectModel.Document GetMDocument(Reporter pReporter)
        {
            return pReporter.mDocument;
        }

        internal static Section GetLastSection(Document pDocument)
        {
            return pDocument.LastSection;
        }

        internal static Section AddSection(Document pDocument)
        {
            return pDocument.AddSection();
        }

        internal static PageSetup GetDefaultPageSetup(Document pDocument)
        {
            return pDocument.DefaultPageSetup;
        }

        internal static Unit GetPageWidth(PageSetup pPageSetup)
        {
            return pPageSetup.PageWidth;
        }

        /// <summary>
        /// Uses MigraDocCore's explicit conversion from Unit to float, so the width becomes a plain
        /// number for float arithmetic.
        /// </summary>
        internal static float GetPageWidthFloat(Unit pPageWidth)
        {
            return (float)pPageWidth;
        }

        internal static Unit GetRightMargin(PageSetup pPageSetup)
        {
            return pPageSetup.RightMargin;
        }

        internal static bool IsStartElement(HTMLElement pHTMLElement)
        {
            return pHTMLElement.IsStartElement;
        }

        internal static string GetName(HTMLElement pHTMLElement)
        {
            return pHTMLElement.Name;
        }

        /// <summary>
        /// String == compares characters ordinally and accepts null: two nulls are equal, and null
        /// never equals "".
        /// </summary>
        internal static bool IsEqualString(string pFirst, string pSecond)
        {
            return pFirst == pSecond;
        }

        internal static int GetStackCount(Stack<CallbackParser.StyleEntry> pFormatStack)
        {
            return pFormatStack.Count;
        }

        internal static bool HasAttributes(HTMLElement pHTMLElement)
        {
            return pHTMLElement.HasAttributes;
        }

        /// <summary>
        /// Returns object rather than a typed style, so callers must cast the result of FindStyle.
        /// </summary>
        internal static object GetStyle(string Name, string Value)
        {
            return CallbackParser.FindStyle(Name, Value);
        }

        internal static Paragraph AddParagraph(Section pSection)
        {
            return pSection.AddParagraph();
        }

        /// <summary>
        /// Overload that takes a Reporter instead of a Document; the argument type decides which
        /// GetLastSection runs.
        /// </summary>
        internal static Section GetLastSection(Reporter pReporter)
        {
            return pReporter.LastSection;
        }

        internal static Paragraph AddParagraphInCell(Cell pCell)
        {
            return pCell.AddParagraph();
        }

        internal static FormattedText AddFormattedText(Paragraph pParagraph, string Content, Font Format)
        {
            return pParagraph.AddFormattedText(Content, Format);
        }

        internal static int LengthGet(string Str)
        {
            return Str.Length;
        }

        /// <summary>
        /// Takes a count, not an end index: "abcdef" with Start 2 and Count 3 gives "cde"; if Start
        /// plus Count exceeds the length, Substring throws ArgumentOutOfRangeException.
        /// </summary>
        internal static string SubstringGet(string Str, int Start, int Count)
        {
            return Str.Substring(Start, Count);
        }

        /// <summary>
        /// Int32.Parse throws FormatException on text that does not fit Style and OverflowException
        /// outside the int range; with NumberStyles.HexNumber, "1F" gives 31.
        /// </summary>
        internal static int ParseInt(string Number, System.Globalization.NumberStyles Style)
        {
            return Int32.Parse(Number, Style);
        }

        /// <summary>
        /// Must return true before GetCurrent is read; once it returns false the enumeration is
        /// over.
        /// </summary>
        internal static bool MoveNext(System.Collections.IEnumerator pIEnumerator)
        {
            return pIEnumerator.MoveNext();
        }

        internal static void Dispose(System.IDisposable pIDisposable)
        {
            pIDisposable.Dispose();
        }

        /// <summary>
        /// Forwards to PdfDocumentRenderer to measure the text with the given section and font; X
        /// and Y of the returned point carry the two dimensions.
        /// </summary>
        internal static System.Windows.Point GetTextDimension(Section pSection, Font pFont, string Content)
        {
            return PdfDocumentRenderer.GetTextDimension(pSection, pFont, Content);
        }

        internal static ParagraphFormat GetFormat(Paragraph pParagraph)
        {
            return pParagraph.Format;
        }

        internal static void SetAlignment(ParagraphFormat pParagraphFormat, ParagraphAlignment Alignment)
        {
            pParagraphFormat.Alignment = Alignment;
        }

        /// <summary>
        /// Despite its name, this appends the given text to the style entry rather than inserting a
        /// break object.
        /// </summary>
        internal static void AddBreak(CallbackParser.StyleEntry pFormatStack, string HTMLText)
        {
            pFormatStack.AppendText(HTMLText);
        }

        /// <summary>
        /// Goes through the class's StrToFloat rather than float.Parse.
        /// </summary>
        internal static float ParseFloat(string pStr)
        {
            return StrToFloat(pStr);
        }

        /// <summary>
        /// Sets the font on the given entry itself; it does not push onto any stack.
        /// </summary>
        internal static void PushFont(CallbackParser.StyleEntry pFormatStack, Font Font)
        {
            pFormatStack.SetFont(Font);
        }

        internal static MigraDocCore.DocumentObjectModel.Unit GetSize(Font pFont)
        {
            return pFont.Size;
        }

        internal static Font GetClone(Font pFont)
        {
            return pFont.Clone();
        }

        internal static StringReplacer GetDynamicBlockByName(StringReplacer pStringReplacer, string Name)
        {
            return pStringReplacer.GetDynamicBlockByName(Name);
        }

        internal static StringReplacer GetDynamicBlockByNum(StringReplacer pStringReplacer, int pos)
        {
            return pStringReplacer.GetDynamicBlockByNum(pos);
        }

        internal static bool ContainsString(StringReplacer pStringReplacer, string Name)
        {
            return pStringReplacer.ContainsString(Name);
        }

        internal static ColoredString GetString(StringReplacer pStringReplacer, string Name)
        {
            return pStringReplacer[Name];
        }

        internal static string GetText(ColoredString pColoredString)
        {
            return pColoredString.Text;
        }

        /// <summary>
        /// A null part is treated as empty by string concatenation, so ("a", null, "b") gives "ab".
        /// </summary>
        internal static string ConcatenateStrings(string Str, string Txt, string subStr)
        {
            return Str + Txt + subStr;
        }

        /// <summary>
        /// String.Replace swaps every occurrence, compared ordinally; a null or empty Old throws.
        /// </summary>
        internal static string ReplaceInternal(string Str, string Old, string New)
        {
            return Str.Replace(Old, New);
        }

        internal static int GetColor(ColoredString pColoredString)
        {
            return pColoredString.Color;
        }

        internal static void SetColor(Font pFont, MigraDocCore.DocumentObjectModel.Color Color)
        {
            pFont.Color = Color;
        }

        internal static DocumentElements GetElements(Section pSection)
        {
            return pSection.Elements;
        }

        /// <summary>
        /// One counter serves every DocumentObjectCollection subclass, including the section
        /// elements and cell elements returned by the getters here.
        /// </summary>
        internal static int GetCount(DocumentObjectCollection pDocumentObjectCollection)
        {
            return pDocumentObjectCollection.Count;
        }

        /// <summary>
        /// Index must lie from 0 to GetCount minus 1.
        /// </summary>
        internal static DocumentObject GetItemIndex(DocumentElements pDocumentElements, int Index)
        {
            return pDocumentElements[Index];
        }

        internal static void RemoveObjectAt(DocumentObjectCollection pDocumentObjectCollection, int Index)
        {
            pDocumentObjectCollection.RemoveObjectAt(Index);
        }

        internal static MigraDocCore.DocumentObjectModel.Color GetFontColor(Font pFont)
        {
            return pFont.Color;
        }

        /// <summary>
        /// Trim removes white space at both ends only, so "  a b  " becomes "a b".
        /// </summary>
        internal static string TrimGet(string pStr)
        {
            return pStr.Trim();
        }

        internal static void SetFirstLineIndent(ParagraphFormat pParagraphFormat, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pParagraphFormat.FirstLineIndent = Value;
        }

        /// <summary>
        /// Float overload; ToUnit(double) further down does the same for doubles, and the
        /// argument's static type picks between them.
        /// </summary>
        internal static MigraDocCore.DocumentObjectModel.Unit ToUnit(float Number)
        {
            return (MigraDocCore.DocumentObjectModel.Unit)Number;
        }

        internal static void SetLeftIndent(ParagraphFormat pParagraphFormat, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pParagraphFormat.LeftIndent = Value;
        }

        internal static void SetRightIndent(ParagraphFormat pParagraphFormat, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pParagraphFormat.RightIndent = Value;
        }

        internal static void SetSpaceBefore(ParagraphFormat pParagraphFormat, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pParagraphFormat.SpaceBefore = Value;
        }

        internal static void SetSpaceAfter(ParagraphFormat pParagraphFormat, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pParagraphFormat.SpaceAfter = Value;
        }

        internal static string GetReplacementImage(StringReplacer pStringReplacer, string Name)
        {
            return pStringReplacer.GetReplacementImage(Name);
        }

        /// <summary>
        /// A static check on the ImageStore type itself, while GetImage reads an instance obtained
        /// from GetReportImages.
        /// </summary>
        internal static bool Contains(string Name)
        {
            return ImageStore.Contains(Name);
        }

        internal static ImageStore GetReportImages()
        {
            return ReportFactory.Images;
        }

        internal static byte[] GetImage(ImageStore pImages, string Name)
        {
            return pImages[Name];
        }

        /// <summary>
        /// Hands the bytes and a size to CreateMemoryResourceUri, which turns them into a Uri for
        /// the image.
        /// </summary>
        internal static Uri CreateMemoryResourceUriInternal(byte[] Data, int Size)
        {
            return CreateMemoryResourceUri(Data, Size);
        }

        internal static Image GetImageClone(Image pImage)
        {
            return pImage.Clone();
        }

        internal static System.Windows.Point GetImageSize(Section pSection, MigraDocCore.DocumentObjectModel.DocumentObject pImage)
        {
            return PdfDocumentRenderer.GetObjDimension(pSection, pImage);
        }

        /// <summary>
        /// ScaleHeight and ScaleWidth are factors on the image's own size: 1.0 keeps it, 0.5 halves
        /// it; setting one does not change the other.
        /// </summary>
        internal static void AssignScaleHeight(Image pImage, double Value)
        {
            pImage.ScaleHeight = Value;
        }

        internal static void AssignScaleWidth(Image pImage, double Value)
        {
            pImage.ScaleWidth = Value;
        }

        internal static void AddImage(Paragraph pParagraph, Image pImage)
        {
            pParagraph.Add(pImage);
        }

        internal static void AddImageToTableCell(Cell pCell, Image pImage)
        {
            pCell.Add(pImage);
        }

        /// <summary>
        /// Unlike ParseInt, Convert.ToInt32 returns 0 for a null string; "" or non-digit text still
        /// throws FormatException, and the current culture governs parsing.
        /// </summary>
        internal static int ConvertToInt(string Str)
        {
            return Convert.ToInt32(Str);
        }

        /// <summary>
        /// True for both null and "", so callers cannot tell the two apart from this result.
        /// </summary>
        internal static bool IsNullOrEmpty(string Str)
        {
            return String.IsNullOrEmpty(Str);
        }

        internal static bool IsEndElement(HTMLElement pHTMLElement)
        {
            return pHTMLElement.IsEndElement;
        }

        internal static ParagraphElements GetElementsInternal(MigraDocCore.DocumentObjectModel.Paragraph pParagraph)
        {
            return pParagraph.Elements;
        }

        internal static DocumentObject GetParagraphElement(ParagraphElements pParagraphElements, int Index)
        {
            return pParagraphElements[Index];
        }

        internal static ParagraphElements GetFormattedTextElements(FormattedText pFormattedText)
        {
            return pFormattedText.Elements;
        }

        internal static char GetChar(Character pCharacter)
        {
            return pCharacter.Char;
        }

        internal static Character AddCharacter(ParagraphElements pParagraphElements, char C)
        {
            return pParagraphElements.AddCharacter(C);
        }

        internal static string GetCurrentText(CallbackParser.StyleEntry pFormatStack)
        {
            return pFormatStack.Text;
        }

        /// <summary>
        /// Ordinal comparison, the negation of IsEqualString: two nulls count as equal, so this
        /// returns false for them.
        /// </summary>
        internal static bool IsDifferentString(string pLastString, string pLastSoftLineBreak)
        {
            return pLastString != pLastSoftLineBreak;
        }

        /// <summary>
        /// Both message getters read resource strings, so the text follows the resource culture in
        /// effect.
        /// </summary>
        internal static string GetWrongParseOperation()
        {
            return Resources.WrongParseOperation;
        }

        internal static string GetParseError()
        {
            return Resources.ParseError;
        }

        internal static Table AddTable(Section pSection)
        {
            return pSection.AddTable();
        }

        internal static MigraDocCore.DocumentObjectModel.Unit ToUnit(double Number)
        {
            return (MigraDocCore.DocumentObjectModel.Unit)Number;
        }

        /// <summary>
        /// The four padding setters are independent; each sets one side of the table's cell padding
        /// and leaves the others as they were.
        /// </summary>
        internal static void SetRightPadding(MigraDocCore.DocumentObjectModel.Tables.Table pTable, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pTable.RightPadding = Value;
        }

        internal static void SetLeftPadding(MigraDocCore.DocumentObjectModel.Tables.Table pTable, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pTable.LeftPadding = Value;
        }

        internal static void SetTopPadding(MigraDocCore.DocumentObjectModel.Tables.Table pTable, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pTable.TopPadding = Value;
        }

        internal static void SetBottomPadding(MigraDocCore.DocumentObjectModel.Tables.Table pTable, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pTable.BottomPadding = Value;
        }

        internal static MigraDocCore.DocumentObjectModel.Borders GetBorders(MigraDocCore.DocumentObjectModel.Tables.Table pTable)
        {
            return pTable.Borders;
        }

        /// <summary>
        /// Sets the gap between the border lines and the content, which is separate from the border
        /// width set by SetWidth.
        /// </summary>
        internal static void SetDistance(MigraDocCore.DocumentObjectModel.Borders pBorders, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pBorders.Distance = Value;
        }

        internal static ParagraphFormat GetTableFormat(MigraDocCore.DocumentObjectModel.Tables.Table pTable)
        {
            return pTable.Format;
        }

        /// <summary>
        /// List.Clear empties the list but keeps its capacity, so refilling it to the same size
        /// does not reallocate.
        /// </summary>
        internal static void ClearCells(List<MigraDocCore.DocumentObjectModel.Tables.Cell> pListCell)
        {
            pListCell.Clear();
        }

        internal static void ClearFloats(List<float> pListFloat)
        {
            pListFloat.Clear();
        }

        internal static Row AddRow(Table TableCurrent)
        {
            return TableCurrent.AddRow();
        }

        internal static void SetWidth(MigraDocCore.DocumentObjectModel.Borders pBorders, MigraDocCore.DocumentObjectModel.Unit Value)
        {
            pBorders.Width = Value;
        }

        internal static void SetVisible(MigraDocCore.DocumentObjectModel.Borders pBorders, bool Value)
        {
            pBorders.Visible = Value;
        }

        /// <summary>
        /// MigraDocCore counts additional rows here: 0 spans one row, 1 makes the cell span two,
        /// and SetMergeRight counts additional columns the same way.
        /// </summary>
        internal static void SetMergeDown(MigraDocCore.DocumentObjectModel.Tables.Cell pCell, int Value)
        {
            pCell.MergeDown = Value;
        }

        internal static void SetMergeRight(MigraDocCore.DocumentObjectModel.Tables.Cell pCell, int Value)
        {
            pCell.MergeRight = Value;
        }

        internal static void SetVerticalAlignment(MigraDocCore.DocumentObjectModel.Tables.Cell pCell, MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment pVerticalAlignment)
        {
            pCell.VerticalAlignment = pVerticalAlignment;
        }

        internal static ParagraphFormat GetCellFormat(MigraDocCore.DocumentObjectModel.Tables.Cell pCell)
        {
            return pCell.Format;
        }

        internal static void SetShadingColor(MigraDocCore.DocumentObjectModel.Shading pShading, MigraDocCore.DocumentObjectModel.Color Value)
        {
            pShading.Color = Value;
        }

        /// <summary>
        /// Shading is reached through a ParagraphFormat such as the one from GetCellFormat, and
        /// SetShadingColor then sets its color.
        /// </summary>
        internal static MigraDocCore.DocumentObjectModel.Shading GetShading(ParagraphFormat pParagraphFormat)
        {
            return pParagraphFormat.Shading;
        }

        internal static DocumentElements GetCellElements(MigraDocCore.DocumentObjectModel.Tables.Cell pCell)
        {
            return pCell.Elements;
        }

        /// <summary>
        /// Returns a non-generic enumerator, so items come back as object from GetCurrent and must
        /// be cast to the expected DocumentObject type.
        /// </summary>
        internal static System.Collections.IEnumerator GetEnumerator(MigraDocCore.DocumentObjectModel.DocumentObjectCollection pDocumentObjectCollection)
        {
            return pDocumentObjectCollection.GetEnumerator();
        }

        internal static object GetCurrent(System.Collections.IEnumerator pIEnumerator)
        {
            return pIEnumerator.Current;
        }

        internal static MigraDocCore.DocumentObjectModel.Tables.Cells GetCells(MigraDocCore.DocumentObjectModel.Tables.Row pRow)
        {
            return pRow.Cells;
        }

        /// <summary>
        /// Index is zero-based and must be below the row's cell count, which matches the table's
        /// column count.
        /// </summary>
        internal static Cell GetCellByIndex(MigraDocCore.DocumentObjectModel.Tables.Cells pCells, int Index)
        {
            return pCells[Index];
        }

        /// <summary>
        /// The clone comes back typed as object and needs a cast before it can go to AddObject.
        /// </summary>
        internal static object Clone(DocumentObject gluon)
        {
            return gluon.Clone();
        }

        /// <summary>
        /// Appends at the end of the collection, after any existing elements.
        /// </summary>
        internal static void AddObject(DocumentObjectCollection pDocumentObjectCollection, DocumentObject pDocumentObject)
        {
            pDocumentObjectCollection.Add(pDocumentObject);
        }

        internal static int GetMergeDown(Cell pCell)
        {
            return pCell.MergeDown;
        }

        internal static int GetMergeRight(Cell pCell)
        {
            return pCell.MergeRight;
        }
        #endregion
    }
}
