/*
 * A WPF dialog for picking section profiles: the user moves items from a search list to a
 * selected-profiles list and sees a scaled drawing of the current selection. Each constructor
 * builds a ProfileDatabase from the project's SectionList, optionally narrowed by shape and/or
 * database filters, and makes it the DataContext. The add and remove buttons pass the list
 * selections to that object, and closing the window calls its Finish. A selection change in either
 * list redraws the preview canvas.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using BraveRex.Data;
using BraveRex.OldControls;
using BraveRex.Converters;
using BraveRex.Database;

namespace BraveRex.Database
{
	public partial class ProfilesDialog : Window
	{
        public ProfilesDialog(SectionList projectProfiles)
        {
            InitializeComponent();
            this.DataContext = new ProfileDatabase(projectProfiles);
        }

        public ProfilesDialog(SectionList projectProfiles, int[] shapeFilter)
        {
            InitializeComponent();
            this.DataContext = new ProfileDatabase(projectProfiles, shapeFilter);
        }

        public ProfilesDialog(SectionList projectProfiles, string[] databaseFilter)
        {
            InitializeComponent();
            this.DataContext = new ProfileDatabase(projectProfiles, databaseFilter);
        }

        public ProfilesDialog(SectionList projectProfiles, int[] shapeFilter, string[] databaseFilter)
        {
            InitializeComponent();
            this.DataContext = new ProfileDatabase(projectProfiles, shapeFilter, databaseFilter);
        }

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
            Comb_Shape.Focus();
		}

        /// <summary>
        /// Null when the DataContext is not a ProfileDatabase; every handler that uses it then
        /// returns without acting.
        /// </summary>
        public ProfileDatabase DataSource
        {
            get { return this.DataContext as ProfileDatabase; }
        }

		private void LW_Search_MouseUp(object sender, RoutedEventArgs e)
		{
			// Acts only when raised by a TabControl; each item that is a FrameworkElement gets a
			// height of zero, and other items are skipped.
			TabControl tab = sender as TabControl;
			if (tab == null) return;

			foreach (Object obj in tab.Items)
			{
				FrameworkElement element = obj as FrameworkElement;
				if (element == null) continue;
                element.Height = 0;
			}
		}

		private void LW_SelectedProfiles_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			ListBoxItem item = sender as ListBoxItem;

			if (item == null) return;

			// The two toggles leave IsSelected as it was before the click, with the item passing
			// once through the opposite state.
			item.IsSelected = !item.IsSelected;
			item.IsSelected = !item.IsSelected;
		}

		private void BT_Select_Click(object sender, RoutedEventArgs e)
		{
			if (DataSource == null) return;
			DataSource.AddItems(DFO_LW_SEARCH.SelectedItems, this);
		}

        private void Bt_remsel_Click(object sender, RoutedEventArgs e)
        {
            if (DataSource == null) return;
            DataSource.RemoveItems(LW_SelectedProfiles.SelectedItems, this);
        }

		private void Window_Closed(object sender, EventArgs e)
		{
			if (DataSource == null) return;
			// Finish runs only after the window has closed, following any add and remove calls
			// made while it was open.
			DataSource.Finish();
		}

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDrawControlFigure(DFO_LW_SEARCH.SelectedItem);
        }

        private void Profiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDrawControlFigure(LW_SelectedProfiles.SelectedItem);
        }

        public Canvas GetViewCanvas()
        {
            // The cast throws if GetCanvas returns something that is not a Canvas.
            return (Canvas)this.DrawControlProfileControl.GetCanvas();
        }

        private void UpdateDrawControlFigure(Object obj)
        {
            Canvas viewCanvas;
            Section f;
            Point pc;
            Profile profile;
            DrawCanvas dcanvas;

            // The canvas is cleared and reset to 100 by 100 before the null check, so an empty
            // selection leaves a blank 100 by 100 canvas.
            viewCanvas = GetViewCanvas();
            viewCanvas.Children.Clear();
            viewCanvas.Width = 100;
            viewCanvas.Height = 100;

            if (obj == null) return;

            // The cast throws if the selected item is not a Section.
            f = (Section)obj;

            // The canvas is a square sized to the larger converted dimension; for example, an H of
            // 200 and a B of 100 give a 200 by 200 canvas centred at (100, 100).
            viewCanvas.Width = Math.Max(Units.ValueToMilli((double)f.H), Units.ValueToMilli((double)f.B));
            viewCanvas.Height = Math.Max(Units.ValueToMilli((double)f.H), Units.ValueToMilli((double)f.B));
            pc = new Point(viewCanvas.Width / 2, viewCanvas.Height / 2);
            profile = new Profile(pc, f.Type, Units.ValueToMilli((double)f.H), Units.ValueToMilli((double)f.B), Units.ValueToMilli((double)f.EA), Units.ValueToMilli((double)f.ES));
            profile.FillColor = Brushes.Gray;
            profile.StrockeThickness = 1;
            profile.Draw(viewCanvas);

            // DrawDataUpdate runs only when the canvas is a DrawCanvas; otherwise the profile is
            // drawn without that call.
            dcanvas = viewCanvas as DrawCanvas;

            if (dcanvas == null) return;

            dcanvas.DrawDataUpdate();

        }

        public BraveRex.OldControls.DrawControl DrawControlProfileControl
        {
            get { return this.DrawControlProfile; }
        }
	}
}
