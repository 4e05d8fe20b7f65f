/*
 * Shows a calculation note in a rich text box and lets the user switch between a full and a simple
 * version of it with two radio buttons. The report factory is found lazily through the CommonData
 * in the page's or main window's data context. It supplies the document names, scrolling, PDF and
 * RTF export, and section moves and deletes. On load, CheckFullSimpleMode first captures the text
 * box's document as the full or the simple one and pairs it with an empty partner; later calls
 * only swap which stored document is shown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;

using BraveRex.Data;
using BraveRex.Common;
using BraveRex.Controls.Viewers;
using LocRep = BraveRex.Reporting.LocRepHelper.LocRep;

namespace BraveRex.Reporting
{
	/// <summary>
	/// Interaction logic for CalculationNotePage.xaml
	/// </summary>
	public partial class CalculationNotePage : Page
	{
		public string path;

		public bool PreviewModeIsPartial { get { return ReportFactory != null ? ReportFactory.PreviewModeIsPartial : false; } }
		public bool DataIsOutOfDate { get; set; }
		public bool IsFullMode { get; set; }
		public FlowDocument SimpleDoc { get; set; }
		public FlowDocument FullDoc { get; set; }

		bool IsDocPulled = false;

		CommonData myCommonData;
		/// <summary>
		/// CommonData is cached once found, from the page's own DataContext under the EC7FD
		/// application type and from the main window's otherwise. While none is found, this returns
		/// null and looks again on the next call.
		/// </summary>
		public ReportFactory ReportFactory
		{
			get
			{
				if (myCommonData == null)
				{
					myCommonData = (Workspace.GetApplicationType() == AppType.EC7FD) ? DataContext as CommonData : Application.Current.MainWindow.DataContext as CommonData;
                    if (myCommonData == null)
                        return null;
				}
                return myCommonData.ReportFactory;
			}
		}

		public CalculationNotePage()
		{

			InitializeComponent();

			// Under this application name, each Button in sButtons gets the FullRTB style from the
			// application resources; other children keep theirs.
			if (Workspace.GetApplicationName() == "Bugs~Light")
				foreach (FrameworkElement tb in sButtons.Children)
				{
					if (tb is Button)
						tb.Style = (Application.Current.Resources[LocRep.FullRTB]) as System.Windows.Style;
				}
			DataIsOutOfDate = true;
		}

		/// <summary>
		/// A page that takes over the note of the page it replaces (null on first startup): its
		/// documents and its full or simple mode.
		/// </summary>
		public CalculationNotePage(CalculationNotePage previous)
			: this()
		{
			if (previous == null || !previous.IsDocPulled)
				return;
			IsFullMode = previous.IsFullMode;
			FullDoc = previous.FullDoc;
			SimpleDoc = previous.SimpleDoc;
			// A document belongs to one text box at a time.
			previous.richTextBox1.Document = new FlowDocument();
			radioButton1.IsChecked = IsFullMode;
			radioButton2.IsChecked = !IsFullMode;
			richTextBox1.Document = IsFullMode ? FullDoc : SimpleDoc;
			// Marking the documents as pulled makes the load-time CheckFullSimpleMode swap them in
			// rather than recapture the text box's document, which would replace the taken-over
			// pair.
			IsDocPulled = true;
		}

		public void ParseSubSupElements()
		{
			var fDoc = richTextBox1.Document;
			// With no factory or a TextSharp factory, sub/superscript is converted without the
			// flag; MigraDoc passes true; any other factory leaves the document unchanged.
			if (ReportFactory == null || ReportFactory.IsTextSharp())
			{
				FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks);
				return;
			}
			if (!ReportFactory.IsMigraDoc())
				return;
			FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks, true);
		}

		/// <summary>
		/// Same choice of conversion as above, applied to the given document instead of the one
		/// shown.
		/// </summary>
		public void ParseSubSupElements(FlowDocument fDoc)
		{
			if (ReportFactory == null || ReportFactory.IsTextSharp())
				FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks);
			else if (ReportFactory.IsMigraDoc())
				FlowDocumentExtentions.ConvertSubSupToRTBFormat(fDoc.Blocks, true);
		}

		public void CheckFullSimpleMode()
		{
			// First call: whichever mode is checked keeps the current document, and the other mode
			// starts from a new empty one. Both are then tagged with the factory's names.
			if (!IsDocPulled)
			{
				bool? state = radioButton1.IsChecked;
				if (state.Value == true)
				{
					FullDoc = richTextBox1.Document;
					SimpleDoc = new FlowDocument();
				}
				else
				{
					SimpleDoc = richTextBox1.Document;
					FullDoc = new FlowDocument();
				}
				FullDoc.Tag = ReportFactory.FullDocName;
				SimpleDoc.Tag = ReportFactory.SimpleDocName;
				IsDocPulled = true;
			}
			else
			{
				if (radioButton1.IsChecked.Value)
					richTextBox1.Document = FullDoc;
				else
					richTextBox1.Document = SimpleDoc;

				ReportFactory rf = ReportFactory;
				if (rf == null) return;
				// After a swap the factory scrolls to its current block; without a factory the
				// swap alone stands.
				rf.ScrollToCurrentBlock();
			}
		}

		void radioButton2_Checked_1(object sender, RoutedEventArgs e)
		{
			// The mode follows radioButton1 whichever button raised the event. Before the
			// documents are pulled, only the mode is recorded.
			var state = radioButton1.IsChecked;
			if (state.Value == false)
				IsFullMode = false;
			else
				IsFullMode = true;
			if (IsDocPulled)
				CheckFullSimpleMode();
		}

		public void ClearPreviewWindow()
		{
			// Selecting all content and setting empty text clears the shown document in place, so
			// FullDoc or SimpleDoc still refers to the same, now empty, object.
			richTextBox1.Selection.Select(richTextBox1.Document.ContentStart, richTextBox1.Document.ContentEnd);
			richTextBox1.Selection.Text = String.Empty;
		}

		public void ShowProgressBar(int percent)
		{
		}
		void stackPanel1_Loaded(object sender, RoutedEventArgs e)
		{
		}

		void richTextBox1_MouseLeave(object sender, MouseEventArgs e)
		{
			ReportFactory rf;
			if ((rf = ReportFactory) == null) return;
			rf.RTB_MouseLeave(sender, e);
		}

		public bool IsFullChecked { get { return radioButton1.IsChecked.Value; } }

		void SaveAsPDF_Executed_1(object sender, ExecutedRoutedEventArgs e)
		{
			Microsoft.Win32.SaveFileDialog saveFile = new Microsoft.Win32.SaveFileDialog();
			saveFile.DefaultExt = LocRep.pdfExt;
			saveFile.Filter = LocRep.FilterPDF;
			var result = saveFile.ShowDialog();

			// A cancelled dialog or a missing factory writes nothing. On success the file is
			// opened with Process.Start.
			if (result != true) return;

			string path = saveFile.FileName;
			var rf = ReportFactory;
			if (rf == null) return;
			try
			{
				rf.GeneratePDF(path);
				System.Diagnostics.Process.Start(path);
			}
			catch (System.IO.IOException)
			{
				MessageBox.Show(Properties.Resources.FileAlreadyInUse, Properties.Resources.SaveAsPDF, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			catch (System.Exception)
			{
				MessageBox.Show(Properties.Resources.SavePDFError, Properties.Resources.SaveAsPDF, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		void SaveAsDOC_Executed_1(object sender, ExecutedRoutedEventArgs e)
		{
			Microsoft.Win32.SaveFileDialog saveFile = new Microsoft.Win32.SaveFileDialog();
			saveFile.DefaultExt = LocRep.rtfExt;
			saveFile.Filter = LocRep.FilterRTF;

			var result = saveFile.ShowDialog();
			if (result != true) return;

			string path = saveFile.FileName;
			var rf = ReportFactory;
			if (rf == null) return;
			try
			{
				rf.GenerateRTF(path);
				System.Diagnostics.Process.Start(path);
			}
			catch (System.IO.IOException)
			{
				MessageBox.Show(Properties.Resources.FileAlreadyInUse, Properties.Resources.SaveAsDOC, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}
		void Move_Up_Executed(object sender, ExecutedRoutedEventArgs e)
		{
		   // The combo lists localized section names, so each is mapped back to its section name
		   // before the factory moves or removes it.
		   ReportFactory.MoveReplacerUp(ReportFactory.LocalizedToSectionName((string) CurTextBlockCombo.SelectedItem));
		}

		void Move_Down_Executed(object sender, ExecutedRoutedEventArgs e)
		{
		    ReportFactory.MoveReplacerDown(ReportFactory.LocalizedToSectionName((string) CurTextBlockCombo.SelectedItem));
		}

		void Del_Executed(object sender, ExecutedRoutedEventArgs e)
		{
		    ReportFactory.RemoveBlock(ReportFactory.LocalizedToSectionName((string) CurTextBlockCombo.SelectedItem));
		}

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
			// Documents are captured or swapped before the factory runs its own load step.
			CheckFullSimpleMode();
			var rf = ReportFactory;
			if (rf == null) return;
			rf.CalcNotePageOnLoad();
        }

	}
}
