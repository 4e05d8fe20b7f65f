/*
 * Supplies the connect-to-license-server page as a navigator's home page by building the control
 * and returning the data context that control created.
 */
namespace LicenseUtility.GUI
{
    public class ConnectToLicenseServerPageGenerator : INavigatorHomePageGenerator
    {
        public NavigatorPageDataContext GenerateHomePage(NavigatorDataContext navigatorDataContext)
        {
            return new ConnectToLicenseServerPageControl(navigatorDataContext).DataContext as ConnectToLicenseServerPageDataContext;
		}
    }
}
