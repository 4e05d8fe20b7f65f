/*
 * Holds the page, font, password and PDF output settings of a report together with the MigraDoc
 * document built from them. The constructor fills defaults, CreateDocument copies mPageSetup and
 * Font into a new Document with one section, and the render methods read Unicode, Embedding, the
 * passwords and DemoVersionString when writing PDF or RTF. Settings that CreateDocument copies
 * must therefore be changed before it is called, because later changes do not reach the existing
 * document.
 */
using System;
using System.IO;
using System.Windows;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using BraveRex.Properties;
using PdfSharpCore;
using PdfSharpCore.Pdf;

namespace BraveRex.Reporting.rMigraDoc
{
    /// <summary>
    /// Presents a .NET front-end for rendering of reports via Migradoc (and PDFsharp).
    /// </summary>
    public partial class Reporter : IDisposable
    {
        private bool _isInitialised;
        private float _topMargin;
        private float _bottomMargin;
        private float _leftMargin;
        private float _rightMargin;
        private PageFormat _pageFormat;
        private PageSetup _pageSetup;
        private Document _document;
        private FooterOrHeader _footer;
        private FooterOrHeader _header;
        private bool _isHeaderOnEachPage;
        private bool _isFooterOnEachPage;
        private string _tempDir;
        private string _ownerPassword;
        private string _userPassword;
        private bool _unicode;
        private PdfFontEmbedding _embedding;

        #region Properties
        /// <summary>
        /// Only CreateDocument sets this to true; nothing shown resets it.
        /// </summary>
        public bool IsInitialised
        {
            get { return _isInitialised; }
            private set { _isInitialised = value; }
        }

        /// <summary>
        /// CreateDocument takes its margins from mPageSetup, so the four margin properties here do
        /// not affect the rendered pages.
        /// </summary>
        public float TopMargin
        {
            get { return _topMargin; }
            set
            {
                _topMargin = value;
            }
        }

        public float BottomMargin
        {
            get { return _bottomMargin; }
            set
            {
                _bottomMargin = value;
            }
        }

        public float LeftMargin
        {
            get { return _leftMargin; }
            set
            {
                _leftMargin = value; 
            }
        }

        public float RightMargin
        {
            get { return _rightMargin; }
            set
            {
                _rightMargin = value;
            }
        }

        /// <summary>
        /// The constructor copies this into mPageSetup once; setting it afterwards leaves
        /// mPageSetup.PageFormat unchanged.
        /// </summary>
        public PageFormat mPageFormat
        {
            get { return _pageFormat; }
            set
            {
                _pageFormat = value; 
            }
        }

        public PageSetup mPageSetup
        {
            get { return _pageSetup; }
            set
            {
                _pageSetup = value; 
            }
        }

        /// <summary>
        /// Null until CreateDocument runs, and LastSection returns null in that state.
        /// </summary>
        public Document mDocument
        {
            get { return _document; }
            private set { _document = value; }
        }

        public FooterOrHeader Footer
        {
            get { return _footer; }
            private set { _footer = value; }
        }

        public FooterOrHeader Header
        {
            get { return _header; }
            private set { _header = value; }
        }

        public bool IsHeaderOnEachPage
        {
            get { return _isHeaderOnEachPage; }
            set
            {
                _isHeaderOnEachPage = value; 
            }
        }

        public bool IsFooterOnEachPage
        {
            get { return _isFooterOnEachPage; }
            set
            {
                _isFooterOnEachPage = value; 
            }
        }

        public string TempDir
        {
            get { return _tempDir; }
            set
            {
                _tempDir = value; 
            }
        }

        /// <summary>
        /// RenderPDF(string) applies both passwords only when it watermarks the output, and only if
        /// they are non-null.
        /// </summary>
        public string OwnerPassword
        {
            get { return _ownerPassword; }
            set
            {
                _ownerPassword = value; 
            }
        }

        public string UserPassword
        {
            get { return _userPassword; }
            set
            {
                _userPassword = value; 
            }
        }

        public bool Unicode
        {
            get { return _unicode; }
            set
            {
                _unicode = value;
            }
        }

        public PdfFontEmbedding Embedding
        {
            get { return _embedding; }
            set
            {
                _embedding = value;
            }
        }

        /// <summary>
        /// A null or empty value falls back to the TrialVersion resource, so the watermark never
        /// draws empty text.
        /// </summary>
        public string DemoVersionString
        {
            get { return string.IsNullOrEmpty(_demoVersionString) ? Resources.TrialVersion : _demoVersionString; }
            set
            {
                _demoVersionString = value;
            }
        }

        /// <summary>
        /// CreateDocument clones this into the Normal style, and RenderPDF clones it at 60 points
        /// for the watermark, so the font must be set before either call.
        /// </summary>
        public Font Font
        {
            get { return defaultFont; }
            set
            {
                defaultFont = value;
            }
        }
        #endregion



        public Reporter()
        {
            this.TempDir = Path.GetTempPath();
            this.IsInitialised = false;

		    // Unicode on and Default embedding are the values handed to PdfDocumentRenderer unless
		    // a caller changes them.
		    this.Font = new Font("Calibri", 7);
		    this.Unicode = true;

            // Defaults are A4 with a 72-point left margin and 36 points on the other sides.
            this.mPageSetup = new PageSetup();

            this.mPageFormat = PageFormat.A4;
            this.mPageSetup.PageFormat = this.mPageFormat;
            this.mPageSetup.TopMargin = 36;
            this.mPageSetup.LeftMargin = 72;
            this.mPageSetup.RightMargin = 36;
            this.mPageSetup.BottomMargin = 36;

            this.Embedding = PdfFontEmbedding.Default;
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only marks the instance as disposed; a second call, or a call with isDisposing false,
        /// returns without changing anything.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (disposed) return;
            if (!isDisposing) return;
            disposed = true;
        }
        #endregion
    }
}
