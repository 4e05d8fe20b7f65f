namespace LicenseUtility.GUI
{
    /// <summary>
    /// Builds the first page of a navigator window.
    /// </summary>
    public interface INavigatorHomePageGenerator
    {
        NavigatorPageDataContext GenerateHomePage(NavigatorDataContext navigatorDataContext);
    }
}
