using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using BraveRex.SideMenu;

namespace BraveRex.Dialogs
{
    using System.Windows.Shell;

    /// <summary>
    ///     Logique d'interaction pour RootWindow.xaml
    /// </summary>
    public partial class RootWindow : Window
    {
        /// <summary>
        /// Receives the page and the window's data context whenever a context is handed over.
        /// </summary>
        public delegate object DataContextChooser(Page page, object mainWindowDataContext);

        public event DataContextChooser dataContextChooser;

        /// <summary>
        ///     This property controls how the data context is passed to each loaded page.
        /// If false, each loaded page receives the data context of the main window, through dataContextChooser when one is set.
        /// If true, the data context of loaded pages is left unchanged.
        /// </summary>
        public bool NewDataContexLogic { get; set; }

        public RootWindow()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Allows to access the MainMenu from the base-code.
        /// </summary>
        /// <remarks>Can be null if not yet initialized or if no menu is defined</remarks>
        public Menu Menu
        {
            get
            {
                // Set by InitializeComponent in the constructor.
                return this.MainMenu;
            }
        }


        public void RefreshLanguageMenu()
        {
        }

        /// <summary>
        /// Gives access to the side menu.
        /// </summary>
        public SideMenuControl SideMenu
        {
            get { return sideMenu; }
        }


        /// <summary>
        /// Method is called each time the data context of the main window changes.
        /// Passes the new data context to the current page.
        /// </summary>
        private void MainWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Content is not a Page for a null frame or for content that is not a Page; in those
            // cases the new context is not passed on.
            var page = this.pageFrame.Content as Page;

            if (page != null)
            {
                // When a chooser is attached it fully replaces the default assignment; the page's
                // DataContext is left to the handler, and its return value is ignored.
                if (this.dataContextChooser != null)
                {
                    this.dataContextChooser(page, args.NewValue);
                }
                else
                {
                    page.DataContext = args.NewValue;
                }
            }
        }
        
        /// <summary>
        /// Method is called each time the page loaded.
        /// </summary>
        private void MainWindow_PageLoaded(object sender, NavigationEventArgs e)
        {
            var page = this.pageFrame.Content as Page;

            // Runs only under the old logic; when NewDataContexLogic is true, pages keep whatever
            // data context they set themselves, so a page that relies on the window's data context
            // will see null.
            if (page != null && this.NewDataContexLogic == false)
            {
                if (this.dataContextChooser != null)
                {
                    this.dataContextChooser(page, this.DataContext);
                }
                else
                {
                    page.DataContext = this.DataContext;
                }
            }
        }

        /// <summary>
        /// Binds the side menu to the page frame once the window is loaded.
        /// </summary>
        /// <param name="b_sender"></param>
        /// <param name="b_args"></param>
        private void MainWindow_Loaded(object b_sender, RoutedEventArgs b_args)
        {
            // Assigned on Loaded, after InitializeComponent has created both controls, so side
            // menu navigation targets this window's frame.
            sideMenu.TargetFrame = pageFrame;
        }

        #region Packaging properties
        public Frame PageFrame
        {
            get { return pageFrame; }
        }

        /// <summary>
        /// Each command is the one RootWindow.xaml gives the menu item; the host binds its handler.
        /// </summary>
        public ICommand NewMenuCommand { get { return NewMenu.Command; } }
        public ICommand OpenMenuCommand { get { return OpenMenu.Command; } }
        public ICommand SaveMenuCommand { get { return SaveMenu.Command; } }
        public ICommand SaveAsMenuCommand { get { return SaveAsMenu.Command; } }
        public ICommand ExitMenuCommand { get { return ExitMenu.Command; } }
        public ICommand AboutMenuCommand { get { return AboutMenu.Command; } }
        public ICommand LicenseMenuCommand { get { return LicenseMenu.Command; } }
        public ICommand UpdatesMenuCommand { get { return UpdatesMenu.Command; } }
        public ICommand HelpMenuCommand { get { return HelpMenu.Command; } }

