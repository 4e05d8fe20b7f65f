/*
 * Hosts the home page and keeps a static reference to the most recently constructed instance,
 * which each construction overwrites and nothing here clears.
 */
using System.Windows.Controls;

namespace LicenseUtility.GUI
{
    /// <summary>
    /// Interaction logic for HomePageControl.xaml
    /// </summary>
    public partial class HomePageControl : UserControl
    {
        private static HomePageControl current;

        public static HomePageControl Current
        {
            get { return current; }
        }

        public HomePageControl(NavigatorDataContext navigatorDataContext)
        {
            InitializeComponent();
            this.DataContext = new HomePageDataContext(navigatorDataContext, this);
            current = this;
        }
    }
}
