/*
 * A WPF dialog for picking three settings from combo boxes: the UI culture, the report culture and
 * the national annex. The constructor may restyle the grid and buttons, then hides items according
 * to the application type. It then selects the items whose Tag matches the current Culture values
 * and records those tags. On the close command, each setting whose selected tag differs from its
 * recorded tag is written back to Culture, and the window then closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;

namespace BraveRex.Dialogs
{
	public partial class CultureSelectorDialog : Window
	{
		#region Local variables

		/// <summary>
		/// These hold the tags current when the dialog opened, and CloseCommand_Executed compares
		/// the selected tags against them.
		/// </summary>
		private string lastUICulture;
		private string lastReportCulture;
		private string lastAnnexName;

		#endregion

		#region Constructors

		/// <summary>
		/// The owner is optional, and when given the dialog also copies its Background; the
		/// resource styles are applied only when the application name matches.
		/// </summary>
		public CultureSelectorDialog(Window owner = null)
		{
			InitializeComponent();

			//Main
			if (Workspace.GetApplicationName() == "APP_NAME")
			{
				gMainGrid.Style = (Style)Application.Current.
					Resources["MainGridStyle"];

				// Only direct Border children of the grid are restyled, so nested borders keep
				// their XAML style.
				foreach (FrameworkElement element in gMainGrid.Children)
				{
					if (element is Border)
						element.Style = (Style)Application.Current.
							Resources["BorderStyle"];
				}

				foreach (FrameworkElement element in sMainPanel.Children)
				{
					if (element is Button)
						element.Style = (Style)Application.Current.
							Resources["ButtonStyle"];
				}
			}

			if (owner != null)
			{
				Owner = owner;
				Background = owner.Background;
			}

			// Each restriction method returns at once unless the application type matches its own.
			// Hiding only collapses items, so SelectCurrentCultures can still select a hidden item
			// that matches a current value.
			ApplyEC7FDRestrictions();
			ApplyEC3SCRestrictions();
			SelectCurrentCultures();
		}

		#endregion

		#region Private section

		/// <summary>
		/// For EC3SC, ru-RU is hidden from the UI and report lists, and ten tags are hidden from
		/// the annex list.
		/// </summary>
		private void ApplyEC3SCRestrictions()
		{
			string ruRU, enUS, frFR, nlBE, fiFI;
			string esES, deDE, ptPT, roRO, itIT;

			if (Workspace.GetApplicationType() != AppType.EC3SC)
				return;

			ruRU = "ru-RU";
			enUS = "en-US";
			frFR = "fr-FR";
			nlBE = "nl-BE";
			fiFI = "fi-FI";
			esES = "es-ES";
			deDE = "de-DE";
			ptPT = "pt-PT";
			roRO = "ro-RO";
			itIT = "it-IT";

			foreach (ComboBoxItem ci in UICultureCombo.Items)
			{
				if ((string)ci.Tag == ruRU)
					ci.Visibility = Visibility.Collapsed;
			}

			foreach (ComboBoxItem ci in ReportCultureCombo.Items)
			{
				if ((string)ci.Tag == ruRU)
					ci.Visibility = Visibility.Collapsed;
			}

			foreach (ComboBoxItem ci in NationalAnnexCombo.Items)
			{
				if ((string)ci.Tag == ruRU ||
					(string)ci.Tag == enUS ||
					(string)ci.Tag == frFR ||
					(string)ci.Tag == nlBE ||
					(string)ci.Tag == fiFI ||
					(string)ci.Tag == esES ||
					(string)ci.Tag == deDE ||
					(string)ci.Tag == ptPT ||
					(string)ci.Tag == roRO ||
					(string)ci.Tag == itIT)
					ci.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// For EC7FD, ru-RU is hidden from the UI and report lists, and seven tags are hidden from
		/// the annex list.
		/// </summary>
		private void ApplyEC7FDRestrictions()
		{
			string ruRU, frFR, deDE, nlBE;
			string bgBG, daDK, fiFI;

			if (Workspace.GetApplicationType() != AppType.EC7FD)
				return;

			ruRU = "ru-RU";
			frFR = "fr-FR";
			deDE = "de-DE";
			nlBE = "nl-BE";
			bgBG = "bg-BG";
			daDK = "da-DK";
			fiFI = "fi-FI";

			foreach (ComboBoxItem ci in UICultureCombo.Items)
			{
				if ((string)ci.Tag == ruRU)
					ci.Visibility = Visibility.Collapsed;
			}

			foreach (ComboBoxItem ci in ReportCultureCombo.Items)
			{
				if ((string)ci.Tag == ruRU)
					ci.Visibility = Visibility.Collapsed;
			}

			foreach (ComboBoxItem ci in NationalAnnexCombo.Items)
			{
				if ((string)ci.Tag == ruRU ||
					(string)ci.Tag == frFR ||
					(string)ci.Tag == deDE ||
					(string)ci.Tag == nlBE ||
					(string)ci.Tag == bgBG ||
					(string)ci.Tag == daDK ||
					(string)ci.Tag == fiFI)
					ci.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Every item whose Tag equals the current name is marked selected. For example, "de-DE"
		/// selects the item tagged "de-DE", and if no item matches, that combo has no selection.
		/// </summary>
		private void SelectCurrentCultures()
		{
			lastUICulture = Culture.CurrentCultureName;

			foreach (ComboBoxItem i in UICultureCombo.Items)
			{
				if ((string)i.Tag == lastUICulture)
					i.IsSelected = true;
			}

			lastReportCulture = Culture.CurrentReportCultureName;

			foreach (ComboBoxItem i in ReportCultureCombo.Items)
			{
				if ((string)i.Tag == lastReportCulture)
					i.IsSelected = true;
			}

			lastAnnexName = Culture.CurrentNationalAnnexName;

			foreach (ComboBoxItem i in NationalAnnexCombo.Items)
			{
				if ((string)i.Tag == lastAnnexName)
					i.IsSelected = true;
			}
		}

		private void CloseCommand_Executed(object sender, ExecutedRoutedEventArgs args)
		{
			ComboBoxItem cboxItem;

			//UI Culture
			cboxItem = UICultureCombo.SelectedItem as ComboBoxItem;
			// Only a changed tag is written back, so reopening and closing with no edits leaves
			// Culture untouched. SelectedItem is null when the current culture had no matching
			// item, and that setting is then left as it is.
			if (cboxItem != null && (string)cboxItem.Tag != lastUICulture)
			{
				// CultureInfo.GetCultureInfo throws for an unknown tag. An earlier setting may
				// therefore already be written when a later one throws, and Close is then not
				// reached.
				Culture.CurrentCulture = CultureInfo.GetCultureInfo((string)cboxItem.Tag);
			}

			//Report Culture
			cboxItem = ReportCultureCombo.SelectedItem as ComboBoxItem;
			if (cboxItem != null && (string)cboxItem.Tag != lastReportCulture)
			{
				Culture.CurrentReportCulture = CultureInfo.GetCultureInfo((string)cboxItem.Tag);
			}

			//National Annex Name
			cboxItem = NationalAnnexCombo.SelectedItem as ComboBoxItem;
			if (cboxItem != null && (string)cboxItem.Tag != lastAnnexName)
			{
				Culture.CurrentNationalAnnex = CultureInfo.GetCultureInfo((string)cboxItem.Tag);
			}

			Close();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// The drop-down is opened and closed straight away, so it ends up closed.
			UICultureCombo.IsDropDownOpen = true;
			UICultureCombo.IsDropDownOpen = false;
		}

		private void Window_Activated(object sender, EventArgs e)
		{
		}

		#endregion
	}
}
