/*
 * Holds the columns of a report header or footer and turns them into a MigraDoc table. Each column
 * is a ColumnElement whose rows are StemElements. CreateColumn appends a column and returns its
 * position. Lookups reach the elements by column index, by alignment or by control mark.
 * GetAsTable sizes the table from the column count and the longest column, then fills text or
 * image cells. It also stretches a column holding a single element over every row and, unless
 * previewing, draws an outer frame. The owning Reporter decides whether this instance counts as
 * its header or its footer.
 */
using System;
using System.Collections;
using System.Windows;
using System.Collections.Generic;

using System.IO;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;

using MigraDocCore.Rendering;

using Color = MigraDocCore.DocumentObjectModel.Color;
using Font = MigraDocCore.DocumentObjectModel.Font;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;

namespace BraveRex.Reporting.rMigraDoc {
	#region FooterOrHeader

	public class FooterOrHeader : IEnumerable<ColumnElement> {
		#region Fields

		/// <summary>
		/// Columns in creation order; the index returned by CreateColumn is the position in this
		/// list.
		/// </summary>
		private List<ColumnElement> FColumns;
		
		private Reporter FOwner;
		private Font FFont;

		private float FPadding;
		private float FSpacing;

		private Color FDefaultCellBorderColor;
		private Color FBorderColor;
		private int FBorder;
		private float FBorderWidth;
		private float FWidth;
		#endregion

		#region IEnumerable<ColumnElement> Members

