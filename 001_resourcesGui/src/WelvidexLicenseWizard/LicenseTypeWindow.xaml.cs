namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// The wizard's first page when no expiry is near: choose the licence type.
    /// </summary>
    public partial class LicenseTypeWindow : LicenseWizardBaseWindow
    {
        public LicenseTypeWindow(LicenseWizardData data) : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone() => new LicenseTypeWindow(data);
    }
}
