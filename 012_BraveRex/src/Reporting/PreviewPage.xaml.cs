/*
 * Shows a report preview in a rich text box and lets the user switch it between a full and a
 * simple flow document. Building, scrolling and note-page work are passed to the ReportFactory
 * taken from the page's data context, or from the main window's data context if the page has none.
 * On load, CheckFullSimpleMode assigns the box's existing document to whichever mode fullButton
 * selects and creates an empty FlowDocument for the other mode. Later calls swap the box between
 * the two documents. IPreview exposes these operations and both documents, and the command
 * handlers add or rename an issue through a dialog or run the project calculation.
 */
using BraveRex.Data;
using BraveRex.Dialogs;
using BraveRex.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;


namespace BraveRex.Reporting
{
    /// <summary>
    /// Interaction logic for PreviewPage.xaml
    /// </summary>
    public partial class PreviewPage : Page, IPreview
    {
        public string path;
        /// <summary>
        /// Set by the first CheckFullSimpleMode call; until then, toggling fullButton only updates
        /// IsFullMode, so no swap is attempted before both documents exist.
        /// </summary>
        private bool fullHasBeenChecked;

        private Window parent;

        public String HeaderSectionName { get; set; }
        public String FooterSectionName { get; set; }
        public bool PreviewModeIsPartial { get; set; }
        public bool DataIsOutOfDate { get; set; }
        public bool IsFullMode { get; set; }
        public FlowDocument SimpleDoc { get; set; }
        public FlowDocument FullDoc { get; set; }

        public ReportFactory ReportFactory
        {
            get
            {
                // The page's own DataContext takes precedence; the result is null when neither
                // context is CommonData, so every caller below checks for null.
                var project = DataContext as CommonData ?? Application.Current.MainWindow.DataContext as CommonData;

                ReportFactory returner = null;
                if (project != null)
                    returner = project.ReportFactory;

                return returner;
            }
        }

        /// <summary>
        /// Generates the report in BraveRex3/BE format.
        /// </summary>
        public void GeneratePreviewEC3()
        {
            bool partial = PreviewModeIsPartial;

            // In non-partial mode the header and footer sections are stripped from both documents
            // before regenerating, so FullDoc and SimpleDoc must already be set or the Blocks
            // access throws.
            if (!partial)
            {
                List<String> removeElementNames = new List<String>();
                removeElementNames.Add(HeaderSectionName);
                removeElementNames.Add(FooterSectionName);
                FullDoc.Blocks.RemoveAllSections(removeElementNames);
                SimpleDoc.Blocks.RemoveAllSections(removeElementNames);
            }

            GeneratePreview();
        }

        /// <summary>
        /// Removes only certain sections of the preview.
        /// </summary>
        public void RemovePreviewEC3()
        {
            List<String> removeElementNames;

            // Returns without change if called before CheckFullSimpleMode has created both
            // documents.
            if (FullDoc == null || SimpleDoc == null)
                return;

            bool partial = PreviewModeIsPartial;
            if (partial)
                return;

            removeElementNames = new List<String>();
            removeElementNames.Add(HeaderSectionName);
            removeElementNames.Add(FooterSectionName);

            FullDoc.Blocks.RemoveAllSections(removeElementNames);
            SimpleDoc.Blocks.RemoveAllSections(removeElementNames);
        }

        public void GeneratePreview()
        {
            // While the data is stale, the existing preview is left as it is rather than rebuilt.
            if (DataIsOutOfDate)
                return;

            var report = ReportFactory;

            if (report != null)
                report.GeneratePreviewDocument();
        }

        public void ParseSubSupElements()
        {
            FlowDocument doc = richTextBox1.Document;

            // A missing factory is handled like TextSharp; MigraDoc passes true to the converter;
            // any other factory kind leaves the document untouched.
            if (ReportFactory == null || ReportFactory.IsTextSharp())
            {
                FlowDocumentExtentions.ConvertSubSupToRTBFormat(doc.Blocks);
            }
            else if (ReportFactory.IsMigraDoc())
            {
                FlowDocumentExtentions.ConvertSubSupToRTBFormat(doc.Blocks, true);
            }
        }

