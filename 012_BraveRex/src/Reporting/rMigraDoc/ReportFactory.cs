/*
 * Builds preview content by rendering template replacers through two Reporter instances into RTF
 * byte streams, then loading those bytes as named sections into a full and a simple flow document.
 * The partial path walks every replacer and skips those already present, while the page-content
 * path renders only mPreviewReplacer into the Preview documents. mDocument and mCurDocument are
 * shared fields that are replaced on each pass, and curReplacer is set only while ParseHTML runs.
 * When PreviewModeIsPartial is true, each section of both documents then gets the "ff" style from
 * the page resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using Wpf=System.Windows.Media;


namespace BraveRex.Reporting.rMigraDoc
{
    public partial class ReportFactory : BraveRex.Reporting.ReportFactory, IEnumerable<StringReplacer>
    {
        /// <summary>
        /// Reporter whose rendered RTF is loaded into the full document; a new one is created for
        /// every section rendered.
        /// </summary>
        private Reporter mDocument = null;
        /// <summary>
        /// Reporter whose rendered RTF is loaded into the simple document.
        /// </summary>
        private Reporter mCurDocument = null;
        private CallbackParser.eGenerate mGenerate;

        /// <summary>
        /// Static, so one dictionary is shared by every ReportFactory instance.
        /// </summary>
        private static Dictionary<string, FontsCash> FontFamilyies = new Dictionary<string, FontsCash>();

        public ReportFactory()
            : base(eTypeOfReport.torMigraDoc)
        {

        }


        /// <summary>
        /// Partial mode is switched on before generating, so the style pass at the end of
        /// GeneratePreviewPartialy runs. The header section is then selected only if no block is
        /// current yet.
        /// </summary>
        public override void GeneratePreviewDocument()
        {
            PreviewModeIsPartial = true;

            GeneratePreviewPartialy();

            var ff = (mCurrentBlock != null);

            if (ff)
                return;

            CurrentBlock = BraveRex.Reporting.ReportFactory.HeaderSectionName;
        }

        protected override void GeneratePreviewPartialy()
        {
            mGenerate = CallbackParser.eGenerate.egRTFPreview;

            // Both documents are dereferenced below, so CheckFullSimpleMode runs when either one
            // is missing.
            if (CalcNotePage.FullDoc == null || CalcNotePage.SimpleDoc == null)
                CalcNotePage.CheckFullSimpleMode();

            GeneratePreviewHeaderFooter();

            #region Partial showing (begin)
            int count = mReplacers.Count;

            for (int i = 0; i < count; ++i)
            {
                var rr = mReplacers[i];
                string curSection = rr.Name;

                int index;
                // Both conditions must hold to skip: a replacer whose HasSection is false is
                // rendered again even if FullDoc already has a section with that name.
                if (CalcNotePage.FullDoc.Blocks.ContainSection(curSection, out index) && rr.HasSection)
                    continue;

                // The previous reporter is disposed before it is replaced, so only one
                // full-document reporter is alive at a time.
                if (mDocument != null)
                {
                    mDocument.Dispose();
                    mDocument = null;
                }
                mDocument = new Reporter();

                using (var memStr = new System.IO.MemoryStream())
                {
                    mDocument.CreateDocument();

                    if (mCurDocument != null)
                        mCurDocument.Dispose();
                    mCurDocument = new Reporter();

                    using (var memStrRTF = new System.IO.MemoryStream())
                    {
                        mCurDocument.CreateDocument();

                        List<string> images;

                        // curReplacer is visible only while ParseHTML runs and is reset to null
                        // right after.
                        curReplacer = rr;
                        if (!string.IsNullOrEmpty(rr.PathToINIFull))
                            ParseHTML(rr.PathToTemplateFull, rr.PathToINIFull, out images);
                        else
                            ParseHTML(rr.PathToTemplateFull, out images);
                        curReplacer = null;

                        mDocument.RenderRTF(memStr);
                        mCurDocument.RenderRTF(memStrRTF);

                        // Rendering leaves memStr positioned at its end. Copying the bytes into a
                        // new stream gives LoadPreviewSection a reader that starts at position 0.
                        var xx = memStr.ToArray();

                        var strS = new System.IO.MemoryStream(xx);
                        // The loop index i is passed along with the section name, so sections are
                        // loaded in replacer order.
                        LoadPreviewSection(strS, curSection, i, CalcNotePage.FullDoc);
                        strS.Close();

                        xx = memStrRTF.ToArray();

                        strS = new System.IO.MemoryStream(xx);
                        LoadPreviewSection(strS, curSection, i, CalcNotePage.SimpleDoc);
                        strS.Close();

                        // Marks the replacer as rendered, so later partial passes skip it once
                        // FullDoc holds its section.
                        rr.HasSection = true;

                        // This continue moves to the next replacer, and the using blocks still
                        // dispose both streams.
                        if (images == null || images.Count <= 0)
                            continue;

                        Section section;
                        if (!CalcNotePage.FullDoc.Blocks.ContainSection(curSection, out section))
                            continue;

                        var pictures = section.Blocks.Images();
                        // Paths are matched to pictures by position only. For example, 3 parsed
                        // paths and 3 pictures tag pictures 0, 1 and 2 in order, while 2 paths and
                        // 3 pictures tag none.
                        if (pictures.Length != images.Count)
                            continue;

                        for (int k = 0; k < pictures.Length; ++k)
                            pictures[k].Tag = images[k];
                    }
                }
            }

            // The style pass runs only in partial mode; otherwise the sections keep whatever style
            // they were loaded with.
            if (!PreviewModeIsPartial)
                return;

            var sectis = CalcNotePage.FullDoc.Blocks.Sections();

            for (int k = 0; k < sectis.Length; ++k)
            {
                var curSectioN = sectis[k];

                curSectioN.Style = CalcNotePage.Resources["ff"] as Style;
            }

            sectis = CalcNotePage.SimpleDoc.Blocks.Sections();

            for (int k = 0; k < sectis.Length; ++k)
            {
                var curSectioN = sectis[k];

                curSectioN.Style = CalcNotePage.Resources["ff"] as Style;
            }
            #endregion Partial showing (end)
        }

        /// <summary>
        /// Same pipeline as the partial path but for the single mPreviewReplacer, always loaded at
        /// index 0 into Preview's documents, with no skip check and no image tagging.
        /// </summary>
        protected override void GeneratePreviewPageContent()
        {
            mGenerate = CallbackParser.eGenerate.egRTFPreview;

            #region Full showing (begin)
            if (!(Preview.FullDoc != null && Preview.SimpleDoc != null))
                Preview.CheckFullSimpleMode();

            var r = mPreviewReplacer;
            var curSection = r.Name;

            if (mDocument!= null)
                mDocument.Dispose();
            mDocument = null;
            mDocument = new Reporter();

            using (var memStr = new System.IO.MemoryStream())
            {
                mDocument.CreateDocument();

                if (mCurDocument != null)
                    mCurDocument.Clear();
                mCurDocument = new Reporter();

                using (var memStrRTF = new System.IO.MemoryStream())
                {
                    mCurDocument.CreateDocument();

                    curReplacer = r;
                    // The overload is chosen by whether an INI path is present; unlike the partial
                    // path, no image list is collected.
                    if (string.IsNullOrEmpty(r.PathToINIFull))
                        ParseHTML(r.PathToTemplateFull);
                    else
                        ParseHTML(r.PathToTemplateFull, r.PathToINIFull);

                    curReplacer = null;

                    mDocument.RenderRTF(memStr);
                    mCurDocument.RenderRTF(memStrRTF);

                    // As in the partial path, the bytes are copied so each load starts reading at
                    // position 0.
                    var ss = memStr.ToArray();

                    using (var strS = new System.IO.MemoryStream(ss))
                    {
                        LoadPreviewSection(strS, curSection, 0, Preview.FullDoc);
                        strS.Close();
                    }

                    var ss2 = memStrRTF.ToArray();

                    using (var strS = new System.IO.MemoryStream(ss2))
                    {
                        LoadPreviewSection(strS, curSection, 0, Preview.SimpleDoc);
                        strS.Close();
                    }
                }
            }

            // The "ff" style is applied only when partial mode is on, for example after
            // GeneratePreviewDocument has set it.
            if (!PreviewModeIsPartial)
                return;

            var sections = Preview.FullDoc.Blocks.Sections();

            for (int k = 0; k < sections.Length; ++k)
            {
                var curSectioN = sections[k];

                curSectioN.Style = Preview.Resources["ff"] as Style;
            }

            sections = Preview.SimpleDoc.Blocks.Sections();

            for (int k = 0; k < sections.Length; ++k)
            {
                var curSectioN = sections[k];

                curSectioN.Style = Preview.Resources["ff"] as Style;
            }
            #endregion Full showing (end)
        }
    }
}
