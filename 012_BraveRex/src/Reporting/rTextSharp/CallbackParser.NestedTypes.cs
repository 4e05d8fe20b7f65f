using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows;
using System.Data.SqlTypes;

namespace BraveRex.Reporting.rTextSharp
{
    /// <summary>
    /// Used to replace command tags with actual field data
    /// </summary>
    public partial class CallbackParser
    {
        /// <summary>
        /// Holds one field's replacement text together with optional font settings; each nullable
        /// member stays null when that setting is not given.
        /// </summary>
        class Parms
        {
            public string sFieldValue { get; set; }
            /// <summary>
            /// Nullable so that an unset font ID can be told apart from an ID of zero.
            /// </summary>
            public Nullable<int> iFontID { get; set; }
            public Nullable<float> fFontSize { get; set; }
            public Nullable<float> fFontScaleDown { get; set; }
            public Nullable<float> fLineHeight { get; set; }
            /// <summary>
            /// Holds an iTextSharp font object, kept alongside the nullable numeric settings.
            /// </summary>
            public Font fFont { get; set; }
        }

        /// <summary>
        /// Generate mode options
        /// </summary>
        public enum eGenerate : int
        {
            /// <summary>
            /// Genetate a RTF file (not supported), Open in WORD as a template
            /// To generate the final document
            /// </summary>
            egRTFPreview            = 0,
            /// <summary>
            /// Generate a RTF file
            /// </summary>
            egRTF = 1,
            /// <summary>
            /// Generate a PDF file
            /// </summary>
            egPDF = 2
        };
    }
}
