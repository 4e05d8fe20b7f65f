using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using CommunicationComponents.Configuration.CommonLicenseSettings;

namespace CommunicationComponents
{
    public partial class LicenseMode
    {
        /// <summary>The icon is shown in the control's image.</summary>
        public LicenseMode(ICommonLicenseSettings settings, System.Drawing.Icon ico)
        {
            InitializeComponent();
            m_settings = settings;
            if (ico != null)
                image1.Source = Imaging.CreateBitmapSourceFromHIcon(ico.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
