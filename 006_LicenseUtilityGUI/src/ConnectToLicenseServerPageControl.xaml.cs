/*
 * Hosts the connect-to-license-server page. After loading its XAML, the control builds its own
 * data context and passes itself in as that page's parent control.
 */
using System.Windows.Controls;

namespace LicenseUtility.GUI
{
    /// <summary>
    /// Interaction logic for ConnectToLicenseServerPageControl.xaml
    /// </summary>
    public partial class ConnectToLicenseServerPageControl : UserControl
    {
		public ConnectToLicenseServerPageControl(NavigatorDataContext navigatorDataContext)
		{
			InitializeComponent();
			this.DataContext = new ConnectToLicenseServerPageDataContext(navigatorDataContext, this);
		}
	}
}
