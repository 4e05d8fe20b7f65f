/*
 * Wizard window that shows an activation result. Clone builds a new window over the same wizard
 * data, and for named-user licenses the window is brought to the front once its content has
 * rendered.
 */
using System;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for ActivationResultWindow.xaml
    /// </summary>
    public partial class ActivationResultWindow : LicenseWizardBaseWindow
    {
        public ActivationResultWindow(LicenseWizardData data)
            : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone()
        {
            return new ActivationResultWindow(data);
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            // The null-conditional lets a window without data skip the bring-to-front step.
            if (this.data?.Type == LicenseType.NamedUser)
            {
                NativeMethods.BringWindowToFront(this);
            }
        }
    }
}
