/*
 * Builds a MigraDoc report from an HTML template: an HTML parser reads either the template file or
 * its localization files and passes each element to a callback parser that writes into the current
 * document. Preview pages are generated with a preview-mode flag raised only for the duration of
 * content generation. Fonts come from a static cache keyed by font name, then by size and style;
 * it is checked before a new Font is built and given the new Font afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

using MigraDocCore.Rendering;

namespace BraveRex.Reporting.rMigraDoc
{
    public partial class ReportFactory : BraveRex.Reporting.ReportFactory, IEnumerable<StringReplacer>
    {
        #region Parsing HTML to MigraDoc

        /// <summary>
        /// imageNames stays null when path is null or parsing throws; otherwise it receives the
        /// images the callback parser collected. Exceptions are reported in a message box, not
        /// rethrown.
        /// </summary>
        protected void ParseHTML(string path, string iniPath, out List<string> imageNames)
        {
            imageNames = null;

            if (path == null)
                return;

            String htmlFile = path, packageName = iniPath;

            CallbackParser parser = new CallbackParser(this, mDocument, curReplacer, mGenerate);

            // The template folder is everything before the last backslash, e.g. "C:\t\a.html"
            // gives "C:\t"; with no backslash, or only a leading one, pathToTemplate is left
            // unset.
            int find = htmlFile.LastIndexOf('\\');
            if (find > 0)
                parser.pathToTemplate = htmlFile.Substring(0, find);

            if (mGenerate == CallbackParser.eGenerate.egRTFPreview)
                parser.PreviewReporter = mCurDocument;

            ReportLocalizator localizator = new ReportLocalizator(htmlFile, packageName);
            HTMLParser parserHTML;

            // The localizator decides whether content comes from localization files for this
            // template and package instead of reading htmlFile directly.
            if (localizator.UseLocalizationFiles)
                parserHTML = new HTMLParser(parser.ComeElement2, curReplacer, localizator);
            else
                parserHTML = new HTMLParser(htmlFile, parser.ComeElement2, curReplacer);

            // In this class InitializeSystemFont always returns true, so the flag is always set.
            isArialInitialized = InitializeSystemFont(ResourceStore.FontArial);

            try
            {
                parserHTML.Parse();

                imageNames = parser.Images;
                // Runs only after a successful parse; an exception skips it.
                curReplacer.RestoreRemovedStrings();
            }
            catch (Exception ex)
            {
                String message = Workspace.GetApplicationType() + " GetTree " + ex.Message;
                MessageBox.Show(message, Workspace.GetApplicationType().ToString(), MessageBoxButton.OK);
            }
        }
        #endregion

        public override void CalcNotePageOnLoad()
        {
        }

        public override void GeneratePreviewPage(StringReplacer replacer)
        {
            mPreviewReplacer = replacer;

            // A null replacer still overwrites the stored one but skips generation, and the mode
            // flag is never raised.
            if (mPreviewReplacer == null)
                return;

            mIsPreviewPageMode = true;

            GeneratePreviewPageContent();

            mIsPreviewPageMode = false;
        }

        public MigraDocCore.DocumentObjectModel.Font GetFont(float size, int style)
        {
            return GetFont(size, style, "Arial");        
        }

        static ReportFactory()
        {
            FontFamilyies = new Dictionary<string, FontsCash>();
        }

        public MigraDocCore.DocumentObjectModel.Font GetFont(float size, int style, string fontName)
        {
            MigraDocCore.DocumentObjectModel.Font result = null;

            FontsCash fonts;
            // Per-name cache entries are created lazily in the static dictionary, which every
            // ReportFactory instance shares.
            if (!FontFamilyies.TryGetValue(fontName, out fonts))
            {
                fonts = new FontsCash();

                FontFamilyies[fontName] = fonts;
            }

            MigraDocCore.DocumentObjectModel.Font cached = fonts.GetFontFamiliSize(size, style);
            if (cached != null)
                return cached;

            result = new MigraDocCore.DocumentObjectModel.Font(fontName, size);

            // Each style test that passes switches on one attribute, so several can combine on one
            // font.
            if (ReportFactory.FontStyle.IsBold(style))
                result.Bold = true;

            if (ReportFactory.FontStyle.IsItalic(style))
                result.Italic = true;

            if (ReportFactory.FontStyle.IsUnderlined(style))
                result.Underline = MigraDocCore.DocumentObjectModel.Underline.Single;

            if (ReportFactory.FontStyle.IsSubscript(style))
                result.Subscript = true;

            if (ReportFactory.FontStyle.IsSuperscript(style))
                result.Superscript = true;

            // The three-argument overload is handed the new font to record under this size and
            // style.
            fonts.GetFontFamiliSize(size, style, result);

            return result;
        }

        protected override bool InitializeSystemFont(string fontFileName)
        {
            return true;
        }
    }
}
