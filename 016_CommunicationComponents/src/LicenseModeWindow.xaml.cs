/*
 * Hosts a LicenseMode control, built from license settings and an optional icon, inside this WPF
 * window's ContentPanel. When the window closes, the control's Windows Forms DialogResult becomes
 * the window's boolean DialogResult. Dispose releases the control and empties the panel, after
 * which LicenseControl returns null.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommunicationComponents
{
    /// <summary>
    /// Interaction logic for LicenseModeWindow.xaml
    /// </summary>
    public partial class LicenseModeWindow : Window, IDisposable
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so the closing handler and
        /// Dispose skip it.
        /// </summary>
        LicenseMode licenseControl = null;

        public LicenseModeWindow()
        {
            this.InitializeComponent();
        }

        public LicenseMode LicenseControl
        {
            get { return this.licenseControl; }
        }

        /// <summary>
        /// Demo or trial mode is enabled by default through this overload.
        /// </summary>
        public LicenseModeWindow(CommunicationComponents.Configuration.CommonLicenseSettings.ICommonLicenseSettings Settings, string Title, System.Drawing.Icon Ico)
            : this(Settings, Title, Ico, true)
        {
        }

        public LicenseModeWindow(CommunicationComponents.Configuration.CommonLicenseSettings.ICommonLicenseSettings Settings, string Title, System.Drawing.Icon Ico, bool EnableDemoOrTrial)
        {
            this.InitializeComponent();
            this.licenseControl = new LicenseMode(Settings, Ico);
            this.licenseControl.EnableDemoOrTrial = EnableDemoOrTrial;
            this.licenseControl.SetParentWindow(this);

            this.Title = Title;

            // Converts the GDI icon handle to a WPF BitmapSource; without an icon the window keeps
            // its default.
            if (Ico != null)
                this.Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(Ico.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            this.ContentPanel.Children.Add(this.licenseControl);
        }

        protected void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public void Dispose()
        {
            if (this.licenseControl != null)
                this.licenseControl.Dispose();
            this.ContentPanel.Children.Clear();

            this.licenseControl = null;
        }

        private void OnThisClosing(object b, CancelEventArgs e)
        {
            if (this.licenseControl != null)
                this.DialogResult = (this.licenseControl.DialogResult == System.Windows.Forms.DialogResult.OK);
        }
    }
}
