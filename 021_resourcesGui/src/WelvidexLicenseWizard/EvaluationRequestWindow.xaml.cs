/*
 * Wizard window for an evaluation request. Clone recreates it over the same wizard data, and
 * GetTitle appends the registration form text to the base title.
 */
using System;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for EvaluationRequestWindow.xaml
    /// </summary>
    public partial class EvaluationRequestWindow : LicenseWizardBaseWindow
    {
        public EvaluationRequestWindow(LicenseWizardData data)
            : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone()
        {
            return new EvaluationRequestWindow(data);
        }

        public override string GetTitle()
        {
            string strRegistrationForm = this.data?.StrRegistrationForm;
            // Example: base title T and form text F give "T - F"; missing or blank form text
            // leaves the base title unchanged.
            return base.GetTitle() + (!String.IsNullOrWhiteSpace(strRegistrationForm) ? " - " + strRegistrationForm : String.Empty);
        }
    }
}
