/*
 * Builds the report's page header and footer from personalization settings.
 * GenerateHeaderAndFooter styles both bands and gives each one three columns. It copies the
 * margins, then walks the personalization items and places each text, date or image in the left,
 * middle or right column of the band named by its placement. A second pass then aligns every
 * element by the index of its column. It returns early when Personalization or mDocument is null,
 * and any exception is shown in a message box rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using BraveRex.Data;
using BraveRex.Converters;
using BraveRex.Data.Personalization;

namespace BraveRex.Reporting.rMigraDoc {
    public partial class ReportFactory : BraveRex.Reporting.ReportFactory, IEnumerable<StringReplacer> {

        protected override void GenerateHeaderAndFooter() {

            if (Personalization == null || mDocument == null) {
                return;
            }

            Reporter reporter = mDocument;

            try {
                KeyValuePair<string, PersonalizationItem> kvp;
                FooterOrHeader footerOrHeader;
                PersonalizationItem pi;
                int index;
                string value;
                DateTimeToStringConverter cnvDateTime;
                Location location;

                reporter.Header.Font = new Font("Arial", 12);
                reporter.Header.BorderColor = new Color(128, 128, 128);

                reporter.Header.BorderWidth = 1;

                reporter.Footer.Font = new Font("Arial", 12);
                reporter.Footer.BorderColor = new Color(128, 128, 128);
                reporter.Footer.BorderWidth = 1;

                // Each band gets exactly three columns because the alignment mapping below only
                // produces indices 0, 1 and 2, and footerOrHeader[index] depends on those columns
                // already existing.
                reporter.Header.CreateColumn();
                reporter.Header.CreateColumn();
                reporter.Header.CreateColumn();

                reporter.Footer.CreateColumn();
                reporter.Footer.CreateColumn();
                reporter.Footer.CreateColumn();

                reporter.FooterMargin = Personalization.FooterMargin;
                reporter.HeaderMargin = Personalization.HeaderMargin;

                PersonalizationList personalizationList = Personalization.GetData();
                foreach (KeyValuePair<string, PersonalizationItem> item in personalizationList.Values) {
                    kvp = item;
                    pi = kvp.Value;
                    location = pi.Placement;

                    // Items placed nowhere are skipped here, and any placement other than Header
                    // or Footer is skipped by the null check below.
                    if (location == Location.None)
                        continue;

                    footerOrHeader = null;

                    if (location == Location.Header)
                        footerOrHeader = reporter.Header;
                    else if (location == Location.Footer)
                        footerOrHeader = reporter.Footer;

                    if (footerOrHeader == null)
                        continue;

                    // Example: Alignment.Right gives index 2, the right column; any alignment
                    // other than Middle or Right falls back to column 0.
                    if (pi.Align == Alignment.Middle)
                        index = 1;
                    else if (pi.Align == Alignment.Right)
                        index = 2;
                    else {
                        index = 0;
                    }

                    if (pi.ItemType == typeof(string)) {
                        value = pi.Text;

                        // The ElementID item shows ElementIDAutomatic instead of its own text only
                        // while the item is still flagged as default and an automatic ID is set.
                        if (kvp.Key == "ElementID" && kvp.Value.IsDefault && ElementIDAutomatic != null) {
                            value = ElementIDAutomatic;
                        }

                        footerOrHeader[index].AddText(kvp.Key, value);
                    }
                    else if (pi.ItemType == typeof(DateTime)) {
                        cnvDateTime = new DateTimeToStringConverter();
                        // The date is passed to the converter with a null parameter and culture,
                        // and the result is cast straight to string.
                        value = (string)cnvDateTime.Convert(pi.Date, typeof(string), null, null);
                        footerOrHeader[index].AddText(kvp.Key, value);
                    }
                    else if (pi.ItemType == typeof(byte[])) {
                        byte[] b = (byte[])pi.Item;

                        // An image is added only when its bytes are non-empty and
                        // ImageStore.PutImage reports success; every image item is stored and
                        // referenced under the same LogoName key.
                        if (b.Length > 0 && ImageStore.PutImage(ReportFactory.LogoName, b)) {
                            footerOrHeader[index].AddImage(kvp.Key, ReportFactory.LogoName);
                        }
                    }
                }

                // Alignment follows the column index: 0 left, 1 center, 2 right, matching the
                // column chosen from pi.Align above, so elements end up aligned to match the
                // column they were placed in.
                int countRef = reporter.Header.Count;
                for (int i = 0; i < countRef; i++) {
                    foreach (StemElement iParag in reporter.Header[i]) {
                        if (i == 2) {
                            iParag.HAlign = ParagraphAlignment.Right;
                        }
                        else if (i == 1) {
                            iParag.HAlign = ParagraphAlignment.Center;
                        }
                        else if (i == 0) {
                            iParag.HAlign = ParagraphAlignment.Left;
                        }
                    }
                }

                // The footer gets the same index-based alignment pass as the header.
                countRef = reporter.Footer.Count;
                for (int i = 0; i < countRef; i++) {
                    foreach (StemElement iParag in reporter.Footer[i]) {
                        if (i == 2) {
                            iParag.HAlign = ParagraphAlignment.Right;
                        }
                        else if (i == 1) {
                            iParag.HAlign = ParagraphAlignment.Center;
                        }
                        else if (i == 0) {
                            iParag.HAlign = ParagraphAlignment.Left;
                        }
                    }
                }
            }
            catch (Exception ex) {
                // The error is shown to the user and swallowed, so the header or footer may stay
                // partly built with whatever items were added before the failure.
                MessageBox.Show(ex.Message, Workspace.GetApplicationName(), MessageBoxButton.OK);
            }
        }
    }
}
