/*
 * Wizard page for requesting an evaluation. Its title appends the registration form label when one
 * is available.
 */
using System.Windows;

namespace resourcesGui.WelvidexLicenseWizard
{
    public partial class EvaluationRequestWindow : LicenseWizardBaseWindow
    {
        public EvaluationRequestWindow(LicenseWizardData data) : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone() => new EvaluationRequestWindow(data);

        public override string GetTitle()
        {
            string strRegistrationForm = data?.StrRegistrationForm;
            // With base title "T" and label "Form", the result is "T - Form". A null or blank
            // label leaves the base title unchanged.
            return base.GetTitle() + (!string.IsNullOrWhiteSpace(strRegistrationForm) ? " - " + strRegistrationForm : string.Empty);
        }
    }
}
