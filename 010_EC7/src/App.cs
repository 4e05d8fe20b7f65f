/*
 * Runs the WPF desktop application for foundation design. The type initializer sets fixed names
 * and hooks unhandled-exception logging. The instance constructor sets result units, languages and
 * a data provider row. The Startup handler then sets the culture, checks the licence, builds the
 * main window, pages and view model, and opens the file named on the command line or a template
 * project. Most state lives in static fields that the menu command handlers share and delegate to
 * MainViewModel, so those handlers work only after App_Startup has filled mainWindow, mainProject,
 * m_mainViewModel and the pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Navigation;
using System.Windows.Interop;
using System.Threading;
using System.Globalization;
using System.Reflection;

using BIMCommonUtils.Resources;
using BIMCommonUtils.Converters.Units;

using BraveRex.Controls.Dialogs.Model;
using BraveRex.Dialogs;
using BraveRex.Reporting;
using BraveRex.Serialize;
using BraveRex.Utils;

using EC7.Data;
using EC7.Models;
using EC7.ViewModels;
using EC7.Views;
using EC7.Serialize;

using GeoCommonUtils;
using GeoSoilDatabase;
using GeoSoilProfile;

namespace EC7
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application
  {
    #region Public Properties

    public static RootWindow mainWindow;
    /// <summary>
    /// The one project serializer; App_Startup creates it once, and every menu handler and page
    /// reads its Data.
    /// </summary>
    public static ProjectSerializer<ProjectData, GeneralData, ElementData, IssueData> mainProject;

    public static TemplatePage templatePage;
    public static CalculationNotePage calcNotePage;
    public static IssueSelector issueSelectorPage;
    public static PersonalizationWindow personalizationPage;

    public static SideMenuController sideMenuController;

    /// <summary>
    /// Set only in the type initializer; ProgId and ProgExt go into the file association and the
    /// serializer.
    /// </summary>
    public static readonly string ProgId;
    public static readonly string ProgExt;
    /// <summary>
    /// Null until App_Startup fills it from resources, before the serializer and file association
    /// use it.
    /// </summary>
    public static string ProgDesc;
    public static readonly string ProjectTemplateName;

    public static GeoDataService GeoDataService;

    public static SoilViewModel SoilViewModel;

    /// <summary>
    /// Used as the binding path for the side menu's project type in App_Startup.
    /// </summary>
    private static readonly string PathnameProp;

    /// <summary>
    /// Created at type initialization; App_Startup gives it the calculation note page and hands it
    /// to the project data.
    /// </summary>
    public static ReportFactory ReportFactory = ReportFactory.CreateMigraDocReport();

    private static MainViewModel m_mainViewModel;

    /// <summary>
    /// Created in the type initializer and passed to the project serializer so it can react when a
    /// project is read.
    /// </summary>
    private static EC7DeserializationReactor m_deserializationReactor;

    public RoutedEventHandler App_Loaded { get; set; }

    #endregion

    #region Private Properties and fields
    private static RobotUnitSettings robotUnit;
    /// <summary>
    /// Placed between the caption and the file name in the main window title.
    /// </summary>
    private static readonly string TitleSeparator;
    #endregion
    #region IW32 Interop Methods

    /// <summary>
    /// Wraps the WPF main window's native handle, taken from its HwndSource, as a WinForms
    /// IWin32Window for the updates control, which takes a WinForms owner.
    /// </summary>
    public System.Windows.Forms.IWin32Window GetParentWindow()
    {
      HwndSource win32Window = PresentationSource.FromVisual(MainWindow) as HwndSource;
      return System.Windows.Forms.Control.FromChildHandle(win32Window.Handle);
    }

    /// <summary>
    /// Loads an icon from the application's relative resources into a System.Drawing.Icon for the
    /// same WinForms-side call.
    /// </summary>
    public System.Drawing.Icon GetIcon()
    {
      Uri iconUri;
      System.Windows.Resources.StreamResourceInfo iconStream;
      iconUri = new Uri(@"9-A1DE164B-D588-4D7D-95CB-EC848D6EA985/AppIcon01.ico", UriKind.Relative);
      iconStream = System.Windows.Application.GetResourceStream(iconUri);
      return new System.Drawing.Icon(iconStream.Stream);
    }

    #endregion

    #region Application Event Handlers

    /// <summary>
    /// After the licence manager closes, the licence is checked again; a failed check shuts the
    /// application down.
    /// </summary>
    public void LicenseMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      ProductLicense.ShowLicenseManager();

      string version = Assembly.GetEntryAssembly().GetName().Version.ToString();
      if (!ProductLicense.Check(version.Substring(0, 4), "PRODUCT_CODE", true, "LANGUAGE_CODE"))
      {
        Current.Shutdown();
      }
    }

    public void UpdatesMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      CommunicationComponents.UpdatesHelper.ShowUpdatesControl(this.GetParentWindow(), CommonComponentsEC7.Configuration.Settings.Instance(), this.GetIcon());
    }

    /// <summary>
    /// Fills in action factors that saved combination sets may lack. Each set with null GEO actions
    /// gets a new active object whose four factors come from the current approach's factor list.
    /// Because the loop overwrites them each time, the last factor in the list wins, and an empty
    /// list leaves the new object's defaults. Sets with null UPL actions take three values straight
    /// from the approach. Sets that already have either object are left alone, so running this on
    /// every open changes nothing the second time.
    /// </summary>
    public static void From_4_2v_To_4_5v_SaveFileMigration() {
      BraveRex.Controls.Dialogs.Model.Approach approach = m_mainViewModel.model.GeneralModel.DesignSettingsDialogModel.CurrentApproach;
      List<BraveRex.Controls.Dialogs.Model.Factors> factors = approach.GetFactors();
      foreach (setCombinationSetsDesignApproach el in m_mainViewModel.model.DesignSettingModel.SetCombinationSetsDesignApproach) {
        if (el.actionsGEO == null) {
          el.actionsGEO = new OnActionsGEO();
          el.actionsGEO.isActive = true;
          foreach (BraveRex.Controls.Dialogs.Model.Factors factor in factors) {
            el.actionsGEO.Ygneg = factor.AFactors.YGneg;
            el.actionsGEO.Ygpos = factor.AFactors.YGpos;
            el.actionsGEO.Yqneg = factor.AFactors.YQneg;
            el.actionsGEO.Yqpos = factor.AFactors.YQpos;
          }
        }
        if (el.actionsUPL == null) {
          el.actionsUPL = new OnActionsUPL();
          el.actionsUPL.isActive = true;
          el.actionsUPL.YGdst = approach.YGdst;
          el.actionsUPL.YGstb = approach.YGstb;
          el.actionsUPL.YQdst = approach.YQdst;
        }
      }
    }

    /// <summary>
    /// Builds a fresh project from the template. It replaces the soil data service and its view
    /// model so soil data from the previous project is not carried over. It then resets the
    /// database language to the current culture, returns to the selection view and re-points the
    /// three pages at mainProject.Data.
    /// </summary>
    public static void NewMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      m_mainViewModel.New(ProjectTemplateName);

      GeoDataService = new GeoDataService();

      SoilViewModel = new SoilViewModel(GeoDataService);

      GeoSettings.GetThis.DatabaseLanguage = GeoSettings.GetEnumDBName2(new CultureInfo(BraveRex.Culture.CurrentCulture.Name));

      m_mainViewModel.ViewSelected(SelectionView.Selection);

      sideMenuController.ShowMainMenu();

      personalizationPage.DataContext = calcNotePage.DataContext = issueSelectorPage.DataContext = mainProject.Data;
    }

    /// <summary>
    /// Opens a project through the view model, fills missing factors, rebinds the pages and
    /// refreshes the soil parameter view if it is showing. It then works out the selection type
    /// from the stored foundation.
    /// </summary>
    public static void OpenMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      m_mainViewModel.Open();

      From_4_2v_To_4_5v_SaveFileMigration();

      personalizationPage.DataContext = calcNotePage.DataContext = issueSelectorPage.DataContext = mainProject.Data;

      if (m_mainViewModel.CurrentView is SoilParametersViewModel)
      {
        var svm = m_mainViewModel.CurrentView as SoilParametersViewModel;
        svm.UpdateModel();
      }

      //Set element type
      bool isTypeOne = mainProject.Data.Element.ElementModel.FoundationModel.eColumnType == EColumnType.One;

      SelectionTypes selection = SelectionTypes.PadOne;

      EFoundationType eFoundationType;
      EConnectionType eConnectedType = mainProject.Data.Element.ElementModel.FoundationModel.eConnectionType;

      // Circular ignores shape and column count; Strip uses shape only; Rectangular uses shape and
      // whether the column type is One. E.g. Rectangular, Stepped, column type not One gives
      // StepPadTwo. Other connection types, or an unlisted shape, keep PadOne.
      switch (eConnectedType)
      {
        case EConnectionType.Circular:
          selection = SelectionTypes.CircPadOne;
          break;
        case EConnectionType.Strip:
          eFoundationType = mainProject.Data.Element.ElementModel.FoundationModel.eFoundationType;
          switch (eFoundationType)
          {
            case EFoundationType.Pad:
              selection = SelectionTypes.Strip;
              break;
            case EFoundationType.Stepped:
              selection = SelectionTypes.StepStrip;
              break;
            case EFoundationType.Trapezoidal:
              selection = SelectionTypes.TrapezStrip;
              break;
          }
          break;
        case EConnectionType.Rectangular:
          eFoundationType = mainProject.Data.Element.ElementModel.FoundationModel.eFoundationType;
          switch (eFoundationType)
          {
            case EFoundationType.Pad:
              {
                if (isTypeOne)
                {
                  selection = SelectionTypes.PadOne;
                }
                else
                {
                  selection = SelectionTypes.PadTwo;
                }
              }
              break;
            case EFoundationType.Stepped:
              {
                if (isTypeOne)
                {
                  selection = SelectionTypes.StepPadOne;
                }
                else
                {
                  selection = SelectionTypes.StepPadTwo;
                }
              }
              break;
            case EFoundationType.Trapezoidal:
              {
                if (isTypeOne)
                {
                  selection = SelectionTypes.TrapezPadOne;
                }
                else
                {
                  selection = SelectionTypes.TrapezPadTwo;
                }
              }
              break;
          }
          break;
      }

      m_mainViewModel.FoundationType = selection;
    }


    public static void SaveMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      m_mainViewModel.Save();
    }


    public void SaveAsMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      m_mainViewModel.SaveAs();
    }


    public static void OpenPlatformMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      m_mainViewModel.OpenPlatform();
    }


    public static void SavePlatformMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      m_mainViewModel.SaveAsPlatform();
    }


    public static void BowsePlatformMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      m_mainViewModel.BrowsePlatform();
    }


    /// <summary>
    /// Closing the main window ends the program once no other window is open, because App_Startup
    /// sets OnLastWindowClose.
    /// </summary>
    public void ExitMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      if (MainWindow != null)
        MainWindow.Close();
    }


    /// <summary>
    /// Shows the About dialog
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public static void AboutMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      string version = Assembly.GetEntryAssembly().GetName().Version.ToString();

      // The title from AssemblyTitleAttribute; its last four characters are appended to the
      // caption, so it must have at least four.
      var value = ((AssemblyTitleAttribute)(Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false))[0]).Title.Trim();

      BIMCommonUtils.About.AboutDialog aboutDialog;

      aboutDialog = new BIMCommonUtils.About.AboutDialog(EC7.Properties.Resources.AppCaption + " " + value.Substring(value.Length - 4), version.Substring(0, 6));
      aboutDialog.Owner = mainWindow;
      aboutDialog.ShowDialog();
    }


    public static void HelpMenuExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      string helpFullName;

      // The help file is opened with the shell's default handler; if it does not exist the command
      // silently does nothing.
      helpFullName = BraveRex.Workspace.GetHelpFullName();

      if (System.IO.File.Exists(helpFullName))
      {
        System.Diagnostics.Process.Start(helpFullName);
      }
    }


    /// <summary>
    /// Binds each main window command to its handler. In EC7 demo mode Open, Save and Save As get
    /// no binding, so WPF reports those commands as unable to run.
    /// </summary>
    private void InitializeMenuComponents()
    {
      mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.NewMenuCommand, NewMenuExecute));
      if (!BraveRex.Workspace.IsEC7DemoMode)
      {
        mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.OpenMenuCommand, OpenMenuExecute));
        mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.SaveMenuCommand, SaveMenuExecute));
        mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.SaveAsMenuCommand, SaveAsMenuExecute));
      }
      mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.AboutMenuCommand, AboutMenuExecute));
      mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.ExitMenuCommand, ExitMenuExecute));
      mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.LicenseMenuCommand, LicenseMenuExecute));
      mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.UpdatesMenuCommand, UpdatesMenuExecute));
      mainWindow.CommandBindings.Add(new System.Windows.Input.CommandBinding(mainWindow.HelpMenuCommand, HelpMenuExecute));
    }


    /// <summary>
    /// Rebuilds the window title whenever the project file name changes, e.g. caption + three
    /// spaces + "proj.ECp"; with no file name the title is the caption alone.
    /// </summary>
    private void OnCurrentProjectChanged(object sender, EventArgs e)
    {
      StringBuilder strTitle = new StringBuilder(EC7.Properties.Resources.AppCaption);
      string strPathFileName;
      strPathFileName = mainProject.FileName;
      if (!string.IsNullOrEmpty(strPathFileName))
      {
        strTitle.Append(TitleSeparator);
        strTitle.Append(strPathFileName);
      }
      mainWindow.Title = strTitle.ToString();
    }


    private void User_Issue_Description_Executed(object sender, System.Windows.RoutedEventArgs e)
    {
      BraveRex.Dialogs.IssueDescriptionDialog issueUser;

      issueUser = new BraveRex.Dialogs.IssueDescriptionDialog(mainWindow);

      issueUser.Project = mainProject.Data;

      // A null result, like false, adds nothing; only an explicit true adds the entered issue to
      // the project.
      bool? result = issueUser.ShowDialog();

      if (result == null)
      {
        return;
      }

      if (result.Value == true)
      {
        mainProject.Data.AddIssue(issueUser.Result);
      }
    }


    /// <summary>
    /// Keeps the issue selector bound to project data: any new data context that is not ProjectData
    /// is replaced by the previous one.
    /// </summary>
    private void OnIssueSelectorDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      IssueSelector selector = sender as IssueSelector;
      if (selector == null)
      {
        return;
      }

      if (!(e.NewValue is ProjectData))
      {
        selector.DataContext = e.OldValue;
      }
    }


    /// <summary>
    /// Depth-first search of the menu tree by header text. Each item's own header is compared
    /// before its submenu, and the first match found is returned; null means no match at any level.
    /// </summary>
    private MenuItem FindMenuItem(ItemCollection itemCollection, string item)
    {
      MenuItem menuItem;
      for (int n = 0; n < itemCollection.Count; n++)
      {
        var mItem = itemCollection[n] as MenuItem;
        if (mItem != null)
        {
          menuItem = (MenuItem)itemCollection[n];
          if ((string)menuItem.Header == item)
          {
            return menuItem;
          }
          else
          {
            menuItem = FindMenuItem(menuItem.Items, item);
            if (menuItem != null)
            {
              return menuItem;
            }
          }
        }
      }
      return null;
    }


    /// <summary>
    /// Adjusts the main menu. It hides the Coefficients and Units items, then gives the design
    /// settings item the selection item's header and renames the selection item. Finally it adds a
    /// child under design settings that runs the view model's DesignSettings command.
    /// </summary>
    private void InitializeDesignSettingMenuViewModel(RootWindow window, MainViewModel mainViewModel)
    {
      MenuItem menuItem;
      MenuItem menuSelection;
      MenuItem menuDesign;
      MenuItem menuAllDesign;

      menuItem = FindMenuItem(mainWindow.Menu.Items, BraveRex.Properties.Resources.Coefficients);
      if (menuItem != null)
      {
        menuItem.Visibility = Visibility.Collapsed;
      }

      menuItem = FindMenuItem(mainWindow.Menu.Items, BraveRex.Properties.Resources.Units);
      if (menuItem != null)
      {
        menuItem.Visibility = Visibility.Collapsed;
      }

      menuSelection = mainWindow.Menu.FindName("SelectionItem") as MenuItem;
      menuDesign = mainWindow.Menu.FindName("DesignSettingItem") as MenuItem;

      if (menuDesign != null && menuSelection != null)
      {
        menuDesign.Header = menuSelection.Header;
        menuSelection.Header = EC7.Properties.Resources.AllSelectEC7;
      }

      menuAllDesign = new MenuItem();
      menuAllDesign.Header = EC7.Properties.Resources.AllDesignEC7;
      menuAllDesign.Command = m_mainViewModel.DesignSettings;
      // Needs m_mainViewModel to exist, so this method runs after the view model is created in
      // App_Startup.
      menuDesign.Items.Add(menuAllDesign);
    }


    /// <summary>
    /// Registers the program's extension with the running assembly's path, used both as program and
    /// icon source, with index 0.
    /// </summary>
    private void RegisterFileAssociation()
    {
      string location = Assembly.GetExecutingAssembly().Location;
      BraveRex.Workspace.Register(ProgExt, ProgId, ProgDesc, location, location, 0);
    }


    /// <summary>
    /// Adds a data provider to the provider table loaded from the application configuration
    /// section.
    /// </summary>
    private void RegisterDataProvider()
    {
      Type providerType = Type.GetType("DATA_PROVIDER_FACTORY_TYPE");
      DataSet dataSet = (DataSet)ConfigurationManager.GetSection("DATA_PROVIDER_SECTION");
      // A configuration without the section has no provider list to register into.
      if (dataSet == null)
      {
        return;
      }
      DataTable providerTable = dataSet.Tables["DATA_PROVIDER_TABLE"];

      // Only the first row whose key has the prefix is marked deleted; the break stops the scan
      // there. The row stays in the table, marked deleted, until AcceptChanges.
      foreach (DataRow row in providerTable.Rows)
      {
        if (((string)row["PROVIDER_KEY_COLUMN"]).StartsWith("PROVIDER_KEY_PREFIX"))
        {
          row.Delete();
          break;
        }
      }

      // The new row names the provider and points at the factory type's assembly-qualified name
      // found above.
      DataRow newRow = providerTable.NewRow();
      newRow["PROVIDER_NAME_COLUMN"] = "PROVIDER_NAME";
      newRow["PROVIDER_DESCRIPTION_COLUMN"] = "PROVIDER_DESCRIPTION";
      newRow["PROVIDER_INVARIANT_COLUMN"] = "PROVIDER_INVARIANT_NAME";
      newRow["PROVIDER_TYPE_COLUMN"] = providerType.AssemblyQualifiedName;
      providerTable.Rows.Add(newRow);
      // Commits the changes: the row marked deleted is removed and the new row becomes unchanged.
      providerTable.AcceptChanges();
    }


    #endregion


    #region long static initializer

    /// <summary>
    /// Runs before any App instance exists, so the fields here are set before the constructor and
    /// App_Startup read them.
    /// </summary>
    static App()
    {
      ProgExt = ".ECp";
      ProgId = EC7.Properties.Resources.AppCaption;
      ProgDesc = null;

      ProjectTemplateName = @"Empty.ecp";

      mainWindow = null;
      templatePage = null;
      calcNotePage = null;
      personalizationPage = null;

      GeoDataService = null;

      m_deserializationReactor = new EC7DeserializationReactor();

      mainProject = null;

      SoilViewModel = null;

      issueSelectorPage = null;

      sideMenuController = null;

      PathnameProp = "UNREGISTERED DEMO VERSION";
      TitleSeparator = "   ";

      // Registered at type initialization, so exceptions thrown later in startup, on any thread or
      // on this thread's dispatcher, reach the error logger.
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ErrorLogger.CurrentDomain_UnhandledException); 
      System.Windows.Threading.Dispatcher.CurrentDispatcher.UnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(ErrorLogger.CurrentDispatcher_UnhandledException); 
    }

    #endregion

    /// <summary>
    /// Runs before the Startup event. The start-up hook comes first, then unit settings for named
    /// results, the database and working languages, and the data provider registration.
    /// </summary>
    public App()
    {
      InitializeApplication();

      robotUnit = new RobotUnitSettings();
      robotUnit.SetRobotUnit("x", "m", 0.001, 2);
      robotUnit.SetRobotUnit("y", "m", 1e-05, 2);
      robotUnit.SetRobotUnit("z2", "m", 0.001, 2);
      robotUnit.SetRobotUnit("fz", "kN", 0.001, 2);
      robotUnit.SetRobotUnit("mx", "kNm", 0.001, 2);
      robotUnit.SetRobotUnit("fx", "kN", 0.001, 2);
      robotUnit.SetRobotUnit("Msx", "kNm", 1000, 0);
      robotUnit.SetRobotUnit("Msy", "kNm", 1, 4);
      robotUnit.SetRobotUnit("Nsd", "kN", 1000, 1);
      robotUnit.SetRobotUnit("Vsd", "kN", 1e-05, 2);
      robotUnit.SetRobotUnit("Td", "kN", 1, 1);
      robotUnit.SetRobotUnit("Sd", "kN", 0.01, 2);
      robotUnit.SetRobotUnit("c_x-y-fi-z", "%", 0.01);

      GeoSettings.GetThis.DatabaseLanguage = GeoSettings.GetEnumDBName2(new CultureInfo(BraveRex.Culture.CurrentCulture.Name));
      ProjectProperties.GetThis.WorkingLanguage = BraveRex.Culture.CurrentCulture.Name;

      RegisterDataProvider();
    }

    /// <summary>
    /// The protected build's start-up hook, run first of all.
    /// </summary>
    private void InitializeApplication()
    {
      PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
    }

    protected override void OnLoadCompleted(NavigationEventArgs e)
    {
    }

    private void OnAppLoaded(object sender, RoutedEventArgs e)
    {
    }

    private void App_Startup(object sender, StartupEventArgs e)
    {
      BraveRex.Workspace.IsEC7DemoMode = false;

      // Both the culture and the UI culture are set before the resource managers are replaced and
      // before any window or resource string is loaded, so all text comes out in this language.
      CultureInfo culture = BraveRex.Culture.CurrentCulture;
      Thread.CurrentThread.CurrentUICulture = culture;
      Thread.CurrentThread.CurrentCulture = culture;

      CommunicationComponents.Properties.Resources.Culture = culture;
      BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(Assembly.GetAssembly(typeof(CommunicationComponents.Properties.Resources)));
      BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(Assembly.GetAssembly(typeof(BraveRex.Properties.Resources)));
      BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(Assembly.GetAssembly(typeof(BraveRex.Controls.Dialogs.Model.Approach)));
      BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(Assembly.GetAssembly(typeof(BIMCommonUtils.HelpOnlineHelper)));
      BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(Assembly.GetAssembly(typeof(GeoSoilProfile.GeoDataService)));

      // A fresh soil data service and view model are created for each start, before the view model
      // and pages use them.
      GeoDataService = new GeoDataService();
      SoilViewModel = new SoilViewModel(GeoDataService);
      GeoSettings.GetThis.DatabaseLanguage = GeoSettings.GetEnumDBName2(new CultureInfo(BraveRex.Culture.CurrentCulture.Name));

      SplashScreen splash = null;
      string splashScreenResourceName = "EC7_ansi/Images/EC7010101.png";

      // Show(false, false) keeps the splash open until it is closed explicitly below and does not
      // keep it on top.
      if (!string.IsNullOrEmpty(splashScreenResourceName))
      {
        splash = new SplashScreen(splashScreenResourceName);
        splash.Show(false, false);
      }

      // The licence is checked before any window is built; on failure the splash stays unclosed
      // and the handler returns after requesting shutdown.
      string version = Assembly.GetEntryAssembly().GetName().Version.ToString();
      if (!ProductLicense.Check(version.Substring(0, 4), "PRODUCT_CODE", false, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName))
      {
        Current.Shutdown();
        return;
      }

      // Culture changes are watched from here on; see OnCultureChanging.
      BraveRex.Culture.CultureChanging += new EventHandler<BraveRex.CultureChangingEventArgs>(OnCultureChanging);

      var window = new RootWindow();
      window.NewDataContexLogic = true;
      mainWindow = window;
      // The licence check and its wizard ran with explicit shutdown (App.xaml), so that closing a
      // wizard page did not end the program; from here it ends when its last window closes.
      ShutdownMode = ShutdownMode.OnLastWindowClose;

      mainWindow.SetStyleForMainWindow(Resources["BraveRexMainWindowStyle"] as Style);
      mainWindow.SideMenu.PageChanged += new EventHandler<BraveRex.SideMenu.AttachedPageEventArgs>(OnSideMenu_PageChanged);
      mainWindow.Closing += new CancelEventHandler(OnMainWindowClosing);

      ProgDesc = EC7.Properties.Resources.ApplicationExtension;

      // The serializer is created only if none exists, and the title handler is attached once with
      // it.
      if (mainProject == null)
      {
        mainProject = new ProjectSerializer<ProjectData, GeneralData, ElementData, IssueData>(ProgExt, ProgDesc, m_deserializationReactor);
        mainProject.Data.ApplicationSettings = EC7.Properties.Settings.Default;
        mainProject.FileNameChanged += new EventHandler<EventArgs>(OnCurrentProjectChanged);
      }

      m_mainViewModel = new MainViewModel(mainProject);

      InitializeDesignSettingMenuViewModel(mainWindow, m_mainViewModel);

      InitializeMenuComponents();

      // Sets the initial window title before any file is opened.
      OnCurrentProjectChanged(null, new EventArgs());

      {
        Binding b = new Binding(PathnameProp);
        b.Mode = BindingMode.TwoWay;
        mainWindow.SideMenu.SetBinding(BraveRex.SideMenu.SideMenuControl.ProjectTypeProperty, b);
      }

      issueSelectorPage = new IssueSelector();
      issueSelectorPage.DetailsSelector = new IssueDetailsSelector();
      personalizationPage = new PersonalizationWindow();

      calcNotePage = new CalculationNotePage(calcNotePage);
      templatePage = new TemplatePage();

      // The side menu controller gets the window, view model, resources and all four pages, so
      // those must exist by this point.
      sideMenuController = new SideMenuController(mainWindow, m_mainViewModel, Resources, templatePage, calcNotePage, issueSelectorPage, personalizationPage);

      mainProject.Data.ApplicationSettings = EC7.Properties.Settings.Default;
      ReportFactory.CalcNotePage = calcNotePage;
      mainProject.Data.ReportFactory = ReportFactory;
      mainProject.IsModified = false;

      // A command-line file is opened only when there is at least one argument and the workspace
      // is not in demo mode; otherwise success stays false.
      bool? success = e.Args.Length > 0 && !BraveRex.Workspace.IsEC3DemoMode;
      if (success.Value)
      {
        success = mainProject.Open(e.Args[0]);
      }

      // Any result other than true, including null, creates a project from the template.
      // IsModified is cleared after the read project's approaches are trimmed, so a project
      // nobody has changed does not count as unsaved.
      if (success != true)
      {
        success = mainProject.CreateNew(ProjectTemplateName);
        mainProject.Data.Element.SetDefaultName();
      }
      MainViewModel.PrepareDatabase(mainProject.Data.General.GeneralModel.DesignSettingsDialogModel);
      mainProject.IsModified = false;
      m_mainViewModel.ViewSelected(SelectionView.Selection);

      // The window and template page bind to the view model, while the other pages bind to the
      // project data itself.
      mainWindow.DataContext = m_mainViewModel;
      templatePage.DataContext = m_mainViewModel;
      personalizationPage.DataContext = calcNotePage.DataContext = issueSelectorPage.DataContext = mainProject.Data;

      // Reads the geometry view's name and discards it; any exception is swallowed so startup goes
      // on.
      try
      {
        string viewName = EC7.Views.TemplateControls.GeometryView.Name;
      }
      catch
      {
      }

      mainWindow.ResizeMode = ResizeMode.CanResize;
      mainWindow.Show();

      // Closed only after the main window is shown, with a zero fade time so it disappears at
      // once.
      if (splash != null)
      {
        splash.Close(TimeSpan.FromTicks(0));
      }

      // The update check reports through the main window's notification visibility callback.
      CommunicationComponents.UpdatesHelper.CheckIfNewVersionIsAvailable(CommonComponentsEC7.Configuration.Settings.Instance(), mainWindow.SetUpdateNotificationVisibility);

      BIMCommonUtils.HelpOnlineHelper.InitializeHelpOnlineMenu(mainWindow.Menu, "HELP_PRODUCT_ID");

      // The file association is registered on every start, after the window is shown.
      RegisterFileAssociation();
    }

    /// <summary>
    /// The view model is told of the change only when the national annex changes or when no next
    /// culture is given.
    /// </summary>
    private void OnCultureChanging(object sender, BraveRex.CultureChangingEventArgs e)
    {
      if (e.CultureType == BraveRex.CultureType.NationalAnnex || e.NextCulture == null)
      {
        m_mainViewModel.NationalAnnexChanging(e.PreviousCulture, e.NextCulture);
      }
    }

    private void OnSideMenu_PageChanged(object sender, BraveRex.SideMenu.AttachedPageEventArgs e)
    {
    }

    private void OnMainWindowClosing(object sender, CancelEventArgs e)
    {
    }
  }
}
