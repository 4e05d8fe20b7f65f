/*
 * Wizard page code-behind that hands the shared wizard data to the base window and loads its XAML;
 * Clone makes a new page over that same data.
 */
using System.Windows;
using System.Windows.Controls;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for RegisterServerWindow.xaml
    /// </summary>
    public partial class RegisterServerWindow : LicenseWizardBaseWindow
    {
        public RegisterServerWindow(LicenseWizardData data) : base (data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone()
        {
            return new RegisterServerWindow(data);
        }
    }
}
