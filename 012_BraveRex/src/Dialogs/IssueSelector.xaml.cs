/*
 * Code-behind for a WPF page that lists issues held in a CommonData data context. The handlers
 * find each row's issue from its panel's UnitBase DataContext, falling back to CurrentIssue when
 * the panel has none. Removing an issue asks for Yes/No confirmation first. Expanding a row asks
 * DetailsSelector for a Page type, places a page of that type in the row's frame and binds it to
 * the issue. Collapsing a row unbinds the page and hides its details panel.
 */
namespace BraveRex.Dialogs {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using BraveRex.Data;

    /// <summary>
    /// Interaction logic for IssueSelector.xaml
    /// </summary>
    public partial class IssueSelector : Page {
        /// <summary>
        /// Read directly by the expander handler, so while it is null, expanding a row shows no
        /// details.
        /// </summary>
        public IIssueDetailsSelector m_DetailsSelector;

        public IssueSelector() {
            this.InitializeComponent();
            this.DetailsSelector = null;
        }

        public IIssueDetailsSelector DetailsSelector {
            get { return m_DetailsSelector; }
            set { m_DetailsSelector = value; }
        }

        private void OnListBoxItemPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            ListBoxItem item = sender as ListBoxItem;
            if (item == null) return;
            // Only an already selected item is toggled. Turning it off and on raises Unselected
            // and Selected again, so clicking the current row still notifies selection listeners.
            if (!item.IsSelected) return;
            item.IsSelected = false;
            item.IsSelected = true;
        }

        private void OnRemoveIssueButtonClick(object sender, RoutedEventArgs e) {
            Button btn = sender as Button;
            if (btn == null) return;

            Panel panel = btn.Parent as Panel;
            if (panel == null) return;

            CommonData data = this.DataContext as CommonData;
            if (data == null) return;

            UnitBase unit = panel.DataContext as UnitBase;
            // A panel with no UnitBase context acts on the data's current issue instead.
            if (unit == null) unit = data.CurrentIssue;
            if (unit == null) return;

            // The prompt is the resource text followed by the issue's ToString output.
            string message = string.Format(
                "{0} {1}",
                Properties.Resources.SureToRemoveIssue,
                unit);
            // No is the default result, so only an explicit Yes removes the issue.
            MessageBoxResult res = MessageBox.Show(
                message,
                Properties.Resources.RemoveIssue,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question,
                MessageBoxResult.No);
            if (res == MessageBoxResult.Yes) {
                data.RemoveIssue(unit);
            }
        }

        private void OnBorderLoaded(object sender, RoutedEventArgs e) {
            Border bd = sender as Border;
            if (bd == null) return;
            // Stretching the ContentPresenter that hosts this templated border lets the row fill
            // the available width.
            ContentPresenter cp = bd.TemplatedParent as ContentPresenter;
            if (cp == null) return;
            cp.HorizontalAlignment = HorizontalAlignment.Stretch;
        }

        private void OnPageLoaded(object sender, RoutedEventArgs e) {
            this.RefreshDataContext();
        }

        private void RefreshDataContext() {
            // Assigning the same object again would raise no property change, so the context is
            // cleared and restored to make every binding re-evaluate.
            object context = this.DataContext;
            this.DataContext = null;
            this.DataContext = context;
        }

        private void OnExpanderToggled(object sender, RoutedEventArgs e) {
            Expander exp = sender as Expander;
            if (exp == null) return;

            Panel panel = exp.Parent as Panel;
            if (panel == null) return;

            CommonData data = this.DataContext as CommonData;
            if (data == null) return;

            UnitBase unit = panel.DataContext as UnitBase;
            if (unit == null) unit = data.CurrentIssue;
            if (unit == null) return;

            // The named child panel holds the frame and is the part shown or hidden. Without it,
            // or without a frame inside it, the handler does nothing.
            Panel details = null;
            foreach (UIElement item in panel.Children) {
                Panel child = item as Panel;
                if (child != null && child.Name == "expanderHeader") {
                    details = child;
                    break;
                }
            }
            if (details == null) return;

            Frame frame = null;
            foreach (UIElement item in details.Children) {
                Frame child = item as Frame;
                if (child != null) {
                    frame = child;
                    break;
                }
            }
            if (frame == null) return;

            if (!exp.IsExpanded) {
                FrameworkElement content = frame.Content as FrameworkElement;
                // The page stays in the frame for reuse, but clearing its context detaches it from
                // the issue while collapsed.
                if (content != null) content.DataContext = null;
                details.Visibility = Visibility.Collapsed;
                return;
            }

            if (m_DetailsSelector == null) return;

            Type type = m_DetailsSelector.SelectPage(unit);
            // A null type or a type that is not a Page returns early, which leaves the details
            // panel's visibility unchanged.
            if (type == null || !type.IsSubclassOf(typeof(Page))) return;

            Page page = frame.Content as Page;
            // A new page is created and navigated to only when the frame's content has a different
            // type. If two issues map to the same type, the existing page is kept and only its
            // DataContext changes.
            if (page == null || page.GetType() != type) {
                page = Activator.CreateInstance(type) as Page;
                frame.Navigate(page);
            }
            if (page != null) page.DataContext = unit;
            details.Visibility = Visibility.Visible;
        }
    }
}
