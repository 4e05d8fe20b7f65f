/*
 * Wizard page code-behind that passes the shared wizard data to the base window and loads its
 * XAML; Clone returns a new page over that same data.
 */
using System.Windows;
using System.Windows.Controls;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for TrialActivatedWindow.xaml
    /// </summary>
    public partial class TrialActivatedWindow : LicenseWizardBaseWindow
    {
        public TrialActivatedWindow(LicenseWizardData data) : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone()
        {
            return new TrialActivatedWindow(data);
        }
    }
}
