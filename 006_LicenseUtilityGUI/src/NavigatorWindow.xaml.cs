/*
 * Top-level window for a navigator. After loading its XAML it creates the NavigatorDataContext,
 * which attaches to this window's Closing and KeyDown events and opens the generator's home page.
 */
using resourcesGui;
using System;
using System.Collections.Generic;
using System.Windows;

namespace LicenseUtility.GUI
{
    /// <summary>
    /// Interaction logic for NavigatorWindow.xaml
    /// </summary>
    public partial class NavigatorWindow : Window
    {
        public NavigatorWindow(List<Object> services, ITranslator translator, INavigatorHomePageGenerator homePageGenerator)
        {
            InitializeComponent();
            this.DataContext = new NavigatorDataContext(this, services, translator, homePageGenerator);
        }
    }
}
