using System.Windows;
using System.Windows.Controls;
namespace BraveRex.Controls.Dialogs.View
{
    using System.Windows;
    public partial class DesignSettingsDialogView : Window
    {
        public DesignSettingsDialogView()
        {
            InitializeComponent();
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window, and ShowDialog returns true, as with
            // the other button.
            DialogResult = true;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
