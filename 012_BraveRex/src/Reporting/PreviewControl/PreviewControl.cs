/*
 * A WPF user control that shows a report preview in a rich text box and exposes its commands as
 * dependency properties. Setting Replacer calls Update. With a replacer, Update has the report
 * factory build a preview page. Without one, it marks the data out of date, which swaps the rich
 * text box for a text block and strips the header and footer sections. The control keeps a full
 * and a simple FlowDocument: the first CheckFullSimpleMode call, on Loaded, captures the displayed
 * document, and later toggles swap between the two. The command handlers read the DataContext as
 * CommonData, then open an issue dialog or run a calculation.
 */
namespace BraveRex.Reporting.PreviewControl
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Documents;

    using BraveRex.Data;
    using BraveRex.Reporting;
    using BraveRex.Dialogs;
    using System.Collections.Generic;

    /// <summary>
    /// Логика взаимодействия для PreviewControl.xaml
    /// </summary>
    public partial class PreviewControl : UserControl, IPreview
    {
        /// <summary>
        /// DataIsOutOfDate is cleared before the page is generated, because GeneratePreview returns
        /// early while it is true. With a null Replacer the out-of-date text block is shown and the
        /// header and footer sections are removed instead.
        /// </summary>
        public void Update()
        {
            if (Replacer != null)
            {
                DataIsOutOfDate = false;
                ReportFactory.GeneratePreviewPage(Replacer);
            }
            else
            {
                DataIsOutOfDate = true;
                RemovePreviewBraveRex();
            }
        }

        #region StringReplacer
        /// <summary>
        /// The change callback runs Update for every new value, including null. WPF raises it only
        /// when the value actually changes, so assigning the same replacer instance again does not
        /// regenerate the preview.
        /// </summary>
        public static readonly DependencyProperty ReplacerProperty =
            DependencyProperty.Register("Replacer", typeof(StringReplacer), typeof(PreviewControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
            delegate(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                var pc = d as PreviewControl;
                if (pc != null)
                    pc.Update();
            }));

        public StringReplacer Replacer
        {
            get { return (StringReplacer)GetValue(ReplacerProperty); }
            set { SetValue(ReplacerProperty, value); }
        }
        #endregion

        #region CalculateCommand
        /// <summary>
        /// This and the three command properties below have no metadata, so they default to null
        /// and have no change callbacks.
        /// </summary>
        public static DependencyProperty CalculateCommandProperty =
            DependencyProperty.Register("CalculateCommand", typeof(ICommand), typeof(PreviewControl));
        public ICommand CalculateCommand
        {
            set { SetValue(CalculateCommandProperty, value); }
            get { return (ICommand)GetValue(CalculateCommandProperty); }
        }
        #endregion

        #region AddToNoteCommand
        public static DependencyProperty AddToNoteCommandProperty =
            DependencyProperty.Register("AddToNoteCommand", typeof(ICommand), typeof(PreviewControl));
        public ICommand AddToNoteCommand
        {
            set { SetValue(AddToNoteCommandProperty, value); }
            get { return (ICommand)GetValue(AddToNoteCommandProperty); }
        }
        #endregion

        #region UpdateNoteCommand
        public static DependencyProperty UpdateNoteCommandProperty =
            DependencyProperty.Register("UpdateNoteCommand", typeof(ICommand), typeof(PreviewControl));
        public ICommand UpdateNoteCommand
        {
            set { SetValue(UpdateNoteCommandProperty, value); }
            get { return (ICommand)GetValue(UpdateNoteCommandProperty); }
        }
        #endregion

        #region SaveToDXFCommand
        public static DependencyProperty SaveToDXFCommandProperty =
            DependencyProperty.Register("SaveToDXFCommand", typeof(ICommand), typeof(PreviewControl));
        public ICommand SaveToDXFCommand
        {
            set { SetValue(SaveToDXFCommandProperty, value); }
            get { return (ICommand)GetValue(SaveToDXFCommandProperty); }
        }
        #endregion

        /// <summary>
        /// The callback only sets btnSaveToDXF's visibility. Since the default is false and
        /// callbacks fire only on change, the button keeps its XAML visibility until the property
        /// is first set to true.
        /// </summary>
        public static readonly DependencyProperty ShowSaveToDXFProperty =
            DependencyProperty.Register("ShowSaveToDXF", typeof(bool), typeof(PreviewControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender,
                    delegate(DependencyObject d, DependencyPropertyChangedEventArgs e)
                    {
                        var pc = d as PreviewControl;
                        if (pc != null)
                        {
                            if (pc.ShowSaveToDXF == false)
                                pc.btnSaveToDXF.Visibility = Visibility.Collapsed;
                            else
                                pc.btnSaveToDXF.Visibility = Visibility.Visible;
                        }
                    }));


        public bool ShowSaveToDXF
        {
            set { SetValue(ShowSaveToDXFProperty, value); }
            get { return (bool)GetValue(ShowSaveToDXFProperty); }
        }

        public string path;

        /// <summary>
        /// The header and footer names are the section names removed from both documents when
        /// PreviewModeIsPartial is false.
        /// </summary>
        public string HeaderSectionName { get; set; }
        public string FooterSectionName { get; set; }
        /// <summary>
        /// When true, GeneratePreviewBraveRex and RemovePreviewBraveRex leave the documents'
        /// sections untouched.
        /// </summary>
        public bool PreviewModeIsPartial { get; set; }


        bool dataIsOutOfDate = false;
        /// <summary>
        /// The setter always toggles the two elements, even when the value is unchanged. A true
        /// value shows outTextBlock and collapses richTextBox1, and a false value does the reverse.
        /// </summary>
        public bool DataIsOutOfDate
        {
            set
            {
                dataIsOutOfDate = value;
                if (dataIsOutOfDate == true)
                {
                    outTextBlock.Visibility = Visibility.Visible;
                    richTextBox1.Visibility = Visibility.Collapsed;
                }
                else
                {
                    outTextBlock.Visibility = Visibility.Collapsed;
                    richTextBox1.Visibility = Visibility.Visible;
                }
            }
            get { return dataIsOutOfDate; }
        }

        public bool IsFullMode { get; set; }

        public FlowDocument SimpleDoc { get; set; }
        public FlowDocument FullDoc { get; set; }

        /// <summary>
        /// This flag stays false until the first CheckFullSimpleMode call captures the documents.
        /// After that, the toggle handler calls CheckFullSimpleMode to swap the displayed document.
        /// </summary>
        bool NeedToMakeCheckedManually = false;

        Window ownerWindow = null;

        public PreviewControl()
        {
            InitializeComponent();
            // The control starts out of date, so the text block is shown until a non-null Replacer
            // arrives.
            DataIsOutOfDate = true;
        }

        /// <summary>
        /// In non-partial mode, both documents lose their named header and footer sections before
        /// GeneratePreview runs. GeneratePreview itself still does nothing while the data is out of
        /// date.
        /// </summary>
        public void GeneratePreviewBraveRex()
        {
            if (PreviewModeIsPartial == false)
            {
                List<string> names = new List<string>();
                names.Add(HeaderSectionName);
                names.Add(FooterSectionName);
                // FullDoc and SimpleDoc must be non-null here, because this path does not check
                // them as RemovePreviewBraveRex does.
                FlowDocumentExtentions.RemoveAllSections(FullDoc.Blocks, names);
                FlowDocumentExtentions.RemoveAllSections(SimpleDoc.Blocks, names);
            }

            GeneratePreview();
        }

        /// <summary>
        /// Unlike the generate path, this method returns quietly when either document is still
        /// null, for example before Loaded has run, or when partial mode is on.
        /// </summary>
        public void RemovePreviewBraveRex()
        {
            bool b = FullDoc != null && SimpleDoc != null;
            if (!b)
                return;

            if (PreviewModeIsPartial)
                return;

            List<string> names = new List<string>();
            names.Add(HeaderSectionName);
            names.Add(FooterSectionName);

            FlowDocumentExtentions.RemoveAllSections(FullDoc.Blocks, names);
            FlowDocumentExtentions.RemoveAllSections(SimpleDoc.Blocks, names);
        }

        /// <summary>
        /// The IPreview members with EC3 names map directly onto the BraveRex methods.
        /// </summary>
        void IPreview.GeneratePreviewEC3() => GeneratePreviewBraveRex();

        void IPreview.RemovePreviewEC3() => RemovePreviewBraveRex();

        /// <summary>
        /// When the data is current, this method delegates to the report factory. The getter used
        /// here creates the factory on first access.
        /// </summary>
        public void GeneratePreview()
        {
            if (DataIsOutOfDate)
                return;

            ReportFactory rf = this.ReportFactory;
            if (rf != null)
                rf.GeneratePreviewDocument();
        }

        /// <summary>
        /// This works on the displayed document. A TextSharp factory gets the default conversion
        /// and a MigraDoc factory gets the conversion with the true flag. Any other factory leaves
        /// the document unchanged.
        /// </summary>
        public void ParseSubSupElements()
        {
            FlowDocument fDoc = this.richTextBox1.Document;

            if (ReportFactory != null && !ReportFactory.IsTextSharp())
            {
                if (!ReportFactory.IsMigraDoc())
                    return;

                FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks, true);
            }
            else
            {
                FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks);
            }
        }

        /// <summary>
        /// This makes the same choice as the parameterless overload, but on the given document. A
        /// null factory also takes the default conversion here, though the getter never returns
        /// null.
        /// </summary>
        public void ParseSubSupElements(FlowDocument fDoc)
        {
            if ((this.ReportFactory != null && ReportFactory.IsTextSharp()) ||
                (this.ReportFactory == null))
            {
                FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks);
                return;
            }

            bool b = ReportFactory.IsMigraDoc();
            b = !b;

            if (b) return;

            FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks, true);
        }

        /// <summary>
        /// On the first call, the document in the box becomes the full or simple document according
        /// to fullButton, and the other mode gets a new empty FlowDocument. On later calls, the box
        /// shows the document for the checked mode and the factory scrolls to its current block.
        /// </summary>
        public void CheckFullSimpleMode()
        {
            if (NeedToMakeCheckedManually == false)
            {
                if (fullButton.IsChecked.Value == false) // simple
                {
                    SimpleDoc = richTextBox1.Document;
                    FullDoc = new FlowDocument();
                }
                else // full
                {
                    FullDoc = richTextBox1.Document;
                    SimpleDoc = new FlowDocument();
                }

                // Each document is tagged with the factory's full or simple name, so the two can
                // be told apart through their Tag.
                FullDoc.SetValue(FrameworkContentElement.TagProperty, ReportFactory.FullDocName);
                SimpleDoc.SetValue(FrameworkContentElement.TagProperty, ReportFactory.SimpleDocName);

                NeedToMakeCheckedManually = true;
            }
            else
            {
                // The box only swaps which document object it displays, so content built earlier
                // for each mode is kept across toggles.
                if (fullButton.IsChecked.Value == false) // simple checked
                    richTextBox1.Document = SimpleDoc;
                else // full checked
                    richTextBox1.Document = FullDoc;

                ReportFactory rf = this.ReportFactory;
                if (rf != null)
                    rf.ScrollToCurrentBlock();
            }
        }

        /// <summary>
        /// The factory is created lazily, once, as the rMigraDoc implementation and is given this
        /// control as its Preview. There is no setter, so every caller shares that one instance.
        /// </summary>
        public ReportFactory ReportFactory
        {
            get
            {
                if (pReportFactory == null)
                {
                    pReportFactory = new rMigraDoc.ReportFactory();
                    if (pReportFactory != null)
                        this.pReportFactory.Preview = this;
                    return pReportFactory;
                }
                return pReportFactory;
            }
        }
        ReportFactory pReportFactory;

        /// <summary>
        /// Selecting everything and assigning empty text clears the content in place. The same
        /// FlowDocument object stays displayed, so whichever of FullDoc or SimpleDoc refers to it
        /// is emptied too.
        /// </summary>
        public void ClearPreviewWindow()
        {
            richTextBox1.Selection.Select(richTextBox1.Document.ContentStart, richTextBox1.Document.ContentEnd);
            richTextBox1.Selection.Text = string.Empty;
        }

        public void ShowProgressBar(int percent)
        {
            ;
        }

        private void UserControl_Initialized()
        {
            ;
        }

        ResourceDictionary IPreview.Resources
        {
            get
            {
                return this.Resources;
            }
        }

        private void richTextBox1_MouseLeave(object sender, MouseEventArgs e)
        {
            ReportFactory rf = this.ReportFactory;
            if (rf != null)
                rf.RTB_MouseLeave(sender, e);
        }

        /// <summary>
        /// The documents are captured before CalcNotePageOnLoad runs, so the factory sees both
        /// FullDoc and SimpleDoc set.
        /// </summary>
        private void userControl_Loaded(object sender, RoutedEventArgs e)
        {
            CheckFullSimpleMode();

            if (ReportFactory != null)
                ReportFactory.CalcNotePageOnLoad();
        }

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

        #region Forms-event-handlers
        /// <summary>
        /// This handler opens the issue dialog with no preset text and, on OK, passes the dialog's
        /// Result to Project.AddIssue. Without a CommonData DataContext it does nothing.
        /// </summary>
        void saveToDXFCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var Project = this.DataContext as CommonData;

            bool b = (Project != null && Project is CommonData);
            if ((Project == null) || (!b))
            {
                return;
            }

            FocusedControl.UpdateBindingSource();

            IssueDescriptionDialog idd = new IssueDescriptionDialog(ownerWindow);
            idd.Project = Project;
            bool? dialogResult = idd.ShowDialog();
            // A null dialog result is treated the same as Cancel.
            bool braverexResult = dialogResult.HasValue ? dialogResult.Value : false;
            if (braverexResult == false)
                return;

            // Both outcomes of AddIssue end the handler here, so its return value changes nothing.
            if (Project.AddIssue(idd.Result) != true)
                return;
        }

        /// <summary>
        /// This handler pre-fills the dialog with the project's current IssueName and, on OK, hands
        /// the edited text to UpdateIssue.
        /// </summary>
        void issueDescriptionCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommonData Project = this.DataContext as CommonData;

            bool b = (Project != null && Project is CommonData);
            if ((Project == null) || (!b))
            {
                return;
            }

            FocusedControl.UpdateBindingSource();

            IssueDescriptionDialog idd = new IssueDescriptionDialog(ownerWindow);
            idd.Result = Project.IssueName;
            idd.Project = Project;
            bool? dialogResult = idd.ShowDialog();
            bool braverexResult = dialogResult.HasValue ? dialogResult.Value : false;
            if (braverexResult == false)
                return;

            if (Project.UpdateIssue(idd.Result) != true)
                return;
        }

        /// <summary>
        /// This handler runs the project's calculation and discards the integer it returns through
        /// the out parameter.
        /// </summary>
        void calculateCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var Project = this.DataContext as CommonData;

            bool b = (Project != null && Project is CommonData);
            if ((Project == null) || (!b))
            {
                return;
            }

            int result;
            Project.Calculate(out result);
        }

        void userControl_GotFocus(object sender, RoutedEventArgs e)
        {
            ;
        }

        public bool IsFullChecked
        {
            get
            {
                return this.fullButton.IsChecked.Value;
            }
        }

        /// <summary>
        /// This handler records the mode from fullButton. Before the first CheckFullSimpleMode it
        /// stops there, because the documents are not yet captured. For example, after Loaded,
        /// checking simple sets IsFullMode to false and displays SimpleDoc.
        /// </summary>
        private void simpleButton_Checked(object sender, RoutedEventArgs e)
        {
            if (fullButton.IsChecked == true)
            {
                IsFullMode = true;
                if (NeedToMakeCheckedManually == false)
                    return;
            }
            else
            {
                IsFullMode = false;
                if (NeedToMakeCheckedManually == false)
                    return;
            }

            CheckFullSimpleMode();
        }
        #endregion
    }
}
