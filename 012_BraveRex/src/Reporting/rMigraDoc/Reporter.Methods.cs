using System.IO;
using System.Windows;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using MigraDocCore.RtfRendering;
using MigraDocCore.DocumentObjectModel.Shapes;

using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf.Security;

namespace BraveRex.Reporting.rMigraDoc
{
	partial class Reporter
	{
		/// <summary>
		/// Creates a MigraDoc document for rendering
		/// </summary>
		/// <returns>True if the document was successfully initialised, otherwise False</returns>
		public bool CreateDocument()
		{
			// The method always returns true. Failures surface as exceptions instead.
			bool returnValue = false;

			// Create a new MigraDoc document
			this.mDocument = new Document();

			// Copies only format and margins from mPageSetup. The Reporter's own TopMargin and
			// similar margin properties are not used here.
			this.mDocument.DefaultPageSetup.PageFormat = this.mPageSetup.PageFormat;
			this.mDocument.DefaultPageSetup.TopMargin = this.mPageSetup.TopMargin;
			this.mDocument.DefaultPageSetup.LeftMargin = this.mPageSetup.LeftMargin;
			this.mDocument.DefaultPageSetup.RightMargin = this.mPageSetup.RightMargin;
			this.mDocument.DefaultPageSetup.BottomMargin = this.mPageSetup.BottomMargin;
			// The report's font is the document's text style, and the parser writes into the
			// document's last section.
			this.mDocument.Styles[StyleNames.Normal].Font = this.Font.Clone();
			this.mDocument.AddSection();

			// A new Document is created on every call, so calling this again discards earlier
			// content.
			this.IsInitialised = true;

			returnValue = true;

			return returnValue;
		}

		/// <summary>
		/// Save the report to PDF at the location specified
		/// </summary>
		/// <param name="path">File system path to save to</param>
		/// <returns>True if the document exports successfully, else False</returns>
		public bool RenderPDF(string path)
		{
			bool returnValue = false;

			var pdfRenderer = new PdfDocumentRenderer(unicode: this.Unicode, fontEmbedding: this.Embedding);

			// Set the MigraDoc document
			pdfRenderer.Document = this.mDocument;
			// The PDF must be rendered before PdfDocument can be modified or saved.
			pdfRenderer.RenderDocument();

			var appType = Workspace.GetApplicationType();

			// Full versions save the document without watermark or restrictions
			var isOk = true;
			// Restrictions apply only in the two demo modes. Every other application type saves
			// the unmodified PDF.
			if (appType == AppType.EC2RC && Workspace.IsEC2DemoMode)
				isOk = false;
			else if (appType == AppType.EC3SC)
				isOk = !Workspace.IsEC3DemoMode;

			if (!isOk)
			{
				// Cloned so that the size change does not alter the shared default font.
				var captionFont = this.defaultFont.Clone();
				captionFont.Size = 60;

				var pdfDocument = pdfRenderer.PdfDocument;

				// Drawn before saving, onto every page already produced by the renderer.
				DrawWatermarkText(pdfDocument, this.DemoVersionString, captionFont);

				//---- Security Settings ----
				if (this.OwnerPassword != null)
					pdfDocument.SecuritySettings.OwnerPassword = this.OwnerPassword;

				// Null leaves the setting at the library default. A non-null empty string is still
				// assigned.
				if (this.UserPassword != null)
					pdfDocument.SecuritySettings.UserPassword = this.UserPassword;

				if (pdfDocument.SecuritySettings != null)
				{
					pdfDocument.SecuritySettings.PermitAnnotations = false;
					pdfDocument.SecuritySettings.PermitAssembleDocument = false;
					pdfDocument.SecuritySettings.PermitExtractContent = false;
					pdfDocument.SecuritySettings.PermitFormsFill = false;
					// Printing stays allowed. Editing, extraction, form filling, assembly and
					// annotations are blocked.
					pdfDocument.SecuritySettings.PermitFullQualityPrint = true;
					pdfDocument.SecuritySettings.PermitModifyDocument = false;
					pdfDocument.SecuritySettings.PermitPrint = true;
				}
			}

			// Save the document
			pdfRenderer.PdfDocument.Save(path);

			returnValue = true;

			return returnValue;
		}

		/// <summary>
		/// Save the report to PDF via a stream
		/// </summary>
		/// <param name="stream">IO stream to write to</param>
		/// <returns>True if the document exports successfully, else False</returns>
		public bool RenderPDF(Stream stream)
		{
			bool returnValue = false;
			// Unlike the path overload, this never watermarks or restricts, regardless of demo
			// mode.
			var pdfRenderer = new PdfDocumentRenderer(Unicode, Embedding);

			pdfRenderer.Document = this.mDocument;
			pdfRenderer.RenderDocument();

			// Passing true closes the caller's stream after writing.
			pdfRenderer.PdfDocument.Save(stream, true);
			returnValue = true;

			return returnValue;
		}

		/// <summary>
		/// Save the report as an RTF document at the location specified.
		/// </summary>
		/// <param name="path">File system path to save to</param>
		/// <returns>True if the document exports successfully, else False</returns>
		public bool RenderRTF(string path)
		{
			bool returnValue = false;

			RtfDocumentRenderer renderer = new RtfDocumentRenderer();
			// A null working directory is passed, so image paths resolve against the renderer's
			// default.
			renderer.Render(this.mDocument, path, null);

			returnValue = true;

			return returnValue;
		}

		/// <summary>
		/// Save the report as an RTF document via a stream.
		/// </summary>
		/// <param name="stream">IO stream to write to</param>
		/// <returns>True if the document exports successfully, else False</returns>
		public bool RenderRTF(Stream stream)
		{
			bool returnValue = false;

			RtfDocumentRenderer renderer = new RtfDocumentRenderer();
			renderer.Render(this.mDocument, stream, null);

			returnValue = true;

			return returnValue;
		}
	}
}
