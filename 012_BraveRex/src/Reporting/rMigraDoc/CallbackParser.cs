/*
 * Holds the state used to turn a Reporter into a MigraDoc document: the reporter references,
 * stacks for parse frames, conditions, indents, styles and visibility, and the table, row and cell
 * cursor and widths. Assigning currentReportSimple stores the reporter, builds a document from it
 * and hands that document to ProcessDocument. It stops early when the reporter or the built
 * document is null. The template path and the image list are exposed through plain properties.
 */
using BraveRex.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.RtfRendering;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Xml.Serialization;

namespace BraveRex.Reporting.rMigraDoc
{
	public partial class CallbackParser
	{
		private ReportFactory reportFactory;

		private Reporter reporter;

		private Stack<StringReplacer> replacerStack;

		private CallbackParser.eGenerate generateMode;

		private bool isGenerating;

		public Reporter currentReportSimple
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.previewReporter;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// The getter returns previewReporter, so the value is stored before any building;
				// a null value is still kept and then ends the setter with no document built.
				this.previewReporter = value;
				if (this.previewReporter == null)
				{
					return;
				}
				// A null result passes this cast and is caught by the check below, but a non-null
				// result of another type throws InvalidCastException here.
				Document document = (Document)BuildDocument(this.previewReporter);
				if (document == null)
				{
					return;
				}
				// Runs on each assignment of a non-null reporter that yields a document, including
				// reassigning the same reporter.
				ProcessDocument(document);
			}
		}

		public static readonly string StaticImage;

		public static readonly double scaleImage;

		private static readonly char separatorChar;

		private Reporter currentReport;

		private List<string> images;

		private Stack<CallbackParser.ParseFrame> parseFrames;

		private static int staticCounter;

		private static float defaultFontSize;

		private bool boldActive;

		private bool italicActive;

		private bool underlineActive;

		private float currentFontSize;

		private Stack<bool> conditionStack;

		private Stack<int> indentStack;

		private Stack<StyleEntry> styleStack;

		private Stack<bool> visibilityStack;

		private bool inTable;

		private bool inHeader;

		private Paragraph currentParagraph;

		private Paragraph previousParagraph;

		private Table currentTable;

		private Table parentTable;

		private float tableWidth;

		private char[] delimiters;

		private int columnIndex;

		private int rowIndex;

		private List<Cell> currentCells;

		private List<Cell> headerCells;

		private bool inCell;

		private bool inRow;

		private bool isHeaderRow;

		private bool isMergedCell;

		private Cell currentCell;

		private Cell previousCell;

		private Row currentRow;

		private Row headerRow;

		private List<float> columnWidths;

		private bool keepTogether;

		private bool repeatHeader;

		private bool borderVisible;

		private double imageScale;

		private string currentText;

		private char[] trimChars;

		private static int imageCounter;

		private string templatePath;

		public string pathToTemplate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.templatePath;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// No check is made, so null or empty paths are stored as given.
				this.templatePath = value;
			}
		}

		public List<string> Images
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns the list itself rather than a copy, so changes made by callers show up
				// in the parser's own list.
				return this.images;
			}
		}

	}
}
