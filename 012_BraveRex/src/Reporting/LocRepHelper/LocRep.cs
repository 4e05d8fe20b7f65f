namespace BraveRex.Reporting.LocRepHelper
{
    /// <summary>
    /// Keys and file-dialog texts the calculation note page uses when it saves the note.
    /// </summary>
    public static class LocRep
    {
        /// <summary>Application resource key of the style for the page's buttons in Bugs~Light.</summary>
        public const string FullRTB = "FullRTB";
        public const string pdfExt = ".pdf";
        public const string FilterPDF = "PDF (*.pdf)|*.pdf";
        public const string rtfExt = ".rtf";
        public const string FilterRTF = "RTF (*.rtf)|*.rtf";
    }
}