        public ICommand CoefficientsSettingsMenuCommand { get { return CoefficientsSettingsMenu.Command; } }
        public ICommand UnitsSettingsMenuCommand { get { return UnitsSettingsMenu.Command; } }
        public Visibility UnitsSettingsMenuVisibility { get { return UnitsSettingsMenu.Visibility; } set { UnitsSettingsMenu.Visibility = value; }  }

        public Visibility CombinationFactorsVisibility { get { return CombinationFactors.Visibility; } set { CombinationFactors.Visibility = value; } }
        public ICommand CombinationFactorsCommand { get { return CombinationFactors.Command; } }

        #endregion Packaging properties


        public void SetUpdateNotificationVisibility(bool value)
        {
            if (value == true)
            {
                // BeginInvoke makes this callable from any thread, since an update check may
                // report from a background thread. The change is queued, not applied before the
                // method returns.
                this.Dispatcher.BeginInvoke(new Action(() => this.tbUpdateNotification.Visibility = Visibility.Visible));
            }
            else
            {
                this.Dispatcher.BeginInvoke(new Action(() => this.tbUpdateNotification.Visibility = Visibility.Collapsed));
            }
        }


        private void Cultures_Click(object sender, ExecutedRoutedEventArgs e)
        {
            // The dialog is owned by the application's main window, which need not be this
            // instance, and is shown modally.
            var dialog = new CultureSelectorDialog(this) { Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            dialog.ShowDialog();
        }

        private void mainWindow_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void UpdatesMenu_Click(object sender, RoutedEventArgs e)
        {
            // A click does nothing until the host has assigned a command to the Updates menu.
            if (this.UpdatesMenuCommand == null)
            {
                return;
            }

            this.UpdatesMenuCommand.Execute(null);
        }



        private void pageFrame_Navigated(object sender, NavigationEventArgs e)
        {
            // Each navigation removes the previous journal entry, so the frame's history holds no
            // pages to go back to and earlier pages are not kept alive by the journal.
            this.pageFrame.NavigationService.RemoveBackEntry();
        }

        /// <summary>
        /// Method sets the style for the main window.
        /// </summary>
        public void SetStyleForMainWindow(Style style)
        {
            this.mainWindow.Style = style;
        }

        /// <summary>
        /// Method sets the style for the main menu.
        /// </summary>
        public void SetStyleForMainMenu(Style style)
        {
            this.MainMenu.Style = style;
        }

        /// <summary>
        /// Method sets the style for the main left Border.
        /// </summary>
        public void SetStyleForMainLeftBorder(Style style)
        {
            this.leftBorder.Style = style;
        }
        /// <summary>
        /// Method sets the style for the main right Border.
        /// </summary>
        public void SetStyleForMainRightBorder(Style style)
        {
            this.rightBorder.Style = style;
        }

        private void Canvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Process.Start("$UPDATE_NOTIFICATION_HYPERLINK");
        }

        /// <summary>
        /// Method enables the window busy indicator, mouse cursor and task bar item.
        /// </summary>
        public void StartBusyIndicator()
        {
            // Taskbar failures are swallowed so that a missing or unusable taskbar never stops the
            // cursor from switching to busy.
            try
            {
                if (this.TaskbarItemInfo != null)
                {
                    this.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Indeterminate;
                }
                else
                {
                    // TaskbarItemInfo is created on first use, so callers need no setup
                    // beforehand.
                    this.TaskbarItemInfo = new TaskbarItemInfo();
                    this.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Indeterminate;
                }
            }
            catch
            {
            }

            try
            {
                // OverrideCursor is application-wide and applies to every window until it is reset
                // to null.
                Mouse.OverrideCursor = Cursors.Wait;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Method disables the window busy indicator, mouse cursor and task bar item.
        /// </summary>
        public void StopBusyIndicator()
        {
            try
            {
                Mouse.OverrideCursor = null;
            }
            catch
            {
            }

            try
            {
                // If StartBusyIndicator never ran, TaskbarItemInfo is null here; the exception is
                // swallowed and the cursor has already been reset.
                this.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.None;
            }
            catch
            {
            }
        }
    }
}
