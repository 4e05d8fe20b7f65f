/*
 * A WPF dialog for entering an issue description for a CommonData project; it proposes a unique
 * default name and rejects duplicates on OK. The Project setter is needed after construction: it
 * fills the text box with a default unless Result was set first, and enables OK only when the
 * project reports it is calculated. The IsChanged flag, set only by assigning Result, chooses
 * which duplicate check OK uses. Calculate runs the project's check and updates OK and the warning
 * panel from its outcome.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using BraveRex.Data;
using BraveRex.Dialogs;


namespace BraveRex.Dialogs
{
	/// <summary>
	/// Interaction logic for IssueDescriptionDialog.xaml
	/// </summary>
	public partial class IssueDescriptionDialog : Window
	{
		public IssueDescriptionDialog()
		{
			InitializeComponent();

			// The three buttons take the shared application style only when the workspace reports
			// this application name.
			if (Workspace.GetApplicationName() == "ApplicationName")
			{
				Calculate_button.Style = (Style)(Application.Current.Resources["Button.Style"]);
				OK_button.Style = (Style)(Application.Current.Resources["Button.Style"]);
				Cancel_button.Style = (Style)(Application.Current.Resources["Button.Style"]);
			}
		}

		public IssueDescriptionDialog(Window owner)
		{
			InitializeComponent();

			if (Workspace.GetApplicationName() == "ApplicationName")
			{
				Calculate_button.Style = (Style)(Application.Current.Resources["Button.Style"]);
				OK_button.Style = (Style)(Application.Current.Resources["Button.Style"]);
				Cancel_button.Style = (Style)(Application.Current.Resources["Button.Style"]);
			}
			this.Owner = owner;
			// The owner's background is copied so the dialog matches it.
			this.Background = owner.Background;
		}
		/// <summary>
		/// True only after Result is assigned, which marks an edit of an existing issue.
		/// </summary>
		bool IsChanged = false;

		public string Result
		{
			get
			{
				return textBox.Text;
			}
			set
			{
				textBox.Text = value;
				IsChanged = true;
			}
		}


		private void OK_button_Click(object sender, RoutedEventArgs e)
		{
			StringBuilder sb;

			bool isValid;

			// Without a project there is nothing to check names against, so OK does nothing and
			// the dialog stays open.
			if (project == null)
			{
				return;
			}

			sb = new StringBuilder();
			// When editing, the issue's own current name must not count as a duplicate, so that
			// issue is excluded from the check.
			if (IsChanged == true)
			{
				sb.Append(Properties.Resources.AnotherIssueAlreadyExists);
				sb.Append(Environment.NewLine);
				sb.Append(Properties.Resources.EnterDifferentName);
				isValid = !project.IsIssueExistExceptCurrent(textBox.Text);
			}
			else
			{
				sb.Append(Properties.Resources.IssueAlreadyExists);
				sb.Append(Environment.NewLine);
				sb.Append(Properties.Resources.EnterDifferentName);
				isValid = !project.IsIssueExist(textBox.Text);
			}

			if (isValid == false)
			{
				MessageBox.Show(sb.ToString(), Properties.Resources.Duplication, MessageBoxButton.OK,
									MessageBoxImage.Exclamation, MessageBoxResult.OK);
				return;
			}

			// A true DialogResult tells the caller of ShowDialog that the entry was accepted.
			DialogResult = true;
			Close();
		}


		private void Calculate_button_Click(object sender, RoutedEventArgs e)
		{
			int NumberOfErrors;
			bool isValid;

			if (project == null)
			{
				return;
			}

			if (this.Owner is RootWindow)
			{
				(this.Owner as RootWindow).StartBusyIndicator();
			}


			// Производим проверку введенных данных
			isValid = project.Calculate(out NumberOfErrors);
			// The view is refreshed only when more than one error was reported.
			if (NumberOfErrors > 1)
			{
				// Обновляем представление
				FocusedControl.Refresh(this, RefreshDirection.Vertical, 0.5);
			}

			Warning_Panel.Visibility = isValid ? Visibility.Collapsed : Visibility.Visible;
			OK_button.IsEnabled = isValid;

			if (this.Owner is RootWindow)
			{
				(this.Owner as RootWindow).StopBusyIndicator();
			}

			if (isValid == false)
			{
				Close();
			}
		}

		private CommonData project;
		public CommonData Project
		{
			get
			{
				return project;
			}
			set
			{
				bool isValid;

				// OK stays disabled for a null value, and the stored project is left as it was.
				OK_button.IsEnabled = false;
				if (value == null)
				{
					return;
				}

				if (IsChanged == false)
				{
					string defaultDescription;
					string baseDescription;
					long mm;

					// Suffixes start at 1 and rise until no issue has that name; for a base B with
					// B1 already taken, the loop yields B2.
					mm = 1;
					/// Предлагаем пользователю название категории дефекта по умолчанию.
					baseDescription = value.GetDefaultIssueDescription();

					do
					{
						defaultDescription = baseDescription + mm.ToString();
						mm++;
					}
					while ((value.IsIssueExist(defaultDescription) == true));
					textBox.Text = defaultDescription;
				}

				project = value;
				ElementName.Content = project.ElementName;
				isValid = project.IsCalculated;
				OK_button.IsEnabled = isValid;
				Warning_Panel.Visibility = isValid ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		/// <summary>
		/// Each activation focuses the text box and selects its text so that typing replaces it.
		/// </summary>
		private void Window_Activated(object sender, EventArgs e)
		{
			textBox.Focus();
			textBox.SelectAll();
		}


	}
}
