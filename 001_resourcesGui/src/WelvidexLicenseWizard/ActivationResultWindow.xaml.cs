/*
 * Result page of the license wizard. Clone builds a new window over the same data, and a
 * named-user license brings the window to the front once its content has rendered.
 */
using System;
using System.Windows;

namespace resourcesGui.WelvidexLicenseWizard
{
    public partial class ActivationResultWindow : LicenseWizardBaseWindow
    {
        public ActivationResultWindow(LicenseWizardData data) : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone() => new ActivationResultWindow(data);

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            // Runs after base handling; null data or any other license type leaves the window's
            // z-order unchanged.
            if (data?.Type == LicenseType.NamedUser)
            {
                NativeMethods.BringWindowToFront(this);
            }
        }
    }
}
