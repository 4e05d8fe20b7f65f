/*
 * Adapts a MigraDoc-based report to the shared report factory contract. Most overrides pass
 * header, footer, password and rendering calls straight to currentReportSimple. Font attributes
 * are packed into an integer bit mask, and FontsCash uses that mask and the point size as keys for
 * reusing Font objects. GetData turns the personalization items into POData records, storing image
 * bytes in ImageStore and formatting dates. EndPersonalization puts back the strings that the
 * resource replacer removed.
 */
using System;
using BraveRex.Converters;
using BraveRex.Reporting.Properties;
using BraveRex.Data;
using BraveRex.Data.Personalization;
using SgmlReaderDll;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using System.Windows;
using System.Collections.Generic;
namespace BraveRex.Reporting.rMigraDoc
{
    public partial class ReportFactory : BraveRex.Reporting.ReportFactory, IEnumerable<StringReplacer>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Each attribute is one bit, so a combination fits in a single int key; for example, bold
        /// plus italic is 1 | 2 = 3.
        /// </summary>
        public class FontStyle
        {
            [Flags]
            public enum eFontStyle
            {
                fsNormal = 0,
                fsBold = 1,
                fsItalic = 2,
                fsUnderline = 4,
                fsSubscript = 8,
                fsSuperscript = 16
            }

            /// <summary>
            /// Tests one bit and ignores the others: IsBold(5) is true because 5 &amp; 1 = 1, while
            /// IsItalic(5) is false because 5 &amp; 2 = 0.
            /// </summary>
            public static bool IsBold(int style)
            {
                return (style & (int)eFontStyle.fsBold) != 0;
            }

            public static bool IsItalic(int style)
            {
                return (style & (int)eFontStyle.fsItalic) != 0;
            }

            public static bool IsUnderline(int style)
            {
                return (style & (int)eFontStyle.fsUnderline) != 0;
            }

            public static bool IsSubscript(int style)
            {
                return (style & (int)eFontStyle.fsSubscript) != 0;
            }

            public static bool IsSuperscript(int style)
            {
                return (style & (int)eFontStyle.fsSuperscript) != 0;
            }

            /// <summary>
            /// Builds the mask from a Font. Only Underline.Single sets fsUnderline, so any other
            /// underline kind adds no bit.
            /// </summary>
            public static int GetStyle(Font font)
            {
                int intStyle = 0;
                if (font.Bold)
                    intStyle |= (int)eFontStyle.fsBold;
                if (font.Italic)
                    intStyle |= (int)eFontStyle.fsItalic;
                if (font.Underline == Underline.Single)
                    intStyle |= (int)eFontStyle.fsUnderline;
                if (font.Subscript == true)
                    intStyle |= (int)eFontStyle.fsSubscript;
                if (font.Superscript == true)
                    intStyle |= (int)eFontStyle.fsSuperscript;

                return intStyle;
            }
        }

        public class FontsCash
        {
            /// <summary>
            /// FAS maps a size in hundredths of a point to an inner map from style mask to Font.
            /// </summary>
            Dictionary<int, Dictionary<int, Font>> FAS;

            public void PutFont(float size, int style, Font font)
            {
                // Scaling by 100 and truncating means sizes closer than 0.01 share a key: 10.5
                // gives 1050, and 10.504 also gives 1050.
                int intSize = (int)(size * 100);
                Dictionary<int, Font> dict = null;
                if (!FAS.TryGetValue(intSize, out dict))
                {
                    dict = new Dictionary<int, Font>();
                    FAS[intSize]=dict;
                }
                // A later font for the same size and style replaces the earlier one.
                dict[style] = font;
            }

            /// <summary>
            /// Uses the same scaling as PutFont so the keys match, and returns null when the size
            /// or the style is missing, which callers must treat as a cache miss.
            /// </summary>
            public Font GetFont(float size, int style)
            {
                int intSize = (int)(size * 100);
                Dictionary<int, Font> dict = null;
                Font rv;
                if (!FAS.TryGetValue(intSize, out dict))
                {
                    return null;
                }
                if (!dict.TryGetValue(style, out rv))
                {
                    return null;
                }
                return rv;
            }

            public FontsCash()
            {
                FAS = new Dictionary<int, Dictionary<int, Font>>();

            }
        }

        /// <summary>
        /// Does no work and reports success for any name.
        /// </summary>
        public override bool InitializeSystemFont(string nm)
        {
            return true;
        }

