using System;
using System.Security;
using System.Windows;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.RtfRendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Security;
using SysMath = System.Math;
using MigraDocCore.Rendering;

namespace BraveRex.Reporting.rMigraDoc
{
	partial class Reporter
	{
		/// <summary>
		/// Scales both the font size and the measured text width before they are used as cell
		/// dimensions for the watermark grid.
		/// </summary>
		private const float MagicHeightFactor = 0.6912f;

		public static float AdditionLeadingPDF;
		private bool disposed;

		private Font defaultFont;

		// Used only for trial version watermarking
		private string _demoVersionString;

		/// <summary>
		/// When set, marks each watermark cell with its anchor, baseline and indices
		/// </summary>
		private static bool showWatermarkGrid;

		/// <summary>
		/// Fills the back of each page with highly spaced-out text
		/// </summary>
		/// <param name="b">Pdf document</param>
		/// <param name="c">Text content</param>
		/// <param name="d">Font</param>
		private void DrawWatermarkText(PdfDocument b, string c, Font d)
		{
			String text = c;
			XFontStyle fontStyle;
			XFont font;
			XFont infoFont;
			XStringFormat format;
			XBrush brush;
			XBrush brush1;
			XPen pen;
			PdfPages pages;
			PdfPage page;
			XGraphics gfx;
			XSize size;
			double textWidth, firstAngle, offsetAngle, pageDiag, fontSize, fontHeight, textLength, spacing, rowFactor;
			int cellHoriMax, rowVertMax, tb, tf;
			double tx, ty;
			String infoText;

			fontStyle = XFontStyle.Regular;
			if (d.Bold)
				fontStyle |= XFontStyle.Bold;
			if (d.Italic)
				fontStyle |= XFontStyle.Italic;
			if (d.Underline == Underline.Single)
				fontStyle |= XFontStyle.Underline;

			font = new XFont(d.Name, (double)d.Size, fontStyle);
			infoFont = new XFont(d.Name, 10d, fontStyle);

			format = new XStringFormat();
			format.Alignment = XStringAlignment.Near;
			format.LineAlignment = XLineAlignment.Near;

			brush = new XSolidBrush(XColor.FromArgb(255, 230, 230, 230));
			brush1 = new XSolidBrush(XColor.FromArgb(255, 0, 128, 255));
			pen = new XPen(XColor.FromArgb(255, 128, 0, 0));

			pages = b.Pages;

			foreach (PdfPage tempLoopVar_page in pages)
			{
				page = tempLoopVar_page;
				// Prepend places the watermark underneath the existing page content.
				gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Prepend);

				size = gfx.MeasureString(text, font);
				textWidth = size.Width;

				// Angle of the page diagonal from the horizontal. On A4 portrait (595 x 842 pt)
				// this is about 54.8 degrees.
				firstAngle = SysMath.Atan2(page.Height, page.Width);
				double angleToDegrees = 360 / (SysMath.PI * 2); //(180 / PI)
				double angleInDegrees = firstAngle * angleToDegrees;

				// Angle between the two page diagonals, pi - 2 * firstAngle. Row spacing is
				// divided by its sine below, so a square page gives sin(0) and an unbounded row
				// count.
				offsetAngle = SysMath.PI - firstAngle * 2;
				// Half the diagonal, so pageDiag * 2 is the full diagonal length the rotated grid
				// has to cover.
				pageDiag = SysMath.Sqrt(page.Height * page.Height + page.Width * page.Width) / 2.0; // center to corner distance

				fontSize = (double)d.Size;
				fontHeight = fontSize * MagicHeightFactor;
				textLength = textWidth * MagicHeightFactor;
				spacing = 1.7;
				// Reduces to spacing / 2 * tan(60 deg) + 1, about 2.47, so textLength cancels out.
				// Rows are about 2.47 font heights apart.
				rowFactor = textLength * spacing / 2 * SysMath.Tan(SysMath.PI / 3) / textLength + 1;

				// Cells needed along the diagonal, rounded up to an even number and halved,
				// because the loop below runs from -max to +max around the centre.
				cellHoriMax = (int)(pageDiag * 2 / (textLength * spacing) + 1);
				if (cellHoriMax % 2 != 0)
					cellHoriMax += 1;
				cellHoriMax = cellHoriMax / 2;

				// Same even-and-halve rule for rows. Each row is stretched by 1 / sin(offsetAngle)
				// to cover the slanted extent.
				rowVertMax = (int)(pageDiag * 2 / (fontHeight * rowFactor / SysMath.Sin(offsetAngle)) + 1);
				if (rowVertMax % 2 != 0)
					rowVertMax += 1;
				rowVertMax = rowVertMax / 2;

				// Rotate around the page centre so that the text runs along the diagonal
				gfx.TranslateTransform(page.Width / 2, page.Height / 2);
				// Negative angle makes the text rise from bottom-left to top-right.
				gfx.RotateTransform(-angleInDegrees);
				gfx.TranslateTransform(-(double)page.Width / 2, -(double)page.Height / 2);

				tb = -rowVertMax;
				while (tb < rowVertMax + 1)
				{
					tf = -cellHoriMax;

					while (tf < cellHoriMax + 1)
					{
						// Odd rows are shifted by half a cell, so the text is staggered in a brick
						// pattern.
						if (tb % 2 == 0)
							tx = 0 + textLength * spacing * tf;
						else
							tx = -(textLength * spacing / 2) + textLength * spacing * tf;

						ty = -fontHeight / 2 + fontHeight * rowFactor * tb;

						// Offsets are relative to the page centre. Because the transform rotates
						// about the centre, cell 0/0 sits on it.
						tx += page.Width / 2;
						ty += page.Height / 2;

						gfx.DrawString(text, font, brush, new XPoint(tx, ty), format);

						if (showWatermarkGrid)
						{
							gfx.DrawArc(pen, tx - 5, ty - 5, 10, 10, 0, 360);
							gfx.DrawLine(pen, new XPoint(tx, ty), new XPoint(tx + textWidth, ty));
							infoText = String.Format("{0}/{1}", tb, tf);
							gfx.DrawString(infoText, infoFont, brush1, new XPoint(tx + 10, ty - 10), format);
						}

						tf += 1;
					}

					tb += 1;
				}
			}
		}

		/// <summary>
		/// Returns the last section of the report
		/// </summary>
		public Section LastSection
		{
			get
			{
				// Returns null until CreateDocument has been called.
				if (this.mDocument == null) return null;
				return this.mDocument.LastSection;
			}
		}

		/// <summary>
		/// Adds a header to the report
		/// </summary>
		public void CreateHeader()
		{
			// Replaces any earlier header. The previous instance is not cleared.
			this.Header = new FooterOrHeader(this);
		}

		/// <summary>
		/// Adds a footer to the report
		/// </summary>
		public void CreateFooter()
		{
			this.Footer = new FooterOrHeader(this);
		}

		/// <summary>
		/// Clears the report headers and footers (if they exist)
		/// </summary>
		public void Clear()
		{
			if (this.Header != null) this.Header.Clear();
			if (this.Footer != null) this.Footer.Clear();
		}
	}
}
