using BraveRex.Common;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.RtfRendering;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using HF = MigraDocCore.DocumentObjectModel.HeaderFooter ;
using DCOColors = MigraDocCore.DocumentObjectModel.Colors ;
using System.Windows.Media;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using BraveRex.UI;
using BraveRex.Data.CommonUI;
using StandardResources = BraveRex.Common.StandardEnglishResources ;
using DateTimeN = System.Nullable<System.DateTime>;
using BraveRex.PlatformWPF.Controls;
using System.Windows.Threading;
using BraveRex.Controls.CommonUI;
using BraveRex.Common.Business;

namespace BraveRex.Reporting.rMigraDoc
{
    public partial class ReportFactory : BraveRex.Reporting.ReportFactory, IEnumerable<StringReplacer>, IEnumerable
    {
        /// <summary>
        /// Kept out of inlining; the method is large and drives the whole RTF generation from one
        /// entry point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GenerateRTF(string path)
        {
            Document doc = null;
            double DocumentWidth = 0;
            Section lSection = null;
            MigraDocCore.DocumentObjectModel.Tables.Table lTable = null;
            AppType lAppType = AppType.Unknown;
            Paragraph lStaticPara = null;
            double OffsetY = 0;
            Point CurrentPoint;
            HeaderFooter lSectionHeaderFooter = null;
            Paragraph lHeaderFooterPageCountParagraph = null;
            StringReplacer lReplacer;
            Paragraph lFooterText = null;
            Point FooterTablePoint;
            HeaderFooter lFooter = null;
            IEnumerator<StringReplacer> lEnumerator = null;

            mReporter = new Reporter();
            lStaticPara = null;

            // A missing notes page triggers a report refresh before anything is laid out.
            if (CalcNotePage == null)
                CallbackParser.UpdateMReport();

            // Replacers switch mode on whether a notes page is present.
            SetAllReplacersMode(CalcNotePage != null);
            
                doc = WriteNotesPageNumbers(CalcNotePage, CalcNoteNumbers);

                GetDocumentWidth(CalcNotePage, ref doc, out DocumentWidth);

                // Walks application types upward from the current one and stops before EC3SunCare,
                // so EC3SunCare is never processed here and the footer block below always runs.
                for (lAppType = Workspace.GetApplicationType(); lAppType != AppType.EC3SunCare; lAppType++)
                {
                    // In EC2 demo mode the walk ends at EC2RC, and that type and every later one
                    // are skipped.
                    if (lAppType == AppType.EC2RC && Workspace.IsEC2DemoMode)
                        break;
                    // In EC3 demo mode the walk ends at EC3SC in the same way.
                    if (lAppType == AppType.EC3SC && Workspace.IsEC3DemoMode)
                        break;

                    // Only application types with static text get their own section.
                    if (HasStaticText(lAppType))
                    {
                        lSection = doc.AddSection();

                        // writes static tables
                        lStaticPara = WriteTablePage(doc, lSection);

                        // gets the relevant sections
                        lSectionHeaderFooter = lSection.Headers.Primary;
                        lFooter = lSection.Footers.Primary;
                        lHeaderFooterPageCountParagraph = WriteTableFooter(lSection, lFooter);

                        // Create and store a MigraDocTable object for printing
                        lTable = CreateObjectTable(lSection, DocumentWidth);

                        // if there are rows on the table then we want to write it, otherwise it should not be in the report
                        if (lTable != null)
                        {
                            // sets current point from the end of the write of the table
                            CurrentPoint = GetTableObjEndTablePoint(lSection, lTable);
                            // sets the offsetY from the start point of the table
                            OffsetY = CurrentPoint.Y;

                            // The page-count paragraph returned by WriteTableFooter is replaced
                            // here, so the header gets a fresh paragraph for the page number.
                            lHeaderFooterPageCountParagraph = lSectionHeaderFooter.AddParagraph();
                            WriteHeader(lSectionHeaderFooter.AddParagraph(), lHeaderFooterPageCountParagraph);
                            AddParagraphPageNumber(lHeaderFooterPageCountParagraph);

                            // if its not the storage we add the header
                            if (!StandardResources.StorageOrder.ToArray().Contains(mReporter.LocationCode))
                            {
                                // we want to write header below the table so we need to calc the Y
                                CurrentPoint = GetPageObjEndPagePoint(lSection, lTable);

                                // adds the header
                                AddHeader(lSection, (float)CurrentPoint.Y);

                                // update the offset by the page height
                                OffsetY = OffsetY + CurrentPoint.Y;
                            }

                            // OffsetY is the table end Y, plus the page end Y when a header was
                            // added below the table.
                            WritePageRecordDetailsTable(lSection, OffsetY, lTable);

                            // sets the footer point
                            if (lAppType != AppType.EC3SunCare)
                            {
                                // sets the current point from the end of the write of the object page
                                CurrentPoint = GetPageObjEndPagePoint(lSection, lTable);
                                // writes the footer
                                AddFooter(lSection, (float)(CurrentPoint.Y + OffsetY));
                                // gets the end table point
                                CurrentPoint = GetTableObjEndTablePoint(lSection, lTable);
                                // adds the sections "empty" and "thank you"
                                lStaticPara = new Paragraph();
                                // The blank paragraph goes before the thank-you text, which
                                // WriteThankYou appends to the section.
                                WriteStaticParagraph(lStaticPara, StandardResources.Empty, defaultFormat);
                                lStaticPara = WriteThankYou(lSection, doc, lStaticPara);
                                // sets the page offset
                                FooterTablePoint = GetPageObjEndPagePoint(lSection, lStaticPara);
                                // writes the section footer
                                WriteTableSectionFooter(lFooter, CurrentPoint, FooterTablePoint.Y);
                            }
                                
                            // The footer paragraph is created inline so WriteTableFooter can place
                            // the same instance.
                            WriteFooterText(mReporter.ReportType, lFooterText = new Paragraph());
                            // writes the footer "written by" in the table footer
                            WriteTableFooter(lFooter, lFooterText);
                            // writes the footer root
                            // gets footer point
                            FooterTablePoint = GetPageObjEndPagePoint(lSection, lTable);
                            // The root footer is placed at the page end computed from the table,
                            // after all other footer content.
                            WriteRootFooter(lSection, (float)FooterTablePoint.Y);
                        }
                    }
                }
                // The enumerator is walked by hand so it is disposed even if parsing a replacer
                // throws.
                lEnumerator = this.GetEnumerator();
                try
                {
                    while (lEnumerator.MoveNext())
                    {
                        lReplacer = lEnumerator.Current;

                        // curReplacer holds the active replacer while ParseHTML runs and is
                        // cleared after the loop.
                        curReplacer = lReplacer;
                        // Replacers without a full INI path are skipped.
                        if (lReplacer.PathToINIFull != null)
                            this.ParseHTML(lReplacer.PathToINIFull, lReplacer.PathToApplication);
                    }
                }
                finally
                {
                    lEnumerator.Dispose();
                }

                curReplacer = null;

                // The path is stored so the server process started below renders RTF to it.
                PathToRTF = path;
                mGenerate = CallbackParser.eGenerate.egRTF;
                this.StartServerProcess();

                // The reporter created at the start is released once generation has been handed
                // off.
                mReporter = null;

            
        }
    }
}
