/*
 * Wizard window for a license close to expiration; its only logic is Clone, which returns a new
 * window sharing the same wizard data.
 */
namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for CloseToExpirationWindow.xaml
    /// </summary>
    public partial class CloseToExpirationWindow : LicenseWizardBaseWindow
    {
        public CloseToExpirationWindow(LicenseWizardData data)
            : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone()
        {
            return new CloseToExpirationWindow(data);
        }

    }
}
