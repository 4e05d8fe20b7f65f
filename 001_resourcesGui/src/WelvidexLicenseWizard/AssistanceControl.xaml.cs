/*
 * Wizard assistance panel whose hyperlinks open their target through the operating system shell,
 * so the system's default handler for the link is used.
 */
using System;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace resourcesGui.WelvidexLicenseWizard
{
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
                // UseShellExecute must be true to open a URI this way, because .NET Core and later
                // default it to false.
                Process.Start(new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true });
            }
        }
    }
}
