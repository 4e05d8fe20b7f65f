/*
 * Builds a MigraDoc header or footer from personalization entries, and parses HTML report
 * templates into the same document. GenerateHeaderAndFooter creates a three-column section and
 * sends each matching entry to a column by its alignment. It adds the entry as text, a formatted
 * date or a logo image, then aligns each column's paragraphs by column index. The ParseHTML
 * overloads all lead to the one with an out list of image names, which hooks a CallbackParser to
 * the shared mDocument, curReplacer and mGenerate and picks a parser with or without localization
 * files. Both methods load the Arial font before their work and show exceptions in a message box
 * instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using MigraDocCore.RtfRendering;

using BraveRex.Common;
using BraveRex.Converters;
using BraveRex.Data.Personalization;

namespace BraveRex.Reporting.rMigraDoc {
    public partial class ReportFactory : BraveRex.Reporting.ReportFactory {

        /// <summary>Создать заголовок/колонтитул
        /// </summary>
        /// <param name="isHeader">Заголовок (иначе колонтитул)</param>
        protected override void GenerateHeaderAndFooter(bool isHeader)
        {
            // Returns without building anything when there is no document or no personalization
            // source.
            if (mDocument == null || Personalization == null) return;

            isArialInitialized = InitializeSystemFont(ResourceStore.FontArial);

            try
            {
                if (isHeader)
                {
                    // Creates exactly three columns so that the indexes 0, 1 and 2 used below
                    // exist for left, middle and right entries.
                    mDocument.CreateHeader();
                    mDocument.Header.Font = new Font(fontName, 12);
                    mDocument.Header.BorderColor = new Color(128, 128, 128);
                    mDocument.Header.BorderWidth = 1f;
                    mDocument.Header.CreateColumn();
                    mDocument.Header.CreateColumn();
                    mDocument.Header.CreateColumn();
                }
                else
                {
                    mDocument.CreateFooter();
                    mDocument.Footer.Font = new Font(fontName, 12);
                    mDocument.Footer.BorderColor = new Color(128, 128, 128);
                    mDocument.Footer.BorderWidth = 1f;
                    mDocument.Footer.CreateColumn();
                    mDocument.Footer.CreateColumn();
                    mDocument.Footer.CreateColumn();
                }

                PersonalizationList ppl = Personalization.GetData();

                foreach (var item in ppl.Values)
                {
                    // Starts at 0, so an alignment that matches none of the three cases falls into
                    // the left column.
                    int collumnNum = 0;
                    switch (item.Value.Align)
                    {
                        case BraveRex.Data.Personalization.Alignment.Left:
                            collumnNum = 0;
                            break;
                        case BraveRex.Data.Personalization.Alignment.Middle:
                            collumnNum = 1;
                            break;
                        case BraveRex.Data.Personalization.Alignment.Right:
                            collumnNum = 2;
                            break;
                    }

                    // An entry is used only when its placement matches the section being built;
                    // for example, a Footer entry is skipped while isHeader is true.
                    FooterOrHeader process = null;
                    if (isHeader && item.Value.Placement == BraveRex.Data.Personalization.Location.Header)
                        process = mDocument.Header;
                    else if (!isHeader && item.Value.Placement == BraveRex.Data.Personalization.Location.Footer)
                        process = mDocument.Footer;

                    if (process == null) continue;

                    ColumnElement column = process[collumnNum];

                    if (item.Value.Item is string)
                    {
                        string val = (string)item.Value.Item;

                        // A default value under the "ElementID" key is replaced by
                        // ElementIDAutomatic when that is set; otherwise the stored string is
                        // kept.
                        if (item.Key == "ElementID" && item.Value.IsDefault && ElementIDAutomatic != null)
                            val = ElementIDAutomatic;

                        column.AddText(item.Key, val);
                    }
                    else if (item.Value.Item is DateTime)
                    {
                        DateTimeToStringConverter dts = new DateTimeToStringConverter();
                        // Dates are written day first with a four-digit year, so day 5 of month 3
                        // starts as "05.03.".
                        dts.FormatType = "dd.MM.yyyy";

                        column.AddText(item.Key, (string)dts.Convert(item.Value.Item, typeof(string), null, null));
                    }
                    else if (item.Value.Item is byte[] && ((byte[])item.Value.Item).Length > 0)
                    {
                        // Every image entry is stored under the one LogoName key, and it is added
                        // to the column only if the store reports success; empty byte arrays never
                        // reach this point.
                        if (ImageStore.PutImage(BraveRex.Reporting.ReportFactory.LogoName, (byte[])item.Value.Item))
                            column.AddImage(item.Key, BraveRex.Reporting.ReportFactory.LogoName);
                    }
                }

                if (isHeader)
                {
                    // Alignment is applied only after all entries are placed, going by column
                    // index: 0 left, 1 center, 2 right.
                    for (int i = 0; i < mDocument.Header.Count; i++)
                        foreach (StemElement p in mDocument.Header[i])
                        {
                            switch (i)
                            {
                                case 0:
                                    p.HAlign = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
                                    break;
                                case 1:
                                    p.HAlign = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
                                    break;
                                case 2:
                                    p.HAlign = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
                                    break;
                            }
                        }
                }
                else
                {
                    for (int i = 0; i < mDocument.Footer.Count; i++)
                        foreach (StemElement p in mDocument.Footer[i])
                        {
                            switch (i)
                            {
                                case 0:
                                    p.HAlign = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
                                    break;
                                case 1:
                                    p.HAlign = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
                                    break;
                                case 2:
                                    p.HAlign = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
                                    break;
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown and swallowed, so the section can be left partly filled.
                MessageBox.Show(ex.ToString(), BraveRex.Properties.Resources.Error, MessageBoxButton.OK);
            }
        }

        /// <summary>Распарсить HTML-контент из файла
        /// </summary>
        /// <param name="path">Пусть к файлу</param>
        protected override void ParseHTML(string path)
        {
            // The collected image names are thrown away; callers that need them use the overload
            // with the out list.
            List<string> imgNames;
            ParseHTML(path, out imgNames);
        }

        /// <summary>Распарсить HTML-контент из файла
        /// </summary>
        /// <param name="path">Пусть к файлу</param>
        /// <param name="iniPath">Путь к файлу настроек</param>
        protected void ParseHTML(string path, string iniPath)
        {
            List<string> imgNames;
            ParseHTML(path, iniPath, out imgNames);
        }

        /// <summary>Распарсить HTML-контент из строки
        /// </summary>
        /// <param name="path">Контент</param>
        /// <param name="imageNames">Список имен картинок вставленных на страницу</param>
        protected override void ParseHTML(String path, out List<string> imageNames)
        {
            // Stays null when the path is null or when parsing throws.
            imageNames = null;

            if (path == null) return;

            String curPath = path;

            // The callback gets the shared document, replacer and generation mode, so parsed
            // elements are written straight into mDocument.
            CallbackParser cp = new CallbackParser(this, mDocument, curReplacer, mGenerate);

            // BasePath is set to the text before the last backslash. When the string has none, or
            // only a leading one, BasePath is left as it was.
            int colonPosition = curPath.LastIndexOf('\\');
            if (colonPosition > 0)
                cp.pathToTemplate = curPath.Substring(0, colonPosition);

            // Only in RTF preview mode does the callback also get the current document to preview
            // into.
            if (mGenerate == CallbackParser.eGenerate.egRTFPreview)
                cp.PreviewReporter = mCurDocument;

            HTMLParser hp;
            ReportLocalizator lc = new ReportLocalizator(curPath);

            // Without localization files the parser reads curPath itself; otherwise it gets a
            // localizer built from that path.
            if (!lc.UseLocalizationFiles)
            {
                hp = new HTMLParser(curPath, new Action<HTMLElement>(cp.ComeElement2), curReplacer);
            }
            else
            {
                hp = new HTMLParser(new Action<HTMLElement>(cp.ComeElement2), curReplacer, lc);
            }

            isArialInitialized = InitializeSystemFont(ResourceStore.FontArial);

            try
            {
                // Parse sends each element to cp.ComeElement2; the image names are read only after
                // it finishes.
                hp.Parse();

                imageNames = cp.Images;

                // The removed strings are restored only after a successful parse; if Parse throws,
                // this step is skipped.
                curReplacer.RestoreRemovedStrings();
            }
            catch (Exception ex)
            {
                // Puts the error title above the full exception text, which includes the stack
                // trace.
                String messageStr = BraveRex.Properties.Resources.Error + Environment.NewLine + ex.ToString();
                MessageBox.Show(messageStr, BraveRex.Properties.Resources.Error, MessageBoxButton.OK);
            }
        }
    }
}
