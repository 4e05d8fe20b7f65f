/*
 * Drives one navigator window as a stack of pages. Each opened page is pushed and made current,
 * and going back pops it, restoring the page beneath or closing the window when none remains. The
 * window title and banner are derived from the current page. The services list is looked up by
 * type and handed as the same instance to any child navigator, so parent and children share one
 * list.
 */
using resourcesGui;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace LicenseUtility.GUI
{
    public class NavigatorDataContext : DataContextBase
    {
        /// <summary>
        /// Filled in with a property name: nameof(BannerFull), for example, gives
        /// Images/BannerFull.png among the application's resources.
        /// </summary>
        const string ProjectImagesFormatablePath = "pack://application:,,,/Images/{0}.png";

        NavigatorWindow parentWindow;
        ITranslator translator;
        NavigatorPageDataContext currentPage;
        List<object> services = new List<object>();
        Stack<NavigatorPageDataContext> pages = new Stack<NavigatorPageDataContext>();
        private BitmapImage BannerFull { get; } = new BitmapImage(new Uri(String.Format(ProjectImagesFormatablePath, nameof(BannerFull))));
        private BitmapImage BannerThin { get; } = new BitmapImage(new Uri(String.Format(ProjectImagesFormatablePath, nameof(BannerThin))));

        public NavigatorWindow ParentWindow { get { return parentWindow; } }
        public ITranslator Translator { get { return translator; } }
        /// <summary>
        /// Example: with a current page titled "Home" this gives the translated "License Utility -
        /// Home". With no page, or a page whose title is null, only the first part is returned.
        /// </summary>
        public string Title
        {
            get
            {
                string finalTitle = Translator.Translate(TranslatableStringIds.LicenseUtility, "License Utility");
                if (currentPage != null)
                {
                    string currentPageTitle = currentPage.Title;
                    if (currentPageTitle != null)
                    {
                        finalTitle += (" - " + currentPageTitle);
                    }
                }
                return finalTitle;
            }
        }
        public BitmapImage Banner
        {
            get
            {
                if (currentPage != null)
                {
                    return currentPage.IsFullBanner ? BannerFull : BannerThin;
                }
                return BannerFull;
            }
        }
        public NavigatorPageDataContext CurrentPage
        {
            get { return currentPage; }
            // Title and Banner depend on the current page, so they are announced too.
            // OnPageDisplayed runs last, after the view has been notified.
            set
            {
                currentPage = value;
                FirePropertyChanged(nameof(CurrentPage));
                FirePropertyChanged(nameof(Title));
                FirePropertyChanged(nameof(Banner));
				currentPage?.OnPageDisplayed();
			}
        }

        /// <summary>
        /// The fields are set before the home page is generated because page constructors read the
        /// translator and services from this object during GenerateHomePage.
        /// </summary>
        public NavigatorDataContext(NavigatorWindow parentWindow, List<object> services,ITranslator translator,INavigatorHomePageGenerator homePageGenerator)
        {
            this.parentWindow = parentWindow;
            this.services = services;
            this.translator = translator;
            // Closing by any means is cancelled while the current page reports CanClose as false.
            parentWindow.Closing += (object sender, System.ComponentModel.CancelEventArgs e) =>
            {
                if(currentPage?.CanClose == false)
                {
                    e.Cancel = true;
                }    
            };
            parentWindow.KeyDown += (object sender, KeyEventArgs e) =>
            {
                if(e.Key == Key.Escape)
                {
                    e.Handled=true;
                    GoBack();
                }
            };
            OpenPage(homePageGenerator.GenerateHomePage(this));
        }
        public void OpenPage(UserControl userControl)
        {
           // A control whose DataContext isn't a NavigatorPageDataContext is ignored, and nothing
           // is opened.
           if(!(userControl.DataContext is NavigatorPageDataContext pageDataContext))
           {
                return;
           } 
           OpenPage(pageDataContext);
        }

        public void OpenPage(NavigatorPageDataContext pageDataContext)
        {
            pages.Push(pageDataContext);
           CurrentPage = pageDataContext;
        }

        public bool GoBack()
        {
            if(currentPage?.CanGoBack != true)
            {
                return false;
            }
            // With a single page left, popping would close the window, so CanClose is checked
            // first.
            if(pages.Count==1)
            {
                if(currentPage?.CanClose == false)
                {
                    return false;
                }
            }
            pages.Pop();
            if (pages.Count == 0)//no backing
            {
                // currentPage still refers to the page just popped, so the dialog result comes
                // from the last page shown.
                ParentWindow.DialogResult = currentPage?.ClosingDialogResult;
                ParentWindow.Close();
            }
            else
            {
                CurrentPage = pages.Peek();
            }
            return true;
        }

        public bool? ShowChildNavigator(INavigatorHomePageGenerator homePageGenerator, out NavigatorWindow navigatorWindow)
        {
            // The child receives this navigator's own services list and translator, is owned by
            // this window and is shown modally. ShowDialog blocks until the child closes.
            navigatorWindow = new NavigatorWindow(GetServices(), Translator, homePageGenerator)
            {
                Owner = ParentWindow
            };

            return navigatorWindow.ShowDialog();
        }

        public List<Object> GetServices()
        {
            return services;
        }
        /// <summary>
        /// Returns the first registered service assignable to T, in list order, or null if there is
        /// none.
        /// </summary>
        public T GetService<T>() where T:class
        {
            foreach (var service in services)
            {
                if(service is T)
                {
                    return (T)service;
                }
            }
            return null;
        }
        /// <summary>
        /// Refuses when any existing service is already assignable to T. Because T can be inferred
        /// from the argument's static type, a call typed as a base type checks against that base
        /// type.
        /// </summary>
        public bool AddService<T>(T newService) where T:class
        {
            foreach (var service in services)
            {
                if (service is T)
                {
                    return false;
                }
            }
            services.Add(newService);
            return true;
        }
        public IEnumerable<T> GetServices<T>() where T : class
        {
            foreach (var service in services)
            {
                if (service is T)
                {
                    yield return (T)service;
                }
            }
        }
    }
}
