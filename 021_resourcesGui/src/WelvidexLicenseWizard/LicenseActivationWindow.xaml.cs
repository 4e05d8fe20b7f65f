/*
 * Wizard window for license activation. Clone builds a new instance over the same wizard data, and
 * clicking a hyperlink launches its URI through the shell.
 */
using System.Diagnostics;
using System.Windows.Navigation;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for LicenseActivationWindow.xaml
    /// </summary>
    public partial class LicenseActivationWindow : LicenseWizardBaseWindow
    {
        public LicenseActivationWindow(LicenseWizardData data)
            : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone()
        {
            return new LicenseActivationWindow(data);
        }

        protected void OnHyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Null event arguments or a link without a URI do nothing.
            if (e?.Uri != null)
            {
                ProcessStartInfo info = new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true };
                Process.Start(info);
            }
        }
    }
}
