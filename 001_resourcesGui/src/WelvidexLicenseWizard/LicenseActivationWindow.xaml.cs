/*
 * License activation page of the wizard. Clone creates a fresh window over the same data, and
 * hyperlinks open their URI through the system shell.
 */
using System;
using System.Diagnostics;
using System.Windows.Navigation;

namespace resourcesGui.WelvidexLicenseWizard
{
    public partial class LicenseActivationWindow : LicenseWizardBaseWindow
    {
        public LicenseActivationWindow(LicenseWizardData data) : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone() => new LicenseActivationWindow(data);

        protected void OnHyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (e?.Uri != null)
            {
                // UseShellExecute lets the OS pick the handler for the URI.
                Process.Start(new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true });
            }
        }
    }
}
