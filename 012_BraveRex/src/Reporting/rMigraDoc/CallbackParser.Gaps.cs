using System;
using System.Collections.Generic;
using System.Globalization;
using BraveRex.Properties;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace BraveRex.Reporting.rMigraDoc
{
    /// <summary>
    /// Members of the MigraDoc parser that its fragments use and that no fragment declares: its
    /// constructor, the state of the element walk, and the names the fragments read them under.
    /// </summary>
    public partial class CallbackParser
    {
        /// <summary>Frame of an element that is open during the walk.</summary>
        private class ParseFrame
        {
        }

        private static int defaultFontStyle;
        private static char lineChar;

        private bool trackTags;
        private bool conditionalMode;
        private bool inStyleBlock;
        private bool skipParagraph;
        private bool paragraphContinued;
        private bool textWritten;
        private float maxFontSize;
        private Paragraph simpleParagraph;
        private Cell currentContainer;
        private Cell simpleContainer;
        private Stack<bool> dynamicScopeStack;
        private Stack<int> blockIndexStack;
        private Stack<string> blockNameStack;
        private Stack<bool> replacerPushedStack;
        private Reporter previewReporter;

        /// <summary>The reporter of the simple document, in the preview.</summary>
        public Reporter PreviewReporter { get { return currentReportSimple; } set { currentReportSimple = value; } }

        public CallbackParser(ReportFactory factory, Reporter report, StringReplacer replacer, eGenerate mode)
        {
            reportFactory = factory;
            reporter = report;
            currentReport = report;
            generateMode = mode;
            images = new List<string>();
            replacerStack = new Stack<StringReplacer>();
            if (replacer != null)
                replacerStack.Push(replacer);
            styleStack = new Stack<StyleEntry>();
            dynamicScopeStack = new Stack<bool>();
            dynamicScopeStack.Push(false);
            blockIndexStack = new Stack<int>();
            blockIndexStack.Push(-1);
            blockNameStack = new Stack<string>();
            blockNameStack.Push(string.Empty);
            replacerPushedStack = new Stack<bool>();
        }

        /// <summary>The decimal separator that number formats are brought to.</summary>
        private static string DecimalSeparator { get { return NumberFormatInfo.CurrentInfo.NumberDecimalSeparator; } }

        /// <summary>The separators a number format may hold instead of the current one.</summary>
        private static readonly char[] SeparatorChars = { '.', ',' };

        /// <summary>Width of the page between its margins, in points.</summary>
        private float pageWidth
        {
            get
            {
                Unit width, height;
                PageSetup.GetPageSize(currentReport.mPageFormat, out width, out height);
                PageSetup margins = currentReport.mPageSetup;
                return (float)(width.Point - margins.LeftMargin.Point - margins.RightMargin.Point);
            }
        }

        private static bool IsStartTag(HTMLElement node)
        {
            return node.IsStartElement;
        }

        private static bool IsEndTag(HTMLElement node)
        {
            return node.IsEndElement;
        }

        /// <summary>
        /// A condition holds when every string its element names is in the current block with a
        /// text.
        /// </summary>
        private bool EvaluateCondition(HTMLElement node)
        {
            if (!node.HasAttributes || replacerStack.Count == 0)
                return true;
            StringReplacer replacer = replacerStack.Peek();
            foreach (Pair<string, string> attribute in node)
            {
                if (!replacer.ContainsString(attribute.Second))
                    return false;
                ColoredString value = replacer[attribute.Second];
                if (value == null || string.IsNullOrEmpty(value.Text))
                    return false;
            }
            return true;
        }

        /// <summary>The trimmed value of one property of a style attribute, or null.</summary>
        private static string GetStyleValue(string style, string name)
        {
            string value = FindStyle(style, name);
            return value == null ? null : value.Trim();
        }

        /// <summary>Keeps the largest font size written into the current paragraph.</summary>
        private void TrackFont(Font font)
        {
            if (maxFontSize < (float)font.Size.Point)
                maxFontSize = (float)font.Size.Point;
        }

        private static string TagMismatchMessage()
        {
            return Resources.StringError;
        }

        private static string TagMismatchCaption()
        {
            return Resources.Error;
        }

        /// <summary>The report's document, created when it has none yet.</summary>
        private static object BuildDocument(Reporter report)
        {
            if (report.mDocument == null)
                report.CreateDocument();
            return report.mDocument;
        }

        /// <summary>Gives the document a section to write into.</summary>
        private static void ProcessDocument(Document document)
        {
            if (document.Sections.Count == 0)
                document.AddSection();
        }

        internal partial class StyleEntry
        {
            private string fontName;

            public string TagName { get { return name; } }

            public Font SelectedFont { get { return font; } }

            /// <summary>The style bits the factory's GetFont takes with the size.</summary>
            public int? SelectedFontColor { get { return fontStyle; } }

            public float? SelectedFontSize { get { return fontSize; } }

            public string SelectedFontName { get { return fontName; } }

            public int? GetFontStyle() { return fontStyle; }

            public void SetFontStyle(int? value) { fontStyle = value; }

            public float? GetFontSize() { return fontSize; }

            public void SetFontSize(float? value) { fontSize = value; }

            public void SetFontName(string value) { fontName = value; }

            public void SetFont(Font value) { font = value; }

            /// <summary>Appends text to the style's text.</summary>
            public void AppendText(string value) { text = text + value; }
        }
    }
}
