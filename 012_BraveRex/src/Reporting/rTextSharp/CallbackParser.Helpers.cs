using System;

using System.Windows;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BraveRex.Reporting.rTextSharp
{
    public partial class CallbackParser
    {
        #region Public Functions

        /// <summary>
        /// Get currently active position
        /// </summary>
        /// <returns>float number</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float GetPositionOnPDFPage(bool ensureNewLine)
        {
            PdfWriter writer;
            float     position;

            // Returns 0 when not generating PDF or when there is no writer, so callers get 0
            // rather than an exception.
            if (generateMode != eGenerate.egPDF)
                position = 0;
            else if (currentReport != null)
            {
                writer = currentReport.PDFWriter;

                position = writer.GetVerticalPosition(ensureNewLine);
            }
            else                    position = 0;
            
            return position;
        }

        /// <summary>
        /// Check if requested height fit on PDF page
        /// </summary>
        /// <returns>TRUE or FALSE</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool FitToPDFPage(float height)
        {
            bool fits;
            float position, bottom;

            fits = false;

            position = GetPositionOnPDFPage(true);

            // Without currentReport nothing fits, so the result stays
            // false.
            if (currentReport != null)
            {
                bottom = currentReport.PDFDocument.Bottom;
                // Vertical positions decrease down the page, so the free space is the current
                // position minus the bottom margin. For example, position 500 and bottom 36 leave
                // 464, so height 400 fits and height 464 does not, because the test is strict.
                fits = (position - bottom) > height;
            }
            return fits;
        }

        /// <summary>
        /// Get attribute value
        /// </summary>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FindStyle(string source, string what)
        {
            string value;
            int pos, startPos, endPos;

            // The result stays null when what does not occur in source.
            value = null;

            startPos = source.IndexOf(what);
            
            if (startPos != -1)
            {
                endPos = source.IndexOf(';', startPos);
                if (endPos != -1)
                {
                    // The + 1 skips one separator character after the name. For example,
                    // "font-size:12;color:red" searched for "font-size" gives startPos 0, pos 10,
                    // endPos 12, and so "12". Only the first occurrence of what is used, and the
                    // value is not trimmed.
                    pos = startPos + what.Length + 1;

                    value = source.Substring(pos, endPos - pos);
                }
                else
                {
                    // Without a trailing ';', the value runs to the end of source.
                    pos = startPos + what.Length + 1;

                    value = source.Substring(pos, source.Length - pos);
                }
            }
            return value;
        }
        #endregion #Public Functions

        #region Private Functions

        /// <summary>
        /// Get current text style from parser stack
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Font GetCurrentFont()
        {
            Font           font;
            bool           styleFound, sizeFound;
            int            style;
            float          size;
            Nullable<float> itemSize;
            Nullable<int>   itemStyle;

            font = null;

            if (styleStack.Count > 0)
            {
                styleFound = false;
                sizeFound = false;
                style = 0;
                size = DefaultFontSize;

                // Walks the stack in enumeration order. Style and size are taken from the first
                // items that supply them.
                foreach (StyleEntry item in styleStack)
                {
                    if (item.SelectedFont != null)
                    {
                        // An item carrying a whole font is used unchanged only if nothing has been
                        // found yet. Otherwise it fills the missing parts and the walk stops.
                        if ((!styleFound) && (!sizeFound))
                        {
                            font = item.SelectedFont;
                            break;
                        }

                        if (!styleFound)
                        {
                            styleFound = true;
                            style = item.SelectedFont.Style;
                        }

                        if (!sizeFound)
                        {
                            sizeFound = true;
                            size = item.SelectedFont.Size;
                        }
                        break;
                    }

                    if (!styleFound)
                    {
                        itemStyle = item.GetStyle();
                        if (itemStyle != null)
                        {
                            style = itemStyle.Value;
                            styleFound = true;
                        }
                    }

                    if (!sizeFound)
                    {
                        itemSize = item.GetSize();
                        if (itemSize != null)
                        {
                            size = itemSize.Value;
                            sizeFound = true;
                        }
                    }

                    if (styleFound && sizeFound)
                        break;
                }

                // The font is built from the collected size and style. A part that was never found
                // keeps its starting value.
                if (font == null)
                    font = reportInstance.GetFont(size, style);
            }

            // An empty stack uses the default size and DefaultFontStyle.
            if (font == null)
                font = reportInstance.GetFont(DefaultFontSize, DefaultFontStyle);

            return font;
        }

        /// <summary>
        /// Get current font size from parser stack
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float GetCurrentFontSize()
        {
            float size;

            size = DefaultFontSize; 
            // The first item that has either a font or its own size decides the size. An empty
            // stack keeps the default.
            foreach (StyleEntry item in styleStack)
            {
                if (item.SelectedFont == null)
                {
                    var itemSize = item.GetSize();

                    if (itemSize != null)
                    {
                        size = (float)itemSize;

                        break;
                    }
                }
                else
                {
                    size = item.SelectedFont.Size;
                    
                    break;
                }
            }

            return size;
        }
        
        /// <summary>
        /// Create value for decimal format
        /// </summary>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReductionDecimalFormat(string input)
        {
            string format;
            int position, count;
            
            format = input;

            format = format.Trim();

            // A format that already contains DecimalSeparator is returned only
            // trimmed. An empty format skips the loop and comes back empty.
            if (format.IndexOf(DecimalSeparator) == -1)
            {
                position = 0;
                count = 0;

                // Counts leading characters found in SeparatorChars. If
                // IndexOfAny returns -1, position becomes 0, which differs from count, so the loop
                // also stops there. If every character is in the set, position equals count at the
                // end and the format is left as is.
                while (position < format.Length)
                {
                    position = format.IndexOfAny(SeparatorChars, position);
                    position += 1;
                    count += 1;

                    if (position != count)
                        break;
                }

                // The first character that breaks the run of leading characters from
                // SeparatorChars is taken as the format's decimal separator,
                // and every occurrence of it is replaced with the first character of
                // DecimalSeparator.
                if (position != count)
                    format = format.Replace(format[count - 1], DecimalSeparator[0]);
            }
            return format;
        }

        /// <summary>
        /// Safe convert string to a float number
        /// </summary>
        /// <returns>float number</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float StrToFloat(string input)
        {
            float result;

            result = 0;

            try
            {
                // Convert.ToSingle parses with the current culture and returns 0 for null.
                result = Convert.ToSingle(input);
            }
            catch (Exception ex)
            {
                // Bad input shows a message box and the method still returns 0, so callers cannot
                // tell a failure from a real zero.
                MessageBox.Show(ex.Message, GetErrorCaption(), MessageBoxButton.OK);
            }

            return result;
        }

        #endregion #Private functions
    }
}
