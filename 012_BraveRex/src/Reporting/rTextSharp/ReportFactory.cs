/*
 * Turns report templates, one per StringReplacer, into RTF or PDF files through iTextSharp, and
 * into preview sections of two WPF flow documents, a full one and a simple one. Each generation
 * path sets mGenerateMode and recreates mReporter, plus mReporterSimple for previews. It then
 * builds header and footer tables from Personalization data and runs ParseHTML over each
 * replacer's template, so a CallbackParser writes the template's elements into the reporter.
 * Preview output is written as RTF to memory streams and loaded into the flow documents as named
 * sections; LoadNotes restores such sections from a saved stream and rebuilds the replacer list
 * from them. Fonts come from two static caches keyed by size and style: Arial when it could be
 * registered, Times Roman otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

using iTextSharp.text;
using iTextSharp.text.pdf;

using BraveRex.Reporting;
using BraveRex.Controls.Viewers;
using BraveRex.Common;
using BraveRex.Data.Personalization;

namespace BraveRex.Reporting.rTextSharp
{
    /// <summary>
    /// Layers iTextSharp-based generation onto the base factory and passes torTextSharp as the
    /// report type; mReplacers, curReplacer, CalcNotePage, Preview and the flags used below are
    /// inherited from that base.
    /// </summary>
    public class ReportFactory : BraveRex.Reporting.ReportFactory, IEnumerable<StringReplacer>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Full-document reporter for the current run. Every generation path clears and replaces
        /// it, and ParseHTML hands whichever instance is current to the CallbackParser, so it must
        /// be set before parsing.
        /// </summary>
        private Reporter mReporter;
        /// <summary>
        /// Second reporter that receives the simple-document output during preview generation;
        /// ParseHTML attaches it to the parser only when mGenerateMode is egRTFPreview.
        /// </summary>
        private Reporter mReporterSimple;
        /// <summary>
        /// Output mode set by each generation entry point before parsing; ParseHTML passes it to
        /// CallbackParser and uses it to decide whether the simple reporter is attached.
        /// </summary>
        private CallbackParser.eGenerate mGenerateMode;

        /// <summary>
        /// Static, so cached Arial fonts are shared by every factory instance; GetFont fills it
        /// lazily with one entry per size and style.
        /// </summary>
        private static FontsCash mArialFonts = new FontsCash();
        /// <summary>
        /// Static cache of the Times Roman fonts that GetFont uses when Arial registration failed,
        /// keyed the same way as mArialFonts.
        /// </summary>
        private static FontsCash mFallbackFonts = new FontsCash();

		/// <summary>
		/// Конструктор
		/// </summary>
        public ReportFactory()
            : base(BraveRex.Reporting.ReportFactory.eTypeOfReport.torTextSharp)
        {

        }

        /// <summary>
        /// Метод генерирует предпросмотр RTF-документа и отображает документ в интерфейсе.
        /// </summary>
        public override void GeneratePreviewDocument()
        {
            // Marks the run as partial before generating, so GeneratePreviewPartialy ends by
            // applying CommonTextStyle to every section of both documents.
            this.PreviewModeIsPartial = true;
            this.GeneratePreviewPartialy();

            // An existing selection is kept; the view moves to the header section only when no
            // block is current.
            if (mCurrentBlock != null)
            {
                return;
            }

            this.CurrentBlock = BraveRex.Reporting.ReportFactory.HeaderSectionName;
        }

        /// <summary>
        /// Метод генерирует предпросмотр для каждого заменителя, у которого еще нет раздела:
        /// создается как полный документ (FullDoc), так и упрощенный (SimpleDoc).
        /// </summary>
        protected override void GeneratePreviewPartialy()
        {
            // Set before parsing so that ParseHTML attaches mReporterSimple and the callback
            // renders for preview rather than for file output.
            this.mGenerateMode = CallbackParser.eGenerate.egRTFPreview;

            //header&footer//
            if (this.CalcNotePage.FullDoc == null || this.CalcNotePage.SimpleDoc == null)
            {
                // Both flow documents are needed below, because every section is loaded into
                // FullDoc and SimpleDoc alike.
                this.CalcNotePage.CheckFullSimpleMode();
            }
            // Refreshes the header and footer first. The call returns at once unless
            // personalization changed; when it does run, it inserts the header replacer at index 0
            // and the footer replacer at the end, so the count read next already includes them.
            this.GeneratePreviewHeaderFooter();

            // Captured once, so replacers added while the loop runs are not visited in this pass.
            var replacersCount = mReplacers.Count;
            for (int j = 0; j < replacersCount; j++)
            {
                StringReplacer SR = mReplacers[j];
                string sectionName = SR.Name;

                System.Windows.Documents.Section section;

                // A replacer is skipped only when its HasSection flag is set and a section with
                // its name is actually present in FullDoc. If either is false it is rendered
                // again; for example, a flagged replacer whose section was removed gets rebuilt.
                if (FlowDocumentExtentions.ContainSection(this.CalcNotePage.FullDoc.Blocks, sectionName, out section) && SR.HasSection)
                {
                    continue;
                }

                // Each replacer gets fresh reporters, so no element from the previous template
                // carries over into the next section.
                if (this.mReporter != null)
                {
                    this.mReporter.Clear();
                    this.mReporter = null;
                }
                this.mReporter = new Reporter();

                using (MemoryStream ms = new MemoryStream())
                {
                    // Полный документ
                    this.mReporter.CreateRTFDocument(ms);
                    // The same Create-then-Open order is kept on every path before any content is
                    // written.
                    this.mReporter.OpenRTFDocument();

                    // Простой документ
                    if (this.mReporterSimple != null)
                    {
                        this.mReporterSimple.Clear();
                    }
                    this.mReporterSimple = new Reporter();

                    // simpleMs receives the simple-document RTF alongside ms; the single ParseHTML
                    // call below fills both.
                    MemoryStream simpleMs = new MemoryStream();
                    this.mReporterSimple.CreateRTFDocument(simpleMs);
                    this.mReporterSimple.OpenRTFDocument();

                    List<String> imageNames;
                    // curReplacer must be set for the parse, because ParseHTML builds its
                    // CallbackParser with it and calls RestoreRemovedStrings on it. It is cleared
                    // again right after.
                    this.curReplacer = SR;
                    this.ParseHTML(SR.PathToTemplateFull, out imageNames);
                    this.curReplacer = null;

                    // Both documents are closed before their bytes are copied, so each stream
                    // holds complete RTF.
                    this.mReporter.CloseRTFDocument();
                    this.mReporterSimple.CloseRTFDocument();

                    byte[] buffer = ms.ToArray();
                    // The bytes are copied into a new stream positioned at 0, since ms is at its
                    // end after writing. Passing j places the section at the replacer's own index.
                    MemoryStream RtfMemoryStream = new MemoryStream(buffer);
                    LoadPreviewSection(RtfMemoryStream, sectionName, j, CalcNotePage.FullDoc);
                    RtfMemoryStream.Close();

                    byte[] buffer2 = simpleMs.ToArray();
                    MemoryStream RtfMemoryStream2 = new MemoryStream(buffer2);
                    LoadPreviewSection(RtfMemoryStream2, sectionName, j, CalcNotePage.SimpleDoc);
                    RtfMemoryStream2.Close();

                    // Set only after loading, so on the next preview run the skip test at the top
                    // of the loop can succeed for this replacer.
                    SR.HasSection = true;

                    //Картинки раздела
                    if (imageNames != null && imageNames.Count > 0
                        && FlowDocumentExtentions.ContainSection(this.CalcNotePage.FullDoc.Blocks, sectionName, out section))
                    {
                        // Image controls are matched to template image names purely by position.
                        // When the counts differ, no tag is set at all; for example, 3 images
                        // against 2 names leaves all three untagged.
                        System.Windows.Controls.Image[] imgs = FlowDocumentExtentions.Images(section.Blocks);
                        if (imgs.Length == imageNames.Count)
                        {
                            for (int i = 0; i < imgs.Length; i++)
                            {
                                imgs[i].Tag = imageNames[i];
                            }
                        }
                    }
                }
            }

            // With PreviewModeIsPartial false the method ends here, and the sections keep the
            // style they were loaded with.
            if (!this.PreviewModeIsPartial)
            {
                return;
            }

            // Every section in FullDoc gets the CommonTextStyle resource, not only the ones built
            // in this pass; the as-cast yields null if the resource is not a Style.
            System.Windows.Documents.Section[] sections = FlowDocumentExtentions.Sections(this.CalcNotePage.FullDoc.Blocks);
            for (int i = 0; i < sections.Length; i++)
            {
                System.Windows.Documents.Section section = sections[i];
                section.Style = CalcNotePage.Resources["CommonTextStyle"] as System.Windows.Style;
            }

            // The same restyling is applied to SimpleDoc so both views look alike.
            sections = FlowDocumentExtentions.Sections(this.CalcNotePage.SimpleDoc.Blocks);
            for (int i = 0; i < sections.Length; i++)
            {
                System.Windows.Documents.Section section = sections[i];
                section.Style = CalcNotePage.Resources["CommonTextStyle"] as System.Windows.Style;
            }
        }
        
        /// <summary>
        /// Метод генерации предпросмотра страницы
        /// </summary>
        protected override void GeneratePreviewPageContent()
        {
            // Renders only mPreviewReplacer into the Preview control's documents;
            // GeneratePreviewPage sets it before calling this. Unlike GeneratePreviewPartialy,
            // there is no skip check and no image tagging.
            this.mGenerateMode = CallbackParser.eGenerate.egRTFPreview;

            if (Preview.FullDoc == null || Preview.SimpleDoc == null)
            {
                Preview.CheckFullSimpleMode();
            }

            // replacer is dereferenced right away, so this relies on GeneratePreviewPage having
            // returned early on null.
            StringReplacer replacer = mPreviewReplacer;
            string sectionName = replacer.Name;

            if (this.mReporter != null)
            {
                this.mReporter.Clear();
                this.mReporter = null;
            }
            this.mReporter = new Reporter();

            using (MemoryStream ms = new MemoryStream())
            {
                // Полный документ
                this.mReporter.CreateRTFDocument(ms);
                this.mReporter.OpenRTFDocument();

                // Простой документ
                if (this.mReporterSimple != null)
                {
                    this.mReporterSimple.Clear();
                }
                this.mReporterSimple = new Reporter();

                // Here the simple stream is disposed by its using block after its bytes have been
                // copied.
                using (MemoryStream simpleMs = new MemoryStream())
                {
                    this.mReporterSimple.CreateRTFDocument(simpleMs);
                    this.mReporterSimple.OpenRTFDocument();

                    this.curReplacer = replacer;
                    // The single-argument overload discards the image names, because this page
                    // does not tag images.
                    this.ParseHTML(replacer.PathToTemplateFull);
                    this.curReplacer = null;

                    this.mReporter.CloseRTFDocument();
                    this.mReporterSimple.CloseRTFDocument();

                    byte[] buffer = ms.ToArray();
                    using (var RtfMemoryStream = new MemoryStream(buffer))
                    {
                        // Index 0 places the section at the top of the Preview documents.
                        LoadPreviewSection(RtfMemoryStream, sectionName, 0, Preview.FullDoc);
                    }

                    byte[] simpleBuffer = simpleMs.ToArray();
                    using (var RtfMemoryStream = new MemoryStream(simpleBuffer))
                    {
                        LoadPreviewSection(RtfMemoryStream, sectionName, 0, Preview.SimpleDoc);
                    }
                }
            }

            // Same partial-mode gate as the full preview; without it, the loaded sections keep
            // their own styles.
            if (!this.PreviewModeIsPartial)
            {
                return;
            }

            foreach (var section in FlowDocumentExtentions.Sections(this.Preview.FullDoc.Blocks))
            {
                section.Style = Preview.Resources["CommonTextStyle"] as Style;
            }

            foreach (var section in FlowDocumentExtentions.Sections(this.Preview.SimpleDoc.Blocks))
            {
                section.Style = Preview.Resources["CommonTextStyle"] as Style;
            }
        }
        
        /// <summary>
        /// Метод генерирует предпросмотр верхнего и нижнего колонтитулов
        /// </summary>
        protected override void GeneratePreviewHeaderFooter()
        {
            // Header and footer are rebuilt only after personalization changed. The flag is
            // cleared at the end, so repeated previews reuse the existing sections.
            if (!IsPersonalisationChanged)
            {
                return;
            }

            System.Windows.Documents.Section section;

            //* HEADER *//
            {
                if (this.mReporter != null)
                {
                    this.mReporter.Clear();
                    this.mReporter = null;
                }

                // Old header state is removed first: the header replacer through
                // RemoveReplacerWithoutSection, and the named header section in each flow
                // document.
                this.RemoveReplacerWithoutSection(BraveRex.Reporting.ReportFactory.HeaderSectionName);
                FlowDocumentExtentions.RemoveSection(this.CalcNotePage.FullDoc.Blocks, BraveRex.Reporting.ReportFactory.HeaderSectionName);
                FlowDocumentExtentions.RemoveSection(this.CalcNotePage.SimpleDoc.Blocks, BraveRex.Reporting.ReportFactory.HeaderSectionName);

                this.mReporter = new Reporter();
                // A fixed page size is set for the header preview reporter; the footer block below
                // uses the same values.
                iTextSharp.text.Rectangle documentPageSize = new iTextSharp.text.Rectangle(721f, 842f);
                this.mReporter.PageSize = documentPageSize;

                using (System.IO.MemoryStream mem = new System.IO.MemoryStream())
                {
                    this.mReporter.CreateRTFDocument(mem);
                    // Runs after Create and before Open; it clears the reporter and builds only
                    // the header table from personalization data.
                    this.GenerateHeaderAndFooter(true);
                    this.mReporter.OpenRTFDocument();

                    iTextSharp.text.Document Document = this.mReporter.RTFDocument;

                    // When either the header or the document is missing, nothing is added and no
                    // header replacer is inserted, yet the resulting bytes are still loaded as the
                    // header section below.
                    if (this.mReporter.Header != null && Document != null)
                    {
                        iTextSharp.text.Table tbl = this.mReporter.Header.GetAsRTFTable();

                        // Табличная "шапка"
                        if (tbl != null)
                        {
                            Document.Add(tbl);
                        }
                        // параграф-"пустышка"
                        else
                        {
                            // Without a table, a single space in a 1-point font is added so the
                            // RTF still carries content for the header section.
                            iTextSharp.text.Paragraph noBorder = new iTextSharp.text.Paragraph(" ", GetFont(1f, iTextSharp.text.Font.NORMAL));
                            Document.Add(noBorder);
                        }

                        // Placeholder replacer with HasSection already true, inserted at index 0
                        // so the header comes before every template replacer.
                        StringReplacer SR = new StringReplacer();
                        SR.HasSection = true;
                        SR.Name = BraveRex.Reporting.ReportFactory.HeaderSectionName;
                        this.InsertReplacer(0, SR);
                    }

                    // Закрываем Document и получаем как массив байтов
                    this.mReporter.CloseRTFDocument();
                    byte[] buffer = mem.ToArray();

                    using (MemoryStream RtfMemoryStream = new MemoryStream(buffer))
                    {
                        // isHeaderOrFooter is raised only while the two loads run, and it is
                        // lowered again after the using block.
                        this.isHeaderOrFooter = true;
                        LoadPreviewSection(RtfMemoryStream, BraveRex.Reporting.ReportFactory.HeaderSectionName, 0, this.CalcNotePage.FullDoc);
                        // The first load reads the stream to its end; rewinding lets the same RTF
                        // bytes load again into SimpleDoc.
                        RtfMemoryStream.Seek(0, SeekOrigin.Begin);
                        LoadPreviewSection(RtfMemoryStream, BraveRex.Reporting.ReportFactory.HeaderSectionName, 0, this.CalcNotePage.SimpleDoc);
                        RtfMemoryStream.Close();
                    }
                    this.isHeaderOrFooter = false;
                }

                // Every image in the loaded header is tagged with LogoName, the key under which
                // personalization images are stored.
                if (FlowDocumentExtentions.ContainSection(this.CalcNotePage.FullDoc.Blocks, BraveRex.Reporting.ReportFactory.HeaderSectionName, out section))
                {
                    System.Windows.Controls.Image[] imgHeader = FlowDocumentExtentions.Images(section.Blocks);
                    for (int i = 0; i < imgHeader.Length; i++)
                    {
                        imgHeader[i].Tag = BraveRex.Reporting.ReportFactory.LogoName;
                    }
                }
            }
            //* HEADER END *//

            //* FOOTER*//        
            {
                // The footer is rebuilt the same way, on a fresh reporter, after the header
                // reporter has been cleared.
                if (this.mReporter != null)
                {
                    this.mReporter.Clear();
                    this.mReporter = null;
                }

                this.RemoveReplacerWithoutSection(BraveRex.Reporting.ReportFactory.FooterSectionName);
                FlowDocumentExtentions.RemoveSection(this.CalcNotePage.FullDoc.Blocks, BraveRex.Reporting.ReportFactory.FooterSectionName);
                FlowDocumentExtentions.RemoveSection(this.CalcNotePage.SimpleDoc.Blocks, BraveRex.Reporting.ReportFactory.FooterSectionName);

                this.mReporter = new Reporter();
                iTextSharp.text.Rectangle documentPageSize = new iTextSharp.text.Rectangle(721f, 842f);
                this.mReporter.PageSize = documentPageSize;

                using (System.IO.MemoryStream mem = new System.IO.MemoryStream())
                {
                    this.mReporter.CreateRTFDocument(mem);
                    this.GenerateHeaderAndFooter(false);
                    this.mReporter.OpenRTFDocument();

                    iTextSharp.text.Document Document = this.mReporter.RTFDocument;

                    if (this.mReporter.Footer != null && Document != null)
                    {
                        iTextSharp.text.Table ftr = this.mReporter.Footer.GetAsRTFTable();
                        if (ftr != null)
                        {
                            Document.Add(ftr);
                        }
                        // параграф-"пустышка"
                        else
                        {
                            iTextSharp.text.Paragraph noBorder = new iTextSharp.text.Paragraph(" ", GetFont(1f, iTextSharp.text.Font.NORMAL));
                            Document.Add(noBorder);
                        }

                        StringReplacer SR = new StringReplacer();
                        SR.HasSection = true;
                        SR.Name = BraveRex.Reporting.ReportFactory.FooterSectionName;
                        // Appended at the current end, after all template replacers.
                        this.InsertReplacer(mReplacers.Count, SR);
                    }

                    // Закрываем Document и получаем как массив байтов
                    this.mReporter.CloseRTFDocument();
                    byte[] buffer = mem.ToArray();

                    using (MemoryStream RtfMemoryStream = new MemoryStream(buffer))
                    {
                        isHeaderOrFooter = true;
                        // mReplacers.Count is read after the insert above, so when the insert
                        // happened the index passed is one past the footer's own position. For
                        // example, with 4 entries before the insert, the footer sits at index 4
                        // and 5 is passed.
                        LoadPreviewSection(RtfMemoryStream, BraveRex.Reporting.ReportFactory.FooterSectionName
                                                    , mReplacers.Count, this.CalcNotePage.FullDoc);
                        RtfMemoryStream.Seek(0, SeekOrigin.Begin);
                        LoadPreviewSection(RtfMemoryStream, BraveRex.Reporting.ReportFactory.FooterSectionName
                                                    , mReplacers.Count, this.CalcNotePage.SimpleDoc);
                        RtfMemoryStream.Close();
                    }
                    isHeaderOrFooter = false;
                }

                if (FlowDocumentExtentions.ContainSection(this.CalcNotePage.FullDoc.Blocks, BraveRex.Reporting.ReportFactory.FooterSectionName, out section))
                {
                    // Footer images get the same LogoName tag as header images.
                    System.Windows.Controls.Image[] imgFooter = FlowDocumentExtentions.Images(section.Blocks);
                    for (int i = 0; i < imgFooter.Length; i++)
                    {
                        imgFooter[i].Tag = BraveRex.Reporting.ReportFactory.LogoName;
                    }
                }
            }
            //* FOOTER END*//

            IsPersonalisationChanged = false;
        }
        
		/// <summary>
		/// Метод загружает сохраненные разделы документа и связывает их с заменителями
		/// </summary>
		/// <param name="stream">Поток с сохраненными данными</param>
		/// <param name="replacers">Сохраненные заменители</param>
        public override void LoadNotes(Stream stream, System.Collections.ObjectModel.ObservableCollection<StringReplacer> replacers)
        {
            // A null stream leaves the current documents and replacers untouched; otherwise the
            // replacer list is emptied before reading.
            if (stream == null) return;
            // Both documents must exist, because each pass below switches the page between them.
            if (CalcNotePage.FullDoc == null || CalcNotePage.SimpleDoc == null)
                CalcNotePage.CheckFullSimpleMode();//each call to oleObjectReader.Load resets document (??)

            // Replacers are rebuilt from the saved sections, so the existing ones are removed
            // first.
            this.RemoveAllReplacers();

            using (System.IO.BinaryReader br = new System.IO.BinaryReader(stream))
            {
                // Stream layout: an Int64 byte count followed by that many bytes holding the
                // serialized SectionInfo collection, then, for each of the two passes, another
                // Int64 count and a XamlPackage body.
                long length = br.ReadInt64();
                byte[] buffer = new byte[length];
                int bytesRead = br.Read(buffer, 0, (int)length);
                                
                System.Collections.ObjectModel.ObservableCollection<BraveRex.Reporting.ReportFactory.SectionInfo> sectionsInfo = null;

                using(System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                {
                    // The formatter's Binder is set so that type resolution during deserialization
                    // goes through SectionInfoBinder.
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter =
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new SectionInfoBinder() };
                    sectionsInfo = (System.Collections.ObjectModel.ObservableCollection<BraveRex.Reporting.ReportFactory.SectionInfo>)
                        binaryFormatter.Deserialize(ms);
                }
                                
                // The starting mode is remembered because the loop flips the page between the full
                // and simple views.
                bool oldIsFullMode = CalcNotePage.IsFullMode;

                // Each pass sets IsFullMode and the radio buttons, then calls CheckFullSimpleMode,
                // and loads into whatever document richTextBox1 shows afterwards.
                for (int i = 0; i < 2; i++)//0 - full doc, 1 - simple doc
                {
                    if(i == 0)
                    {
                        CalcNotePage.IsFullMode = true;
                        CalcNotePage.radioButton1.IsChecked = true;
                        CalcNotePage.radioButton2.IsChecked = false;
                        CalcNotePage.CheckFullSimpleMode();
                    }
                    else
                    {
                        CalcNotePage.IsFullMode = false;
                        CalcNotePage.radioButton1.IsChecked = false;
                        CalcNotePage.radioButton2.IsChecked = true;
                        CalcNotePage.CheckFullSimpleMode();                        
                    }

                    //header, 2 footers
                    System.Windows.Documents.TextRange textRange =
                        new System.Windows.Documents.TextRange(CalcNotePage.richTextBox1.Document.ContentStart, CalcNotePage.richTextBox1.Document.ContentEnd);

                    // The text range spans the whole current document, so loading replaces all of
                    // its content. A zero count skips the pass and leaves that document as it is.
                    length = br.ReadInt64();
                    if (length == 0) continue;//if 0 length - just nothing was saved, continue

                    buffer = new byte[length];
                    bytesRead = br.Read(buffer, 0, (int)length);

                    using (System.IO.MemoryStream mem = new System.IO.MemoryStream(buffer))
                    {
                        // XamlPackage keeps embedded images together with the text, and the image
                        // tagging below depends on them.
                        textRange.Load(mem, System.Windows.DataFormats.XamlPackage);
                    }//using ms

                    // Sections are read in document order and matched to sectionsInfo entries by
                    // index j.
                    System.Windows.Documents.Section[] sections = FlowDocumentExtentions.Sections(CalcNotePage.richTextBox1.Document.Blocks);

                    /* 
                     * Useful trick: as flow documents are serialized not in the same order
                     * as stored in sections collection (the order of blocks seems to be somewhat random), 
                     * currently use Name as unique identifier of section. This _Will_Fail_If_two_sections_have_same_names_
                     * Insted of this, serialize this identifiers too. Else make them null initially.
                     */
                    if (sectionsInfo.Count == 2)
                    {
                        // Two unnamed entries are taken to be the header and the footer, in that
                        // order.
                        if (sectionsInfo[0].Name == null && sectionsInfo[1].Name == null)
                        {
                            sectionsInfo[0].Name = BraveRex.Reporting.ReportFactory.HeaderSectionName;
                            sectionsInfo[1].Name = BraveRex.Reporting.ReportFactory.FooterSectionName;
                        }
                    }

                    //Assume that CalcNotePage docs might have no sections at all, 
                    //but if sections present (except 1 time after first app start), their counts should be equal to stored counts
                    if (sectionsInfo != null && sections.GetLength(0) == sectionsInfo.Count)
                    {
                        // Runs only when the loaded section count equals the saved count.
                        // Otherwise this pass's document is cleared; for example, 4 loaded
                        // sections against 3 saved entries leave that view empty.
                        for (int i_sections = sections.GetLength(0), j = 0; j < i_sections; j++) 
                        {
                            string name = sectionsInfo[j].Name;

                            // Tag carries the section name. The three mouse handlers and the
                            // sectionInfoStyle resource are attached in both passes, so full and
                            // simple sections respond alike.
                            sections[j].Tag = name;
                            sections[j].MouseEnter += new System.Windows.Input.MouseEventHandler(this.MouseUnderSection);
                            sections[j].MouseLeave += new System.Windows.Input.MouseEventHandler(this.MouseLeaveSection);
                            sections[j].MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.MouseDownSection);
                            sections[j].Style = CalcNotePage.Resources["sectionInfoStyle"] as System.Windows.Style;

                            if (i == 0)//fill only collection, but not both full and simple because they share reference to Replacer
                            {
                                // The first replacer in the supplied list with a matching Name
                                // wins; null entries are skipped. A null or empty list sends every
                                // section to the fallback branch.
                                bool foundReplacerForSection = false;
                                StringReplacer foundReplacer = null;

                                if (replacers != null && replacers.Count > 0)
                                {
                                    for (int k = 0; k < replacers.Count; k++)
                                    {
                                        if (replacers[k] != null && replacers[k].Name == name)
                                        {
                                            foundReplacerForSection = true;
                                            foundReplacer = replacers[k];
                                            break;
                                        }
                                    }
                                }

                                if (foundReplacerForSection)
                                {
                                    foundReplacer.HasSection = true;//set proper flag, as there might be stored instances of StringReplacer but HasSection == false
                                    // Replacers are added in section order, and that order is the
                                    // one GenerateRTF and GeneratePDF later parse them in.
                                    mReplacers.Add(foundReplacer);

                                    System.Windows.Controls.Image[] sectionImages = FlowDocumentExtentions.Images(sections[j].Blocks);
                                    // Saved image names are applied by position, and only when the
                                    // counts agree. A name equal to CallbackParser.StaticImage
                                    // only tags the control; any other name also has the control's
                                    // bytes stored in ImageStore and registered on the replacer
                                    // under that name.
                                    if (sectionImages.Length == sectionsInfo[j].Images.Count)
                                    {                                    
                                        for (int k = 0, l = sectionImages.Length; k < l; k++)
                                        {
                                            string imgName = sectionsInfo[j].Images[k];

                                            sectionImages[k].Tag = imgName;

                                            if(imgName != CallbackParser.StaticImage)
                                            {
                                                byte[] imgBytes = BraveRex.Reporting.ReportFactory.ImageToByteArray(sectionImages[k]);
                                                foundReplacer.AddReplacementImage(imgName, ImageStore.PutImage(imgBytes));
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    //only header/footer sections supported, all other not handled correctly now
                                    if (j == 0) name = BraveRex.Reporting.ReportFactory.HeaderSectionName;
                                    else if(j == i_sections - 1) name = BraveRex.Reporting.ReportFactory.FooterSectionName;

                                    // The first section becomes the header and the last the
                                    // footer; a middle section keeps its saved name on a new
                                    // replacer with HasSection set.
                                    StringReplacer newSR = new StringReplacer();
                                    newSR.HasSection = true;
                                    newSR.Name = name;
                                    this.mReplacers.Add(newSR);

                                    // Images in these fallback sections are all tagged LogoName,
                                    // the same as header and footer images.
                                    System.Windows.Controls.Image[] sectionImages = FlowDocumentExtentions.Images(sections[j].Blocks);
                                    foreach (System.Windows.Controls.Image img in sectionImages)
                                        img.Tag = BraveRex.Reporting.ReportFactory.LogoName;
                                }
                            }
                        }//for
                    }
                    else CalcNotePage.richTextBox1.Document.Blocks.Clear();

                }//for(i = 0,1)

                //At the end of loading return to full mode view
                if (oldIsFullMode)
                {
                    // Pass 1 leaves the page in simple mode, so this restores the full view only
                    // when that was the starting mode.
                    CalcNotePage.radioButton1.IsChecked = true;
                    CalcNotePage.radioButton2.IsChecked = false;
                    CalcNotePage.CheckFullSimpleMode();

                }
            }

            SetCurrentBlock(BraveRex.Reporting.ReportFactory.HeaderSectionName);//go to headers by default

        }
                
		/// <summary>
		/// Метод генерирует RTF-документ
		/// </summary>
        public override void GenerateRTF(string path)
        {
            // Writes directly to the file at path. The replacers' mode flag is set from the page's
            // full checkbox and is true when full is not checked.
            PathToRTF = path;
            this.mGenerateMode = CallbackParser.eGenerate.egRTF;
            SetAllReplacersMode(!CalcNotePage.IsFullChecked);

            if (this.mReporter != null)
            {
                this.mReporter.Clear();
                this.mReporter = null;
            }

            this.mReporter = new Reporter();
            // Default font for this RTF run; the PDF path uses 16-point normal instead.
            this.mReporter.Font = GetFont(36f, iTextSharp.text.Font.BOLD);
            this.mReporter.CreateRTFDocument(path);

            // The parameterless overload builds both tables, which must exist before the
            // AppendRTFHeader and AppendRTFFooter calls that follow.
            this.GenerateHeaderAndFooter();

            // When the header repeats on each page, it is appended as a running header and not
            // added as a table later.
            if (this.mReporter.IsHeaderOnEachPage)
            {
                this.mReporter.AppendRTFHeader();
            }

            if (this.mReporter.IsFooterOnEachPage)
            {
                this.mReporter.AppendRTFFooter();
            }

            this.mReporter.OpenRTFDocument();
            iTextSharp.text.Document Document = this.mReporter.RTFDocument;

            // One-time header branch: the demo sticker and the header table are added at the top
            // only when the header does not repeat on each page.
            if (Document != null && !this.mReporter.IsHeaderOnEachPage)
            {
                AppType appType = Workspace.GetApplicationType();
                // Full version means one of the two application types with its matching demo mode
                // off; for example, EC2RC with IsEC2DemoMode true counts as demo and gets the
                // sticker.
                bool isFullVersion = (appType == AppType.EC2RC && !Workspace.IsEC2DemoMode)
                    || (appType == AppType.EC3SC && !Workspace.IsEC3DemoMode);

                // Стикер
                if (!isFullVersion)
                {
                    Phrase phFullRepl = new Phrase();
                    phFullRepl.Add(this.mReporter.GenerateDemoParagraph());
                    // The demo paragraph is wrapped in a HeaderFooter and assigned as the
                    // document's Header.
                    Document.Header = new HeaderFooter(phFullRepl, false);
                }

                if (this.mReporter.Header != null)
                {
                    iTextSharp.text.Table tbl = this.mReporter.Header.GetAsRTFTable();
                    if (tbl != null)
                    {
                        Document.Add(tbl);
                    }
                }
            }

            // Templates are parsed in mReplacers order, each with curReplacer set so the callback
            // knows which replacer it is rendering.
            foreach (StringReplacer stReplacer in mReplacers)
            {
                curReplacer = stReplacer;
                this.ParseHTML(stReplacer.PathToTemplateFull);
            }
            curReplacer = null;

            // The footer table is appended once at the end, and only when the footer does not
            // repeat on each page.
            if (Document != null && !this.mReporter.IsFooterOnEachPage && this.mReporter.Footer != null)
            {
                iTextSharp.text.Table tblFooter = this.mReporter.Footer.GetAsRTFTable();
                if (tblFooter != null)
                {
                    Document.Add(tblFooter);
                }
            }

            // Closing finishes the file written at path.
            this.mReporter.CloseRTFDocument();
        }
                
		/// <summary>
		/// Метод генерирует PDF-документ
		/// </summary>
        public override void GeneratePDF(string path)
        {
            PathToPDF = path;
            this.mGenerateMode = CallbackParser.eGenerate.egPDF;
            SetAllReplacersMode(!CalcNotePage.IsFullChecked);

            if (this.mReporter != null)
            {
                this.mReporter.Clear();
                this.mReporter = null;
            }

            this.mReporter = new Reporter();
            // Each run gets a fresh owner password from GenerateRandomString(32).
            this.mReporter.OwnerPassword = GenerateRandomString(32);
            this.mReporter.Font = GetFont(16f, iTextSharp.text.Font.NORMAL);

            // Tables are built first, then PrepareHeadFootPDF runs, and only after that is the PDF
            // created and opened.
            this.GenerateHeaderAndFooter();

            this.mReporter.PrepareHeadFootPDF();
            this.mReporter.CreatePDFDocument(path);
            this.mReporter.OpenPDFDocument();

            iTextSharp.text.Document Document = this.mReporter.PDFDocument;

            // Табличная "шапка"
            if (Document != null && !this.mReporter.IsHeaderOnEachPage && this.mReporter.Header != null)
            {
                // GetAsPDFTable(true) is used for both the header and the footer table on this
                // path.
                var tblFull = this.mReporter.Header.GetAsPDFTable(true);
                if (tblFull != null)
                {
                    Document.Add(tblFull);
                }
            }

            foreach (StringReplacer stReplacer in mReplacers)
            {
                curReplacer = stReplacer;
                this.ParseHTML(stReplacer.PathToTemplateFull);
            }
            curReplacer = null;

            // With fewer than 3 replacers a blank paragraph is added; for example, 2 replacers add
            // one and 3 add none.
            if (Document != null && mReplacers.Count < 3)
            {
                Document.Add(new iTextSharp.text.Paragraph(" "));
            }

            if (Document != null && !this.mReporter.IsFooterOnEachPage && this.mReporter.Footer != null)
            {
                var tblFooter = this.mReporter.Footer.GetAsPDFTable(true);
                if (tblFooter != null)
                {
                    // A blank paragraph separates the body from the one-time footer table.
                    Document.Add(new iTextSharp.text.Paragraph(" "));
                    Document.Add(tblFooter);
                }
            }

            this.mReporter.ClosePDFDocument();
        }

        /// <summary>
        /// Метод формирует верхний и нижний колонтитулы документа из данных персонализации
        /// </summary>
        protected override void GenerateHeaderAndFooter()
        {
            // Does nothing without personalization data or a reporter, so callers must create
            // mReporter first.
            if (Personalization == null || mReporter == null)
                return;

            // Registering Arial here sets isArialInitialized, which GetFont reads for the header
            // and footer fonts just below.
            isArialInitialized = this.InitializeSystemFont("ARIAL.TTF");

            try
            {
                // Очищаем колекцию Header
                mReporter.Clear();

                // Заголовок
                mReporter.CreateHeader();
                mReporter.Header.Font = GetFont(12f, iTextSharp.text.Font.NORMAL);
                // Header and footer get identical styling: a 12-point font, Border value 15, a
                // gray colour of 128,128,128 and a 1-point width.
                mReporter.Header.Border = 15;
                mReporter.Header.BorderColor = new iTextSharp.text.BaseColor(128, 128, 128);
                mReporter.Header.BorderWidth = 1f;

                // Подвал
                mReporter.CreateFooter();
                mReporter.Footer.Font = GetFont(12f, iTextSharp.text.Font.NORMAL);
                mReporter.Footer.Border = 15;
                mReporter.Footer.BorderColor = new iTextSharp.text.BaseColor(128, 128, 128);
                mReporter.Footer.BorderWidth = 1f;

                // По три колонки в заголовке и подвале
                mReporter.Header.CreateColumn();
                mReporter.Header.CreateColumn();
                mReporter.Header.CreateColumn();
                mReporter.Footer.CreateColumn();
                mReporter.Footer.CreateColumn();
                mReporter.Footer.CreateColumn();

                // The repeat-on-each-page flags are copied from personalization; GenerateRTF and
                // GeneratePDF branch on them.
                mReporter.IsHeaderOnEachPage = this.Personalization.HeaderOnEachPage;
                mReporter.IsFooterOnEachPage = this.Personalization.FooterOnEachPage;

                PersonalizationList list = this.Personalization.GetData();
                foreach (var kvp in list.Values)
                {
                    FooterOrHeader curTbl = null;
                    PersonalizationItem item = kvp.Value;

                    // Вычисляем расположение 
                    BraveRex.Data.Personalization.Location location = item.Placement;

                    // Items placed nowhere are skipped, and any placement other than Header or
                    // Footer leaves curTbl null and is skipped too.
                    if (location == BraveRex.Data.Personalization.Location.None)
                    {
                        continue;
                    }
                    if (location == BraveRex.Data.Personalization.Location.Header)
                    {
                        curTbl = mReporter.Header;
                    }
                    else if (location == BraveRex.Data.Personalization.Location.Footer)
                    {
                        curTbl = mReporter.Footer;
                    }

                    if (curTbl == null)
                    {
                        continue;
                    }

                    // Индекс столбца по выравниванию
                    int alignIndex = 0;
                    // Any alignment other than Middle or Right falls into column 0.
                    if (item.Align == BraveRex.Data.Personalization.Alignment.Middle)
                    {
                        alignIndex = 1;
                    }
                    else if (item.Align == BraveRex.Data.Personalization.Alignment.Right)
                    {
                        alignIndex = 2;
                    }

                    // Строковые значения
                    if (item.ItemType == typeof(String))
                    {
                        String elementID = item.Text;
                        // Only the default ElementID item is replaced by ElementIDAutomatic, and
                        // only when that value is non-null; an edited ElementID keeps its own
                        // text.
                        if (kvp.Key == "ElementID" && kvp.Value.IsDefault && ElementIDAutomatic != null)
                        {
                            elementID = ElementIDAutomatic;
                        }
                        curTbl[alignIndex].AddText(kvp.Key, elementID);
                    }
                    // Дата
                    else if (item.ItemType == typeof(DateTime))
                    {
                        BraveRex.Converters.DateTimeToStringConverter dtst = new BraveRex.Converters.DateTimeToStringConverter();
                        dtst.FormatType = "dd.MM.yyyy HH:mm:ss";
                        // Dates go through the converter with a fixed day.month.year
                        // hours:minutes:seconds pattern.
                        String str = (String)dtst.Convert(item.Date, typeof(String), null, null);

                        curTbl[alignIndex].AddText(kvp.Key, str);
                    }
                    // бинарники
                    else if (item.ItemType == typeof(Byte[]))
                    {
                        // Empty bitmaps are skipped. Each non-empty one is stored under the single
                        // LogoName key and the column references that key; a failed store skips
                        // the item.
                        if (item.Bitmap.Length <= 0)
                            continue;

                        if (!ImageStore.PutImage(BraveRex.Reporting.ReportFactory.LogoName, item.Bitmap))
                            continue;

                        curTbl[alignIndex].AddImage(kvp.Key, BraveRex.Reporting.ReportFactory.LogoName);
                    }
                }

                // Выравниваем элементы в колонках
                if (mReporter.Header.Count > 0)
                {
                    // Each element's HAlign is set from its column index, so its horizontal
                    // alignment follows the column it was placed in.
                    int count = this.mReporter.Header.Count;
                    for (int i = 0; i < count; i++)
                    {
                        foreach (StemElement elm in mReporter.Header[i])
                        {
                            if (i == 0)
                                elm.HAlign = Element.ALIGN_LEFT;
                            else if (i == 1)
                                elm.HAlign = Element.ALIGN_CENTER;
                            else if (i == 2)
                                elm.HAlign = Element.ALIGN_RIGHT;
                        }
                    }
                }

                if (mReporter.Footer.Count > 0)
                {
                    int count = this.mReporter.Footer.Count;
                    for (int i = 0; i < count; i++)
                    {
                        foreach (StemElement elm in mReporter.Footer[i])
                        {
                            if (i == 0)
                                elm.HAlign = Element.ALIGN_LEFT;
                            else if (i == 1)
                                elm.HAlign = Element.ALIGN_CENTER;
                            else if (i == 2)
                                elm.HAlign = Element.ALIGN_RIGHT;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building is shown to the user and swallowed, leaving the
                // tables as far as they got.
                MessageBox.Show(ex.Message, BraveRex.Properties.Resources.DocumentError, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Метод формирует верхний или нижний колонтитул документа из данных персонализации
        /// </summary>
        protected override void GenerateHeaderAndFooter(bool isHeader)
        {
            // One-sided variant used by the header and footer preview. It clears the reporter and
            // builds only the requested table, so the other side's table is not created by this
            // call.
            if (Personalization == null || mReporter == null)
                return;

            isArialInitialized = this.InitializeSystemFont("ARIAL.TTF");

            try
            {
                // Очищаем колекцию Header
                mReporter.Clear();

                // Заголовок
                if (isHeader)
                {
                    mReporter.CreateHeader();
                    mReporter.Header.Font = GetFont(12f, iTextSharp.text.Font.NORMAL);
                    mReporter.Header.Border = 15;
                    mReporter.Header.BorderColor = new iTextSharp.text.BaseColor(128, 128, 128);
                    mReporter.Header.BorderWidth = 1f;

                    mReporter.Header.CreateColumn();
                    mReporter.Header.CreateColumn();
                    mReporter.Header.CreateColumn();
                }
                // Подвал
                else
                {
                    mReporter.CreateFooter();
                    mReporter.Footer.Font = GetFont(12f, iTextSharp.text.Font.NORMAL);
                    mReporter.Footer.Border = 15;
                    mReporter.Footer.BorderColor = new iTextSharp.text.BaseColor(128, 128, 128);
                    mReporter.Footer.BorderWidth = 1f;

                    mReporter.Footer.CreateColumn();
                    mReporter.Footer.CreateColumn();
                    mReporter.Footer.CreateColumn();
                }

                PersonalizationList list = this.Personalization.GetData();
                foreach (var kvp in list.Values)
                {
                    FooterOrHeader curTbl = null;
                    PersonalizationItem item = kvp.Value;

                    // Вычисляем расположение 
                    BraveRex.Data.Personalization.Location location = item.Placement;

                    if (location == BraveRex.Data.Personalization.Location.None)
                        continue;

                    if (location == BraveRex.Data.Personalization.Location.Header)
                    {
                        // Items for the other side are skipped; for example, with isHeader false
                        // every Header-placed item is ignored.
                        if (!isHeader)
                            continue;

                        curTbl = this.mReporter.Header;
                    }
                    else if (location == BraveRex.Data.Personalization.Location.Footer)
                    {
                        if (isHeader)
                            continue;

                        curTbl = this.mReporter.Footer;
                    }

                    if (curTbl == null)
                        continue;

                    // Индекс столбца по выравниванию
                    int alignIndex = 0;
                    // Same column choice as the two-sided overload: Middle goes to 1, Right to 2,
                    // anything else to 0.
                    if (item.Align == BraveRex.Data.Personalization.Alignment.Middle)
                    {
                        alignIndex = 1;
                    }
                    else if (item.Align == BraveRex.Data.Personalization.Alignment.Right)
                    {
                        alignIndex = 2;
                    }

                    // Строковые значения
                    if (item.ItemType == typeof(String))
                    {
                        String elementID = item.Text;
                        if (kvp.Key == "ElementID" && kvp.Value.IsDefault && ElementIDAutomatic != null)
                        {
                            elementID = ElementIDAutomatic;
                        }
                        curTbl[alignIndex].AddText(kvp.Key, elementID);
                    }
                    // Дата
                    else if (item.ItemType == typeof(DateTime))
                    {
                        BraveRex.Converters.DateTimeToStringConverter dtst = new BraveRex.Converters.DateTimeToStringConverter();
                        dtst.FormatType = "dd.MM.yyyy HH:mm:ss";
                        String str = (String) dtst.Convert(item.Date, typeof(String), null, null);

                        curTbl[alignIndex].AddText(kvp.Key, str);
                    }
                    // бинарники
                    else if (item.ItemType == typeof(Byte[]))
                    {
                        if (item.Bitmap.Length <= 0)
                            continue;

                        // бинарник сохраняется под именем логотипа
                        if (!ImageStore.PutImage(BraveRex.Reporting.ReportFactory.LogoName, item.Bitmap))
                            continue;

                        curTbl[alignIndex].AddImage(kvp.Key, BraveRex.Reporting.ReportFactory.LogoName);
                    }
                }

                // Выравниваем элементы в колонках
                if (isHeader)
                {
                    // The alignment pass runs only over the table built in this call.
                    int count = this.mReporter.Header.Count;
                    for (int i = 0; i < count; i++)
                    {
                        foreach (StemElement elm in mReporter.Header[i])
                        {
                            if (i == 0)
                                elm.HAlign = Element.ALIGN_LEFT;
                            else if (i == 1)
                                elm.HAlign = Element.ALIGN_CENTER;
                            else if (i == 2)
                                elm.HAlign = Element.ALIGN_RIGHT;
                        }
                    }
                }
                else
                {
                    int count = this.mReporter.Footer.Count;
                    for (int i = 0; i < count; i++)
                    {
                        foreach (StemElement elm in mReporter.Footer[i])
                        {
                            if (i == 0)
                                elm.HAlign = Element.ALIGN_LEFT;
                            else if (i == 1)
                                elm.HAlign = Element.ALIGN_CENTER;
                            else if (i == 2)
                                elm.HAlign = Element.ALIGN_RIGHT;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are shown and swallowed, as in the two-sided overload.
                MessageBox.Show(ex.Message, BraveRex.Properties.Resources.DocumentError, MessageBoxButton.OK);
            }
        }

		/// <summary>
		/// Метод парсит HTML-шаблон и передает его элементы в репортер.
		/// </summary>
		/// <param name="path">Путь к файлу шаблона</param>
		protected override void ParseHTML(string path)
		{
            List<String> imageNames;
            // Convenience overload for callers that do not tag images.
            this.ParseHTML(path, out imageNames);
        }

        protected override void ParseHTML(string path, out List<String> imageNames) 
        {
            // imageNames stays null on a null path or a parse failure; GeneratePreviewPartialy
            // checks for null before using it.
            imageNames = null;

            if (path == null)
            {
                return;
            }

            string xmlPath = path;

            // The callback receives this factory, the current full reporter, curReplacer and the
            // mode, so all of them must be set before parsing.
            CallbackParser cbRTF = new CallbackParser(this, mReporter, curReplacer, this.mGenerateMode);

            // The template directory is everything before the last backslash; for example,
            // C:\tpl\a.htm gives C:\tpl. With no backslash, or one only at position 0,
            // pathToTemplate is left unset.
            int i = xmlPath.LastIndexOf('\\');
            if (i > 0)
                cbRTF.pathToTemplate = xmlPath.Substring(0, i);

            if (this.mGenerateMode == CallbackParser.eGenerate.egRTFPreview)
            {
                cbRTF.currentReportSimple = mReporterSimple;
            }

            // HTMLParser reads the template and calls ComeElement2 for each element it produces;
            // curReplacer is passed to it as well.
            HTMLParser parser = new HTMLParser(xmlPath, new Action<HTMLElement>(cbRTF.ComeElement2), curReplacer);

            isArialInitialized = this.InitializeSystemFont("ARIAL.TTF");

            try
            {
                parser.Parse();
                // Image names are taken only after a successful parse; RestoreRemovedStrings is
                // then called on curReplacer, which must be non-null here.
                imageNames = cbRTF.Images;
                curReplacer.RestoreRemovedStrings();
            }
            catch (Exception e)
            {
                // Errors are reported with the Error resource as both prefix and caption and are
                // not rethrown, so the calling loop moves on to the next replacer.
                string msg = String.Format(String.Concat(BraveRex.Properties.Resources.Error, " {0}"), e.Message);
                MessageBox.Show(msg, BraveRex.Properties.Resources.Error, MessageBoxButton.OK);
            }
		}

		/// <summary>
		/// Метод возвращает шрифт документа из кэша, при необходимости создавая его
		/// </summary>
		/// <param name="size">Размер шрифта</param>
		/// <param name="style">Стиль шрифта</param>
		/// <returns></returns>
		public iTextSharp.text.Font GetFont(float size, int style)
		{
			iTextSharp.text.Font font = null;

			// The cache is chosen by isArialInitialized at call time. Arial is loaded with the
			// Cp1251 encoding and embedding on; Times Roman uses the library defaults.
			if (isArialInitialized)
			{
                font = mArialFonts.GetFont(size, style);
                if (font == null)
                {
                    font = iTextSharp.text.FontFactory.GetFont("ARIAL.TTF", "Cp1251", true, size, style);
                    // Each newly created font is cached, so later calls with the same size and
                    // style return the same instance.
                    mArialFonts.PutFont(size, style, font);
                }
			}
			else
            {
                font = mFallbackFonts.GetFont(size, style);
                if (font == null)
                {
                    font = iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.TIMES_ROMAN, size, style);
                    mFallbackFonts.PutFont(size, style, font);
                }
            }

			return font;
		}

		/// <summary>
		/// Метод регистрирует шрифт в системе
		/// </summary>
		/// <param name="fontFileName">Имя файла шрифта</param>
		/// <returns></returns>
		protected override bool InitializeSystemFont(string fontFileName)
		{
            bool result;
            // Once isArialInitialized is true the file is not registered again; the callers set
            // that flag from this method's return value.
            if (this.isArialInitialized)
            {
                result = true;
            }
            else
            {
                try
                {
                    string fonts = BraveRex.Reporting.ReportFactory.GetFontFolderPath();

                    // Registers the font file from the folder returned by GetFontFolderPath. Any
                    // exception shows a message and returns false, which leaves GetFont on Times
                    // Roman.
                    iTextSharp.text.FontFactory.Register(System.IO.Path.Combine(fonts, fontFileName));
                    result = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, BraveRex.Properties.Resources.FontInitializationError, MessageBoxButton.OK);

                    result = false;
                }
            }

            return result;
        }
        
        /// <summary>
        /// This factory does no work when the page loads.
        /// </summary>
        public override void CalcNotePageOnLoad() { }
        
        public override void GeneratePreviewPage(StringReplacer replacer)
        {
            // A null replacer returns before the flag is touched; otherwise mIsPreviewPageMode is
            // true only for the duration of GeneratePreviewPageContent.
            mPreviewReplacer = replacer;
            if (mPreviewReplacer == null) return;

            this.mIsPreviewPageMode = true;
            GeneratePreviewPageContent();
            this.mIsPreviewPageMode = false;
        }


        /// <summary>
        /// Two-level lookup: an integer key derived from the size, then the style value.
        /// </summary>
        public class FontsCash
        {
            Dictionary<int, Dictionary<int, Font>> mFonts;
            public void PutFont(float size, int style, Font font)
            {
	            // Size is scaled by 100 and truncated, so sizes that differ only below the
	            // hundredth share a slot; for example, 12f gives 1200 and 12.5f gives 1250.
	            int key = (int)(size * 100);

                Dictionary<int, Font> styles;

	            if (!mFonts.TryGetValue(key, out styles))
	            {
		            styles = new Dictionary<int, Font>();
		            mFonts[key] = styles;
	            }

	            // Storing again for the same size and style overwrites the earlier font.
	            styles[style] = font;
            }
            public Font GetFont(float size, int style)
            {
                Font result = null;

	            // Same key derivation as PutFont. A miss at either level returns null, which tells
	            // GetFont to create the font.
	            int key = (int)(size * 100);

                Dictionary<int, Font> styles;
	            if (mFonts.TryGetValue(key, out styles))
	            {
		            if (styles.TryGetValue(style, out result))
			            return result;
	            }

	            return null;
            }

            /// <summary>
            /// The cache starts empty, and entries are only ever added or overwritten, never
            /// removed.
            /// </summary>
            public FontsCash() { mFonts = new Dictionary<int, Dictionary<int, Font>>(); }
        }
    }
}
