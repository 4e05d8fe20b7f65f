/*
 * Code-behind for an assistance control whose hyperlinks open their target through the operating
 * system shell.
 */
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for AssistanceControl.xaml
    /// </summary>
    public partial class AssistanceControl : UserControl
    {
        public AssistanceControl()
        {
            InitializeComponent();
        }

        protected void OnHyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (e?.Uri != null)
            {
                // Without UseShellExecute, Process.Start would treat the URL as an executable path
                // instead of opening it with its registered handler.
                ProcessStartInfo info = new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true };
                Process.Start(info);
            }
        }
    }
}
