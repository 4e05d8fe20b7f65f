/*
 * Wizard page warning that a license is close to expiry. Clone rebuilds it over the same data
 * object.
 */
using System.Windows;

namespace resourcesGui.WelvidexLicenseWizard
{
    public partial class CloseToExpirationWindow : LicenseWizardBaseWindow
    {
        public CloseToExpirationWindow(LicenseWizardData data) : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone() => new CloseToExpirationWindow(data);
    }
}
