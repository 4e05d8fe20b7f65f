using System.Windows;

namespace EC7.Views
{
    /// <summary>
    /// Dialog that edits one load (DataContext: LoadViewModel).
    /// </summary>
    public partial class EditLoadsView : Window
    {
        public EditLoadsView()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
