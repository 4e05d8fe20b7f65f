/*
 * Supplies the home page as a navigator's first page by building the control and returning the
 * data context that control created.
 */
namespace LicenseUtility.GUI
{
    public class HomePageGenerator : INavigatorHomePageGenerator
    {
        public NavigatorPageDataContext GenerateHomePage(NavigatorDataContext navigatorDataContext)
        {
            return new HomePageControl(navigatorDataContext).DataContext as HomePageDataContext;
        }
    }
}
