/*
 * Wizard window for generating an offline request. Clone recreates it over the same wizard data,
 * and its hyperlinks open through the shell.
 */
namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for GenerateOfflineRequestWindow.xaml
    /// </summary>
    public partial class GenerateOfflineRequestWindow : LicenseWizardBaseWindow
    {
        public GenerateOfflineRequestWindow(LicenseWizardData data)
            : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone()
        {
            return new GenerateOfflineRequestWindow(data);
        }

        protected void OnHyperlinkRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Events with no URI are ignored. Otherwise the link goes to the shell, since
            // UseShellExecute lets Process.Start open a URL with its registered handler.
            if (e?.Uri != null)
            {
                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true };
                System.Diagnostics.Process.Start(info);
            }
        }
    }
}
