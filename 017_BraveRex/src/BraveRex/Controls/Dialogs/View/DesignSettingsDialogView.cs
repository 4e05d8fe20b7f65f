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
            // Setting DialogResult closes the modal window, and ShowDialog returns false, so the
            // caller does not apply the settings.
            DialogResult = false;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