        /// <summary>
        /// Same choice as the overload above, but applied to the given document instead of the one
        /// shown in the box.
        /// </summary>
        public void ParseSubSupElements(FlowDocument fDoc)
        {
            if (ReportFactory == null || ReportFactory.IsTextSharp())
            {
                FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks);
            }
            else if (ReportFactory.IsMigraDoc())
            {
                FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks, true);
            }
        }

        public void CheckFullSimpleMode()
        {
            if (!fullHasBeenChecked)
            {
                // First call only: if fullButton is unchecked, the box's current document becomes
                // SimpleDoc and FullDoc starts empty, and the reverse when it is checked.
                if (!fullButton.IsChecked.Value)
                {
                    SimpleDoc = richTextBox1.Document;
                    FullDoc = new FlowDocument();
                }
                else
                {
                    FullDoc = richTextBox1.Document;
                    SimpleDoc = new FlowDocument();
                }

                // The tags let the report code tell the two documents apart whichever one was
                // created here.
                FullDoc.Tag = BraveRex.Reporting.ReportFactory.FullDocName;
                SimpleDoc.Tag = BraveRex.Reporting.ReportFactory.SimpleDocName;
                fullHasBeenChecked = true;
                return;
            }

            // Later calls show the document matching the toggle, then ask the factory to scroll
            // back to the current block in the newly shown document.
            if (!fullButton.IsChecked.Value)
                richTextBox1.Document = SimpleDoc;
            else
                richTextBox1.Document = FullDoc;

            var report = ReportFactory;
            if (report != null)
                report.ScrollToCurrentBlock();
        }

        void fullButton_Checked(object sender, RoutedEventArgs e)
        {
            // IsFullMode follows the toggle even before the first check, so it is correct when
            // CheckFullSimpleMode later runs on load.
            if (this.fullButton.IsChecked.Value)
                IsFullMode = true;
            else
                IsFullMode = false;

            if (!fullHasBeenChecked)
                return;

            CheckFullSimpleMode();
        }


        public void ClearPreviewWindow()
        {
            // Selecting the whole content and replacing its text empties the document in place, so
            // the FullDoc or SimpleDoc reference to it stays valid.
            richTextBox1.Selection.Select(richTextBox1.Document.ContentStart, richTextBox1.Document.ContentEnd);
            richTextBox1.Selection.Text = String.Empty;
        }


        public void ShowProgressBar(Int32 percent)
        {
        }

        void richTextBox1_GotFocus(object o, RoutedEventArgs rea)
        {

        }

        private void RTB_MouseLeave(object sender, MouseEventArgs e)
        {
            ReportFactory report = ReportFactory;
            if (report == null)
                return;

            report.RTB_MouseLeave(sender, e);
        }

        private void PreviewPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The documents are bound before the note page is calculated, since the factory works
            // on them.
            CheckFullSimpleMode();

            var report = ReportFactory;
            if (report != null)
                report.CalcNotePageOnLoad();
        }

        public bool IsFullChecked
        {
            get
            {
                // Nullable Value throws if the toggle is ever in its indeterminate (null) state.
                return fullButton.IsChecked.Value;
            }
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommonData obj = DataContext as CommonData;
            bool? added = null;

            if (obj == null)
                return;

            // Pushes any pending edit in the focused control into its binding source before the
            // dialog reads the project.
            FocusedControl.UpdateBindingSource();

            IssueDescriptionDialog dlg = new IssueDescriptionDialog(parent);

            dlg.Project = obj;
            added = dlg.ShowDialog();

            // A null dialog result, such as a closed window, counts as cancel and adds nothing.
            if (added ?? false)
            {
                obj.AddIssue(dlg.Result);
            }
        }

        

        private void SetIssueName(object sender, ExecutedRoutedEventArgs e)
        {
            CommonData obj = DataContext as CommonData;
            bool? added = null;

            if (obj == null)
                return;

            FocusedControl.UpdateBindingSource();

            IssueDescriptionDialog dlg = new IssueDescriptionDialog(parent);

            // The dialog starts with the current issue name, and the project is updated only if
            // the user confirms.
            dlg.Result = obj.IssueName;
            dlg.Project = obj;

            added = dlg.ShowDialog();
            if (added ?? false)
            {
                obj.UpdateIssue(dlg.Result);
            }
        }


        private void ExportAll(object sender, ExecutedRoutedEventArgs e)
        {
            CommonData obj = DataContext as CommonData;

            if (obj != null)
            {
                int result;
                // The count returned through the out parameter is not used here.
                obj.Calculate(out result);
            }
        }
        #region IPreview Members


        /// <summary>
        /// The explicit IPreview members forward to the public properties and methods, so both
        /// views share the same state.
        /// </summary>
        FlowDocument IPreview.FullDoc
        {
            get
            {
                return FullDoc;
            }

            set
            {
                FullDoc = value;
            }
        }

        FlowDocument IPreview.SimpleDoc
        {
            get
            {
                return SimpleDoc;
            }

            set
            {
                SimpleDoc = value;
            }
        }

        void IPreview.CheckFullSimpleMode()
        {
            CheckFullSimpleMode();
        }

        void IPreview.ParseSubSupElements(FlowDocument fDoc)
        {
            ParseSubSupElements(fDoc);
        }

        #endregion

        #region IPreview Members


        ResourceDictionary IPreview.Resources
        {
            get { return Resources; }
        }

        #endregion
    }

    /// <summary>
    /// Lets report code drive a preview through its documents, header and footer section names and
    /// mode flags.
    /// </summary>
    public interface IPreview
    {
        void GeneratePreviewEC3();
        void RemovePreviewEC3();
        void GeneratePreview();
        void ParseSubSupElements();
        void ClearPreviewWindow();
        void ShowProgressBar(Int32 percent);
        void CheckFullSimpleMode();
        void ParseSubSupElements(FlowDocument fDoc);

        //Properties

        FlowDocument FullDoc { get; set; }
        FlowDocument SimpleDoc { get; set; }
        Boolean DataIsOutOfDate { get; set; }
        String HeaderSectionName { get; set; }
        String FooterSectionName { get; set; }
        Boolean IsFullMode { get; set; }
        Boolean PreviewModeIsPartial { get; set; }
        ReportFactory ReportFactory { get; }
        ResourceDictionary Resources { get; }
    }
}