		public IEnumerator<ColumnElement> GetEnumerator() {
			foreach (ColumnElement item in FColumns)
				yield return item;
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		#endregion

		#region Columns (by index)

		public ColumnElement this[int i] {
			get { return FColumns[i]; }
		}

		/// <summary>
		/// The converter maps the enum value to a list position, so a column must already exist at
		/// that position or the list indexer throws ArgumentOutOfRangeException.
		/// </summary>
		public ColumnElement this[BraveRex.Data.Personalization.Alignment align] {
			get {
				BraveRex.Converters.EnumToIndexConverter converter = new BraveRex.Converters.EnumToIndexConverter();
				return FColumns[(int)converter.Convert(align, typeof(int), null, null)];
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Starts with a 7 pt font, padding and spacing of 0.5, white cell borders, a light grey
		/// frame colour, width 100 and border width 0.
		/// </summary>
		public FooterOrHeader(Reporter owner) {
			FColumns = new List<ColumnElement>();
			SnapPoint = new PointF();
			FOwner = owner;

			Font = new Font("Microsoft Sans Serif", Unit.FromPoint(7));
			Padding = .5f;
			Spacing = .5f;

			DefaultCellBorderColor = new Color(255, 255, 255);
			BorderColor = new Color(200, 200, 200);

			Whidth = 100f;
			BorderWidth = 0f;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Compares by reference with the owner's Header; any exception, such as from a null owner,
		/// is swallowed and yields false.
		/// </summary>
		public bool IsHeader() {
			try {
				bool self = FOwner.Header == this;
				if (self)
					return true;				
			} catch { }
			return false;
		}

		/// <summary>
		/// Same reference test as IsHeader, against the owner's Footer.
		/// </summary>
		public bool IsFooter() {
			try {
				bool self = FOwner.Footer == this;
				if (self)
					return true;
			} catch { }
			return false;
		}

		#region  Owner

		public Reporter Owner {
			get { return FOwner; }
		}
		#endregion

		#region create_column

		/// <summary>
		/// Returns the new column's index, so the first call returns 0, the second 1.
		/// </summary>
		public int CreateColumn() {
			FColumns.Add(new ColumnElement(this));

			return FColumns.Count - 1;
		}
		#endregion

		#region Count

		public int Count {
			get { return FColumns.Count; }
		}
		#endregion

		#region SnapPoint
		/// <summary>
		/// Starts at (0,0) and is not read anywhere in this class.
		/// </summary>
		public PointF SnapPoint {
			get;
			set;
		}
		#endregion

		#region Border
		public int Border {
			get { 
				return FBorder; 
			}
			set { 
				FBorder = value; 
			}
		}
		#endregion

		#region BorderWidth
		public float BorderWidth {
			get { 
				return FBorderWidth; 
			}
			set { 
				FBorderWidth = value; 
			}
		}
		#endregion

		#region  Font

		public Font Font {
			get { 
				return FFont; 
			}
			set { 
				FFont = value; 
			}
		}
		#endregion

		#region Padding

		/// <summary>
		/// Spacing of the surrounding cells
		/// </summary>
		public float Padding {
			get { 
				return FPadding; 
			}
			
			set { 
				FPadding = value; 
			}
		}
		#endregion

		#region Spacing

		/// <summary>
		/// Spacing between cells
		/// </summary>
		public float Spacing {
			get { 
				return FSpacing; 
			}
			set { FSpacing = value; }
		}
		#endregion

		#region DefaultCellBorderColor

		public Color DefaultCellBorderColor {
			get { return FDefaultCellBorderColor; }
			set { FDefaultCellBorderColor = value; }
		}

		#endregion

		#region BorderColor

		public Color BorderColor {
			get { return FBorderColor; }
			set { FBorderColor = value; }
		}

		#endregion

		#region StemElementes (by index)

		/// <summary>
		/// Get the element with the specified control mark.
		/// </summary>
		/// <param name="controlMark">Code element to search for</param>
		/// <returns>Instance of StemElement</returns>
		public StemElement this[string controlMark] {
			get {
				int column;
				int row;
				return FindStemByControlMark(controlMark, out column, out row);
			}
		}

		/// <summary>
		/// Find StemElement with a specific code
		/// </summary>
		/// <param name="controlMark">Control code</param>
		/// <param name="column">Index of the column (if found, otherwise -1)</param>
		/// <param name="row">Index of the row (if found, otherwise -1)</param>
		/// <returns>Instance of StemElement or null if not found</returns>
		public StemElement FindStemByControlMark(string controlMark, out int column, out int row) {
			// Set before the search so that a miss leaves both at -1.
			column = -1;
			row = -1;

			// Scans column by column, so when a mark repeats, the match in the lowest column and
			// then the lowest row wins.
			for (int col = 0; col < this.Count; col++) {
				for (int r = 0; r < this[col].Count; r++) {
					if (this[col][r].ControlMark == controlMark) {
						column = col;
						row = r;
						return this[col][r];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Delegates to the column and returns whatever its EraseElement returns.
		/// </summary>
		public StemElement EraseElement(int column, int row) {
			return this[column].EraseElement(row);
		}
		#endregion

		#region get_max_rows

		/// <summary>
		/// Returns the longest column's length, 0 when every column is empty and -1 when there are
		/// no columns; columns of 2, 3 and 1 elements give 3.
		/// </summary>
		public int GetMaxRows() {
			int row = 0;
			if (this.Count == 0)
				row = -1;
			else{
				foreach (ColumnElement column in this) {
					if (column.Count <= row)
						continue;

					row = column.Count;
				}
			}

			return row;
		}
		#endregion

		#region get_as_table
		/// <summary>
		/// Get a Table object with a heading
		/// </summary>
		/// <param name="tabWidth"></param>
		/// <returns></returns>
		public Table GetAsTable(double tabWidth) {
			return GetAsTable(tabWidth, true, false);
		}

		public Table GetAsTable(double tabWidth, bool isRTF) {
			return GetAsTable(tabWidth, isRTF, false);
		}

		public Table GetAsTable(double tabWidth, bool isRTF, bool isPreview) {
			int maxRow = GetMaxRows();
			// Each column gets a third of tabWidth whatever the column count, so with tabWidth 180
			// every column is 60 and four columns span 240.
			double avgColumnWhidth = tabWidth / 3;

			// Covers both no columns (-1) and only empty columns (0); callers get null instead of
			// an empty table.
			if (this.Count == 0 || maxRow <= 0)
				return null;

			Table tab = new Table();

			for (int i = 0; i < this.Count; i++)
				tab.AddColumn(avgColumnWhidth);

			for (int i = 0; i < maxRow; i++)
				tab.AddRow();

			// Top and bottom are assigned twice, and the later value 2 is kept, so every side ends
			// with padding 2.
			tab.BottomPadding = Padding;
			tab.TopPadding = Spacing;
			tab.BottomPadding = 2;
			tab.LeftPadding = 2;
			tab.TopPadding = 2;
			tab.RightPadding = 2;

			for (int column = 0; column < this.Count; column++) {
				for (int row = 0; row < maxRow; row++) {
					Cell cell = tab.Rows[row].Cells[column];
					bool merged = false;

					// outer frame of the table
					if (!isPreview) {
						if (column == 0) {
							cell.Borders.Left.Color = BorderColor;
							cell.Borders.Left.Width = 1;
						}
						if (column == this.Count - 1) {
							cell.Borders.Right.Color = BorderColor;
							cell.Borders.Right.Width = 1;
						}
						if (row == 0) {
							cell.Borders.Top.Color = BorderColor;
							cell.Borders.Top.Width = 1;
						}
						if (row == maxRow - 1) {
							cell.Borders.Bottom.Color = BorderColor;
							cell.Borders.Bottom.Width = 1;
						}
					}

					// Rows past this column's end stay blank; nulling the reference skips the
					// alignment step below for them.
					if (row >= this[column].Count) {
						cell = null;
					} else {
						if (this[column][row].Type == StemElement.ElementType.etText) {
							// only text
							string text = this[column][row].Text.Replace(Environment.NewLine, string.Empty);
							cell.AddParagraph(text);
						} else if (this[column][row].Type == StemElement.ElementType.etImage) {
							// image display
							byte[] res = null;
							// Bytes are read from ReportFactory.Images only when ImageStore
							// reports the path; a missing path or null entry leaves an empty
							// paragraph instead of an image.
							if (ImageStore.Contains(this[column][row].Path))
								res = ReportFactory.Images[this[column][row].Path];

							if (res == null) {
								cell.AddParagraph("");
							} else {
								int Size = res.Length;
								// The bytes are exposed through a memory resource URI, which both
								// the bitmap and the MigraDoc image are built from.
								Uri uri = CallbackParser.CreateMemoryResourceUri(res, Size);

								BitmapImage bi = new BitmapImage(uri);
								double width = bi.Width;
								double height = bi.Height;
								double dpiX = bi.DpiX;
								double dpiY = bi.DpiY;

								Image img = MemoryImage.CreateImage(uri);

								// For RTF output both axes are scaled by
								// CallbackParser.scaleImage.
								if (isRTF) {
									img.ScaleHeight = CallbackParser.scaleImage;
									img.ScaleWidth = CallbackParser.scaleImage;
								}

								Paragraph p = cell.AddParagraph();
								p.Add(img);
							}
						}

						// a single element of the column takes the whole height
						if (this[column].Count == 1 && maxRow > 1) {
							cell.MergeDown = maxRow - 1;
							merged = true;
						}
					}

					if (cell != null) {
						cell.Format.Alignment = this[column][row].HAlign;
						cell.VerticalAlignment = this[column][row].VAlign;
					}

					// A merged column stops after row 0; its top cell was not on the last row, so
					// the bottom frame goes on the last row's cell of that column.
					if (merged) {
						if (!isPreview) {
							Cell lastCell = tab.Rows[maxRow - 1].Cells[column];
							lastCell.Borders.Bottom.Color = BorderColor;
							lastCell.Borders.Bottom.Width = 1;
						}
						break;
					}
				}
			}

			return tab;
		}
		#endregion

		#region Clear

		/// <summary>
		/// Clears each column's contents before dropping the columns themselves, leaving Count at
		/// 0.
		/// </summary>
		public void Clear() {
			foreach (ColumnElement item in FColumns)
				item.Clear();

			FColumns.Clear();
		}
		#endregion
		#endregion

		#region Whidth
		/// <summary>
		/// Set to 100 by the constructor; nothing in this class reads it.
		/// </summary>
		public float Whidth {
			get { return FWidth; }
			set { FWidth = value; }
		}
		#endregion
	}
	#endregion

}
