/*
 * Declares the state of a class that works with iTextSharp paragraphs, tables and cells: report
 * references, stacks, layout floats, flags, buffers and counters. Most fields are private. Only
 * `currentReportSimple`, `pathToTemplate` and `Images` expose them, the last without a setter.
 */
using BraveRex.Controls.Viewers;
using iTextSharp.text;
using iTextSharp.text.html;
using iTextSharp.text.pdf;
using System.Collections;
using System.Collections.Generic;

namespace BraveRex.Reporting.rTextSharp
{
    public partial class CallbackParser
    {
        private ReportFactory reportInstance;

        // Hold onto a reference for the current report
        private Reporter currentReport;
        
        // A stack of currently open string replacement regions.
        private Stack<StringReplacer> stringReplacers;
        
        private eGenerate generateMode;

        private bool alternateFontMode = false;

        public static readonly string StaticImage;

        private static readonly char PreTableWrapper;

        // A private list of images built when parsing section generators.
        private List<string> _Images = new List<string>();

        /// <summary>
        /// Initialized at declaration, so this stack, like `_Images`, exists as soon as an instance
        /// is constructed.
        /// </summary>
        private Stack<AnchorPoint> stackPosition = new Stack<AnchorPoint>();

        /// <summary>
        /// Both fields are static, so one value is shared by every `CallbackParser` instance in the
        /// process rather than kept per parser.
        /// </summary>
        private static int runCounter;
        private static float lastPercentIncrease;
        /// <summary>
        /// Set to false explicitly, which matches the C# default for `bool` fields.
        /// </summary>
        private bool waitingForFirstHeader = false;
        private bool skipRecalculation = false;
        private bool deferRendering = false;
        private float layoutValue1;
        private float layoutValue2;
        private float layoutValue3;
        private float layoutValue4;
        private float layoutValue5;
        private bool layoutFlag = false;
        private float positionValue1;
        private float positionValue2;
        private float positionValue3;
        private float positionValue4;
        /// <summary>
        /// These stacks have no initializer, so each holds null until code assigns it; a push or
        /// pop before that throws `NullReferenceException`.
        /// </summary>
        private Stack<bool> boolStack1;
        private Stack<int> intStack;
        private Stack<string> stringStack;
        private Stack<bool> boolStack2;
        private bool inStoredProcedureSection = false;  // Currently in a stored procedure section
        private bool sectionFlag = false;

        private Paragraph currentParagraph;
        private Paragraph previousParagraph;

        private Table currentTable;
        private Table heldTable;

        private PdfPTable currentPdfTable;

        private float tableValue;

        private Paragraph paragraph1;
        private Paragraph paragraph2;
        private Paragraph paragraph3;
        private Paragraph paragraph4;

        private float measure1;
        private float measure2;
        private float measure3;
        private float measure4;

        private char[] charBuffer1;

        private int counter1;
        private int counter2;

        /// <summary>
        /// These lists are also declared without an initializer and start as null.
        /// </summary>
        private List<Cell> currentCells;
        private List<Cell> heldCells;
        private List<PdfPCell> pdfCells;

        private bool cellFlag1;
        private bool cellFlag2;
        private bool cellFlag3;
        private bool cellFlag4;

        private Cell currentCell;
        private Cell heldCell;
        private PdfPCell currentPdfCell;
        private List<float> columnWidths;

        private bool stateFlag1;
        private bool stateFlag2;
        private bool stateFlag3;

        private float offset1;
        private float offset2;

        private bool offsetFlag;

        private float extent1;
        private float extent2;

        private string textBuffer;
        private char[] charBuffer2;

        private Reporter simpleReport;
        private string templatePath;

        /// <summary>
        /// Reads and writes `simpleReport` directly with no checks, so null is accepted and stored.
        /// </summary>
        public Reporter currentReportSimple
        {
            get { return simpleReport; }
            set { simpleReport = value; }
        }

        public string pathToTemplate
        {
            // Pointer to the HTML template path
            get { return templatePath; }
            // Stores the value unchanged; no validation or normalization is done.
            set { templatePath = value; }
        }

        /// <summary>
        /// Returns the backing `_Images` list itself, not a copy, so entries a caller adds or
        /// removes are seen inside the parser; with no setter, outside code cannot replace the
        /// list.
        /// </summary>
        public List<string> Images
        {
            get { return _Images; }
        }
    }
}