        /// <summary>
        /// The footer index or count from currentReportSimple is passed back unchanged.
        /// </summary>
        public override int CreateFooter()
        {
            return currentReportSimple.footers.CreateFooter();
        }

        public override int CreateHeader()
        {
            return currentReportSimple.headers.CreateHeader();
        }

        public override int GetHeadersCount()
        {
            return currentReportSimple.headers.Count;
        }

        public override Exception Exception { get ; set ; }

        public override void BeginPersonalization()
        {
        }

        public override void EndPersonalization()
        {
            // BeginPersonalization does nothing, so the only paired effect is restoring the
            // removed strings here.
            resourceReplacer.RestoreRemovedStrings();
        }

        public override bool RenderRTF(string fname)
        {
            return currentReportSimple.RenderRTF(fname);
        }

        public override bool RenderPDF(string fname)
        {
            return currentReportSimple.RenderPDF(fname);
        }

        /// <summary>
        /// value is cast to string as the target file name. The method returns an empty string on
        /// success and the parsing error text on failure. Any other device type returns an empty
        /// string without rendering.
        /// </summary>
        public override string RenderDocument(LogicalDevice.DeviceType type, object value)
        {
            switch (type)
            {
                case LogicalDevice.DeviceType.FileRTF:
                    return currentReportSimple.RenderRTF((string)value)
                               ? string.Empty
                               : Resources.HTMLParsingError;
                case LogicalDevice.DeviceType.FilePDF:
                    return currentReportSimple.RenderPDF((string)value)
                               ? string.Empty
                               : Resources.HTMLParsingError;
            }
            return string.Empty;
        }

        public override string OwnerPassword
        {
            get
            {
                return currentReportSimple.OwnerPassword;
            }
            set
            {
                currentReportSimple.OwnerPassword = value;
            }
        }

        public override bool IsHeaderOnEachPage
        {
            // The set value is discarded and the getter returns true, so headers cannot be limited
            // to one page here.
            set
            {
            }
            get
            {
                return true;
            }
        }

        public override bool IsFooterOnEachPage
        {
            set
            {
            }
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns one POData per personalization item, or an empty array when there are no items.
        /// </summary>
        public override POData[] GetData()
        {
            XmlReportData rds = ((XmlReportData)this.patterns.PersonalizationData);
            POData[] rv = new POData[rds.Count];
            if (rds.Count < 1)
                return rv;

            // One converter is created before the loop and shared by every date item.
            DateTimeToStringConverter c = new DateTimeToStringConverter();
            c.FormatType = DateTimeToStringConverter.DT_FULL_DATE_FORMAT;
            for (int i = 0; i < rds.Count; i++)
            {
                PersonalizationItem x = rds[i];
                POData y = new POData();
                y.initial ="";
                // The text is passed as both arguments to the replacer.
                y.value = resourceReplacer.Replace(x.Text, x.Text);
                y.pl = getAlign(x.Placement);
                y.align = getAlignment(x.Align);
                if (x.ItemType == typeof(DateTime))
                {
                    y.isDefault = x.IsDefault;
                    // Dates use the full date format and the current thread's culture, and they
                    // replace the text value set above.
                    y.value = (string)c.Convert(x.Date, x.ItemType, null, System.Threading.Thread.CurrentThread.CurrentCulture);
                }
                else
                    if (x.ItemType == typeof(byte[]))
                    {
                        byte[] img = x.Bitmap;
                        // The key uses the item's own Index rather than the loop position i, so
                        // the same Index always maps to the same stored image.
                        string bookMark = BraveRex.Reporting.ReportFactory.baseImageName + rds[i].Index.ToString();
                        ImageStore.PutImage(bookMark, img);
                        y.isDefault = x.IsDefault;
                        // For images, value holds the ImageStore key, not the bytes.
                        y.value = bookMark;
                    }
                rv[i] = y;
            }
            return rv;
        }

        public override void SetData(POData[] d, int page)
        {
        }
        /// <summary>
        /// repls maps a page number to its replacer. Dictionary.Add throws ArgumentException if the
        /// same page is added twice.
        /// </summary>
        Dictionary<int, StringReplacer> repls;
        public override void AddResourceReplacer(StringReplacer replacer)
        {
            base.AddResourceReplacer(replacer);

            // The base class receives every replacer, but only those that are neither the current
            // resourceReplacer nor rtfResourceReplacer are recorded by page.
            if (resourceReplacer != replacer && replacer != rtfResourceReplacer)
                repls.Add(replacer.Page, replacer);

        }

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return null;
        }

        #endregion
    }
}
