/*
 * Backs a soil-profile editor whose grid rows are the layer models held by the data service. Each
 * row is linked to the row above it through a previous-model reference, and a trailing placeholder
 * row is kept at the bottom so there is always an empty row to pick the next soil. SetCollections
 * wires everything up: it loads the norm soil table from the database and the user's soil table
 * from a binary file, takes the row collection from the service, and subscribes ChangeSoils to the
 * service's PropertyChanged. From then on, picking a soil name copies that soil's parameters into
 * the row and appends a fresh placeholder. Commands move, delete and add rows, save and load whole
 * profiles, and edit, import or export the user table. The IsCurrentMethodB flag decides which
 * norm soils are offered and which method letter, A or B, each row carries.
 */
namespace GeoSoilProfile
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Runtime.Serialization.Formatters.Binary;
  using System.Windows;
  using System.Windows.Data;
  using System.Windows.Input;
  using GeoCommonUtils;
  using GeoCommonUtils.ControlUpdate;
  using GeoSoilDatabase;
  using GeoSoilDatabase.DB;
  using GeoSoilDatabase.DB.SpecialFolders;
  using GeoSoilDatabase.Resource;
  using Microsoft.Win32;

  /// <summary>
  /// View model of GeoSoil
  /// </summary>
  public class GeoSoilViewModel : GeoSoilViewModelBase, IControlUpdate
  {
    #region Public Fields

    /// <summary>
    /// user database view visibility (if columns are visible)
    /// </summary>
    public Visibility isEoColumnVisible;

    /// <summary>
    /// Backing field for IsCapacityQColumnVisible. Writing the field directly skips the change
    /// notification that the property raises.
    /// </summary>
    public Visibility isCapacityQColumnVisible;

    /// <summary>
    /// Backing field for IsCapacityTColumnVisible. Like the other visibility fields, it is public,
    /// so a direct write bypasses the property's notification.
    /// </summary>
    public Visibility isCapacityTColumnVisible;

    /// <summary>
    /// Backing field for IsNiColumnVisible. The view only learns of changes made through the
    /// property.
    /// </summary>
    public Visibility isNiColumnVisible;

    /// <summary>
    /// command to delete row in user database
    /// </summary>
    public GetCommand<object> c_UserSoilDatabaseDeleteRow;

    /// <summary>
    /// command to copy row to user database
    /// </summary>
    public GetCommand<object> c_UserSoilDatabaseCopyRow;

    /// <summary>
    /// command to edit user database
    /// </summary>
    public GetCommand<object> c_Edit;

    /// <summary>
    /// command to import user database
    /// </summary>
    public GetCommand<object> c_USDImport;

    /// <summary>
    /// command to export user database
    /// </summary>
    public GetCommand<object> c_USDExport;

    /// <summary>
    /// command to add record to user database
    /// </summary>
    public GetCommand<object> c_USDAdd;

    /// <summary>
    /// command to save user database
    /// </summary>
    public GetCommand<object> c_USDSave;

    #endregion Public Fields

    #region Private Fields

    /// <summary>
    /// selected index in combobox with user soils
    /// </summary>
    private int userDatabaseSelectedIndex;

    /// <summary>
    /// add soil command
    /// </summary>
    private GetCommand<object> c_AddSoil;

    /// <summary>
    /// command to delete row
    /// </summary>
    private RelayCommand c_DeleteRow;

    /// <summary>
    /// command to move rows down
    /// </summary>
    private RelayCommand c_RowDown;

    /// <summary>
    /// command to move rows up
    /// </summary>
    private RelayCommand c_RowUp;

    /// <summary>
    /// command to save rows
    /// </summary>
    private GetCommand<object> c_SaveRows;

    /// <summary>
    /// command to load rows
    /// </summary>
    private GetCommand<object> c_LoadRows;

    /// <summary>
    /// command to show color picker
    /// </summary>
    private GetCommand<object> c_ShowColorPicker;

    /// <summary>
    /// Acces to Data Model (service layer)
    /// </summary>
    public IGeoDataService Data;

    /// <summary>
    /// Collection of GeoSoilDataModels (Models of table)
    /// </summary>
    private ObservableCollection<GeoSoilDataModel> dataTest;

    /// <summary>
    /// User database from user database table
    /// </summary>
    private GeoSoilCollection dataTable;

    /// <summary>
    /// names provider
    /// </summary>
    private CollectionViewSource namesProvider;

    /// <summary>
    /// symbol provider
    /// </summary>
    private CollectionViewSource symbolProvider;

    /// <summary>
    /// moisture provider
    /// </summary>
    private CollectionViewSource moistureProvider;
    /// <summary>
    /// field to check if in method B (consolidation soil included) to show collections
    /// </summary>
    public bool _currentMethodB;
    /// <summary>
    /// selected index in combobox with base soils
    /// </summary>
    private int _popupSelectedIndexSoilBase;
    /// <summary>
    /// selected index in combobox with user soils
    /// </summary>
    private int _popupSelectedIndexSoilUser;
    /// <summary>
    /// Index of the selected grid row. The setter copies it into the service's SelectedProfile. It
    /// may equal the row count when the grid's new-item row is selected, and several methods pull
    /// it back by one in that case.
    /// </summary>
    private int _selectedIndex;
    /// <summary>
    /// working selected index
    /// </summary>
    private int _workingSelectedIndex;

    /// <summary>
    /// User database view
    /// </summary>
    private GeoSoilCollection userDataBaseView;

    /// <summary>
    /// path of the user soil database
    /// </summary>
    private readonly string UserSoilDatabasePath;

    #endregion Private Fields

    #region Constructor

    /// <summary>
    /// Creates the providers of the names, consolidation states and moisture types the grid's
    /// columns list, and points the user's soil database at its file in the working folder.
    /// </summary>
    public GeoSoilViewModel()
    {
      // The three view sources start without a Source. InitializeObjectProviders and LoadSoilNames
      // fill them later, after the tables are loaded.
      this.namesProvider = new CollectionViewSource();
      this.symbolProvider = new CollectionViewSource();
      this.moistureProvider = new CollectionViewSource();
      // CreateDirectory does nothing when the folder already exists. This ensures the working
      // folder exists before the user table file inside it is read or written.
      Directory.CreateDirectory(DataHelper.WorkingFolderPath);
      this.UserSoilDatabasePath = DataHelper.GetPathInRelationToWorkingFolder("UserSoilDatabase.bin");
    }

    #endregion Constructor

    #region Public Properties

    /// <summary>
    /// gets or sets IsEoColumnVisible
    /// </summary>
    public Visibility IsEoColumnVisible
    {
      get
      {
        return this.isEoColumnVisible;
      }

      set
      {
        this.isEoColumnVisible = value;
        // Notifies the view so the bound column's visibility updates.
        this.OnPropertyChanged(nameof(this.IsEoColumnVisible));
      }
    }

    /// <summary>
    /// get or sets IsCapacityQColumnVisible
    /// </summary>
    public Visibility IsCapacityQColumnVisible
    {
      get
      {
        return this.isCapacityQColumnVisible;
      }

      set
      {
        this.isCapacityQColumnVisible = value;
        this.OnPropertyChanged(nameof(this.IsCapacityQColumnVisible));
      }
    }

    public Visibility IsCapacityTColumnVisible
    {
      get
      {
        return this.isCapacityTColumnVisible;
      }

      set
      {
        this.isCapacityTColumnVisible = value;
        this.OnPropertyChanged(nameof(this.IsCapacityTColumnVisible));
      }
    }

    /// <summary>
    /// gets or sets IsNiColumnVisible
    /// </summary>
    public Visibility IsNiColumnVisible
    {
      get
      {
        return this.isNiColumnVisible;
      }

      set
      {
        this.isNiColumnVisible = value;
        this.OnPropertyChanged(nameof(this.IsNiColumnVisible));
      }
    }

    /// <summary>
    /// Gets or sets UserDatabaseSelectedIndex
    /// </summary>
    public int UserDatabaseSelectedIndex
    {
      get
      {
        return this.userDatabaseSelectedIndex;
      }

      set
      {
        this.userDatabaseSelectedIndex = value;
        this.OnPropertyChanged(nameof(this.UserDatabaseSelectedIndex));
      }
    }

    /// <summary>
    /// gets if user database has any soils in it
    /// </summary>
    public bool IsUserSoilWithin
    {
      get
      {
        // A row counts as a user soil when its G_Type equals the user-table label, which
        // ChangeSoils stamps on rows filled from the user table. A single such row makes this
        // true.
        if (this.DataTest.Where(x => x.G_Type == Strings.Combo_DB_SoilTable2).Count() > 0)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// gets or sets NameProvider
    /// </summary>
    public CollectionViewSource NameProvider
    {
      get
      {
        return this.namesProvider;
      }

      set
      {
        // No notification is raised here. LoadSoilNames refreshes the list by replacing the Source
        // of the existing view source, not the view source itself.
        this.namesProvider = value;
      }
    }

    /// <summary>
    /// gets or sets SymbolProvider
    /// </summary>
    public CollectionViewSource SymbolProvider
    {
      get
      {
        return this.symbolProvider;
      }

      set
      {
        this.symbolProvider = value;
      }
    }

    /// <summary>
    /// gets or sets MoistureProvider
    /// </summary>
    public CollectionViewSource MoistureProvider
    {
      get
      {
        return this.moistureProvider;
      }

      set
      {
        this.moistureProvider = value;
      }
    }

    /// <summary>
    /// Model of global soils
    /// </summary>
    public IGeoDataService DataModel
    {
      get
      {
        return this.Data;
      }

      set
      {
        this.Data = value;
      }
    }

    /// <summary>
    /// global soil database
    /// </summary>
    public GeoSoilCollection DataTable
    {
      get
      {
        return this.dataTable;
      }

      set
      {
        // Assignment is skipped for the same reference, and no notification is raised.
        // DataBaseView and LoadSoilNames read the new table the next time they run.
        if (this.dataTable != value)
        {
          this.dataTable = value;
        }
      }
    } 

    /// <summary>
    /// inforamtion if method B is possible to use
    /// </summary>
    public bool IsMethodBPossible
    {
      get 
      {
        // Method B is available only when the project's working language is exactly the culture
        // name pl-PL.
        return ProjectProperties.GetThis.WorkingLanguage.Equals("pl-PL");
      }
    }

    /// <summary>
    /// Database view
    /// </summary>
    public List<GeoSoilEntity> DataBaseView
    {
      get
      {
        // In method B, norm soils whose G_CalcMet equals Combo_CalcMet1 are left out; otherwise
        // every norm soil is listed. A new list is built on each read in table order, not sorted
        // by name as LoadSoilNames does. PopupSelectedIndexSoilBase indexes into this list, as
        // AddSoil and UserSoilCopyRow rely on.
        if (this.IsCurrentMethodB)
        {
          return this.DataTable.Where(x => x.G_CalcMet != Strings.Combo_CalcMet1).Select(x=> x).ToList();
        }
        else
        {
          return this.DataTable.Select(x => x).ToList();

        }
      }

    }
    /// <summary>
    /// gets or sets user database view
    /// </summary>
    public GeoSoilCollection UserDataBaseView
    {
      get
      {
        return this.userDataBaseView;
      }

      set
      {
        this.userDataBaseView = value;
        this.OnPropertyChanged(nameof(this.UserDataBaseView));
      }
    }

    /// <summary>
    /// Collection of GeoSoilDataModels (Models of table)
    /// </summary>
    public ObservableCollection<GeoSoilDataModel> DataTest
    {
      get
      {
        return this.dataTest;
      }

      set
      {
        this.dataTest = value;
      }
    }

    /// <summary>
    /// checks if in method B soils are available
    /// </summary>
    public bool IsCurrentMethodB
    {
      get
      {
        return this._currentMethodB;
      }

      set
      {
        // Turning method B on first offers to remove user soils from the profile, and then the
        // name list is rebuilt for the new mode. The notification at the end is raised on every
        // set, changed or not, so the view rereads the stored value even after a nested call
        // inside UserSoilRemover has changed it.
        if (this._currentMethodB != value)
        {
          this._currentMethodB = value;
          if (value)
          {
            this.UserSoilRemover();
          }

          this.LoadSoilNames();
        }

        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// removes user soils from the profile
    /// </summary>
    public bool UserSoilRemover()
    {
      // Walks the rows and asks the user about each user-table row. OK removes that row and
      // re-stamps all rows for method B. Cancel sets method B off through the property, which
      // rebuilds the name list for method A. The loop keeps going after a Cancel, so each
      // remaining user row prompts again. Returns true when at least one row was removed.
      bool retValue = false;
      for (int i = 0; i < this.dataTest.Count; i++)
      {
        if (this.dataTest[i].G_Type == Strings.Combo_DB_SoilTable2)
        {
          if (
           System.Windows.MessageBox.Show(
           GeoSoilProfile.Resources.Strings.MessageBoxText,
           GeoSoilProfile.Resources.Strings.Caption,
           MessageBoxButton.OKCancel,
           MessageBoxImage.Warning) == MessageBoxResult.OK)
          {
            // After a removal the later rows shift up by one, so i is stepped back to revisit the
            // row that moved into this slot.
            this.dataTest.Remove(this.dataTest[i]);
            i--;
            // ChangeMethod gives every row the method letter and refreshes each row from the norm
            // while method B is on.
            this.ChangeMethod();
            retValue = true;
            this.IsCurrentMethodB = true;
            this.OnPropertyChanged(nameof(this.MethodChooserVisibility));
          }
          else
          {
            // Setting the property to false runs its setter again: it stores false and reloads the
            // soil names for method A.
            this.IsCurrentMethodB = false;
            this.OnPropertyChanged(nameof(this.MethodChooserVisibility));
          }
        }
      }

      return retValue;
    }

    public bool IsWaterPresent
    {
      get
      {
        // Passes straight through to the data service and raises no notification of its own.
        // LoadRows announces it after copying loaded data.
        return this.Data.IsWaterPresent;
      }

      set
      {
        this.Data.IsWaterPresent = value;
      }
    }

    public bool IsDrawingDisabled
    {
      get
      {
        return this.DataModel.IsDrawingDisabled;
      }

      set
      {
        this.DataModel.IsDrawingDisabled = value;
      }
    }
    public int PopupSelectedIndexSoilBase 
    {
      get
      {
        return this._popupSelectedIndexSoilBase;
      }
      set
      {
        // The notification is raised only on an actual change, as in the other popup index.
        if (this._popupSelectedIndexSoilBase != value)
        {
          this._popupSelectedIndexSoilBase = value;
          this.OnPropertyChanged();
        }
      }
    }
    public int PopupSelectedIndexSoilUser
    {
      get
      {
        return this._popupSelectedIndexSoilUser;
      }
      set
      {
        if (this._popupSelectedIndexSoilUser != value)
        {
          this._popupSelectedIndexSoilUser = value;
          this.OnPropertyChanged();
        }
      }
    }

    /// <summary>
    /// gets or sets SelectedIndex
    /// </summary>
    public int SelectedIndex
    {
      get
      {
        return this._selectedIndex;
      }

      set
      {
        if (this._selectedIndex != value)
        {
          // Keeps the service's SelectedProfile on the same row as the grid selection.
          // ChangeMethod relies on this when it steps through the rows.
          this._selectedIndex = value;
          this.Data.SelectedProfile = value;
          this.OnPropertyChanged();
        }
      }
    }

    public double WaterLevel
    {
      get
      {
        return this.Data.WaterLevel;
      }

      set
      {
        this.Data.WaterLevel = value;
        this.OnPropertyChanged(nameof(this.WaterLevel));
      }
    }

    public bool IloscOsiadajacychChecked
    {
      get
      {
        return this.Data.IloscOsiadajacychChecked;
      }

      set
      {
        // The comparison reads Data and the write goes through DataModel, which returns the same
        // Data field, so both refer to one service.
        if (this.Data.IloscOsiadajacychChecked != value)
        {
          this.DataModel.IloscOsiadajacychChecked = value;
          this.OnPropertyChanged(nameof(this.IloscOsiadajacychChecked));
        }
      }
    }
    /// <summary>
    /// gets and sets methodchoose visibility
    /// </summary>
    public Visibility MethodChooserVisibility
    {
      get
      {
        // Visible only when the current UI culture maps to the PL_048 database localization. In
        // any other culture, reading this property also sets IsCurrentMethodB to false, so simply
        // binding to it switches method B off.
        if (GeoSettings.GetEnumDBName2(System.Globalization.CultureInfo.CurrentCulture) == LocalizationNameEnum.PL_048)
        {
          return Visibility.Visible;
        }
        else
        {
          this.IsCurrentMethodB = false;
          return Visibility.Collapsed;
        }
      }

      // The setter has no body; the value always comes from the getter. Raising OnPropertyChanged
      // with this name makes the view read the getter again.
      private set
      {
      }
    }

    #endregion Public Properties

    #region Protected Methods

    /// <summary>
    /// change soils depending on selected index and localization
    /// </summary>
    /// <param name="sender">sending object</param>
    /// <param name="e">parameters</param>
    protected virtual void ChangeSoils(object sender, PropertyChangedEventArgs e)
    {
      // Handles the data service's PropertyChanged, subscribed in SetCollections. A G_Name change
      // fills the selected row from the soil of that name, gives a new row its height, and appends
      // a placeholder when the edited row was the last one. In method B, changes to G_IDIL,
      // G_Consolid or G_MoistureType are passed on to ModifyParam for the selected row.
      GeoSoilEntity souceEl;
      bool fromUserDatabase;

      if (e.PropertyName == "G_Name")
      {
        // Drawing is held off while several row properties change one after another.
        this.IsDrawingDisabled = true;
        // SelectedIndex can equal Count when the grid's new-item row is selected, so it is pulled
        // back to the last real row. For example, with 3 rows and SelectedIndex 3, the working
        // index becomes 2.
        this._workingSelectedIndex = this.SelectedIndex;
        if (this.SelectedIndex == this.DataTest.Count)
        {
          this._workingSelectedIndex--;
        }

        // A row that has not been initialized is linked to the row above it, or to null when it is
        // the top row. Its depth can then follow from its predecessor.
        if (!this.DataTest[this._workingSelectedIndex].IsInitialized)
        {
          if (this._workingSelectedIndex > 0)
          {
            this.DataTest[this._workingSelectedIndex].SetNewPreviousModel(this.DataTest[this._workingSelectedIndex - 1]);
          }
          else
          {
            this.DataTest[this._workingSelectedIndex].SetNewPreviousModel(null);
          }
        }

        // Norm soils take precedence over user soils with the same name. fromUserDatabase is true
        // only when the name was found in the user table alone.
        souceEl = this.DataTable.Where(x => x.G_Name == this.DataTest[this._workingSelectedIndex].G_Name).FirstOrDefault();
        fromUserDatabase = false;
        if (souceEl == null)
        {
          souceEl = this.UserDataBaseView.Where(m => m.G_Name == this.DataTest[this._workingSelectedIndex].G_Name).FirstOrDefault();
          fromUserDatabase = souceEl != null;
        }

        this.DataTest[this._workingSelectedIndex].SetPropertyValue("IsInitialized", true);
        // An H of 0 marks a row without a height, such as a freshly picked one. It becomes the
        // last layer, and the previous last layer gives up that flag after its H is reset to 1.
        if (this.DataTest[this._workingSelectedIndex].H == 0)
        {
          this.DataTest[this._workingSelectedIndex].IsLastLayer = true;
          if (this._workingSelectedIndex > 0)
          {
            this.DataTest[this._workingSelectedIndex].GetPreviousModel().IsLastLayer = false;
            this.DataTest[this._workingSelectedIndex].GetPreviousModel().H = 1;
            // The new layer's H is ProfileScale plus the previous layer's Z when Z is above minus
            // ProfileScale, otherwise 1. With ProfileScale 20, a previous Z of -8 gives H 12 and a
            // previous Z of -25 gives H 1.
            this.DataTest[this._workingSelectedIndex].H = (-GeoSoilDataModel.ProfileScale < this.DataTest[this._workingSelectedIndex].GetPreviousModel().Z) ? (GeoSoilDataModel.ProfileScale + this.DataTest[this._workingSelectedIndex].GetPreviousModel().Z) : 1;
          }
          else
          {
            // The top layer spans the whole ProfileScale.
            this.DataTest[this._workingSelectedIndex].H = GeoSoilDataModel.ProfileScale;
          }

          // G_Id takes the current row count. SortAllIds renumbers all rows after a delete.
          this.DataTest[this._workingSelectedIndex].G_Id = this.DataTest.Count;
        }

        // In method B the row only gets its method letter. In method A, an unknown name leaves the
        // row's values as they are, and a known one has its parameters copied from the source
        // soil.
        if (this.IsCurrentMethodB)
        {
          this.IsDrawingDisabled = false;
          this.DataTest[this._workingSelectedIndex].G_CalcMet = "B";
        }
        else if (souceEl == null)
        {
          this.DataTest[this._workingSelectedIndex].G_CalcMet = "A";
          this.IsDrawingDisabled = false;
        }
        else
        {
          // Drawing stays off while the fields are copied one by one. It is switched back on just
          // before the final G_Color assignment.
          this.IsDrawingDisabled = true;
          this.DataTest[this._workingSelectedIndex].G_IDIL = souceEl.G_IDIL;
          this.DataTest[this._workingSelectedIndex].G_Consolid = souceEl.G_Consolid;
          this.DataTest[this._workingSelectedIndex].G_MoistureType = souceEl.G_MoistureType;
          this.DataTest[this._workingSelectedIndex].G_Symbol = souceEl.G_Symbol;
          this.DataTest[this._workingSelectedIndex].G_GammaD = souceEl.G_GammaD;
          this.DataTest[this._workingSelectedIndex].G_Eo = souceEl.G_Eo;
          this.DataTest[this._workingSelectedIndex].G_CapacityQ = souceEl.G_CapacityQ;
          this.DataTest[this._workingSelectedIndex].G_CapacityT = souceEl.G_CapacityT;
          this.DataTest[this._workingSelectedIndex].G_Ni = souceEl.G_Ni;
          this.DataTest[this._workingSelectedIndex].G_Zc = souceEl.G_Zc;
          this.DataTest[this._workingSelectedIndex].G_IsCohesive = souceEl.G_IsCohesive;
          this.DataTest[this._workingSelectedIndex].G_CalcMet = "A";
          this.IsDrawingDisabled = false;
          this.DataTest[this._workingSelectedIndex].G_Color = souceEl.G_Color;

          // A soil from the user table also brings its strength and density fields and stamps the
          // row with the user-table type. IsUserSoilWithin and UserSoilRemover look for that type.
          if (fromUserDatabase)
          {
            this.DataTest[this._workingSelectedIndex].G_Name = souceEl.G_Name;
            this.DataTest[this._workingSelectedIndex].G_C = souceEl.G_C;
            this.DataTest[this._workingSelectedIndex].G_Cu = souceEl.G_Cu;
            this.DataTest[this._workingSelectedIndex].G_GammaS = souceEl.G_GammaS;
            this.DataTest[this._workingSelectedIndex].G_GammaD = souceEl.G_GammaD;
            this.DataTest[this._workingSelectedIndex].G_Mo = souceEl.G_Mo;
            this.DataTest[this._workingSelectedIndex].G_M = souceEl.G_M;
            this.DataTest[this._workingSelectedIndex].G_FiU = souceEl.G_FiU;
            this.DataTest[this._workingSelectedIndex].G_IsCohesive = souceEl.G_IsCohesive;
            this.DataTest[this._workingSelectedIndex].G_Type = Strings.Combo_DB_SoilTable2;
          }
        }

        // When the edited row is the last one, a new row linked to it is appended, so a blank row
        // is always available for the next soil. The new row gets the current method letter.
        if (this._workingSelectedIndex >= this.DataTest.Count - 1)
        {
          // new soil  
          this.DataTest.Add(new GeoSoilDataModel(this.DataTest.Last()));
          this.DataTest.Last().G_CalcMet = this.IsCurrentMethodB ? "B" : "A";
        }

        // ModifyParam receives the same event arguments, so it can react to the property that
        // changed.
        ModifyParametersDBPropertyChanged.ModifyParam(this.DataTest[this._workingSelectedIndex], e);
      }
      else if (this.IsCurrentMethodB)
      {
        this._workingSelectedIndex = this.SelectedIndex;
        if (this.SelectedIndex == this.DataTest.Count)
        {
          this._workingSelectedIndex--;
        }

        if (e.PropertyName == "G_IDIL" || e.PropertyName == "G_Consolid" || e.PropertyName == "G_MoistureType")
        {
          ModifyParametersDBPropertyChanged.ModifyParam(this.DataTest[this._workingSelectedIndex], e);
        }
      }
    }

    public void ChangePopupSelectedIndex()
    {
    }

    /// <summary>
    /// swap rows
    /// </summary>
    /// <param name="firstId">id of first soil</param>
    /// <param name="secondId">second id of second soil</param>
    public void SwapRows(int firstId, int secondId)
    {
      // Swaps the links of two adjacent rows before the collection itself is reordered. firstId is
      // the upper row and secondId the row just below it. Ids are 1-based. For example, swapping
      // indexes 1 and 2 gives the upper row G_Id 3 and the lower row G_Id 2.
      this.DataTest[firstId].G_Id = secondId + 1;
      this.DataTest[secondId].G_Id = firstId + 1;
      // The row below the pair will follow the former upper row, which ends up second.
      if (this.DataTest.Count > (secondId + 1))
      {
        this.DataTest[secondId + 1].SetNewPreviousModel(this.DataTest[firstId]);
      }

      // The lower row takes over the upper row's predecessor before the upper row is relinked to
      // follow it. Reversing these two steps would lose the old predecessor.
      this.DataTest[secondId].SetNewPreviousModel(this.DataTest[firstId].GetPreviousModel());
      this.DataTest[firstId].SetNewPreviousModel(this.DataTest[secondId]);
    }

    /// <summary>
    /// sort all ids
    /// </summary>
    public void SortAllIds()
    {
      // Numbers rows 1 to Count in collection order, then gives the last row -1, the placeholder's
      // id. For example, four rows get 1, 2, 3 and -1.
      for (int i = 0; i < this.DataTest.Count; i++)
      {
        this.DataTest[i].G_Id = i + 1;
      }

      this.IsDrawingDisabled = false;
      this.DataTest.Last().G_Id = -1;
    }

    /// <summary>
    /// initializes object providers
    /// </summary>
    public void InitializeObjectProviders()
    {
      // Fills the name list first, then the fixed consolidation-state and moisture-type choices in
      // resource order.
      this.LoadSoilNames();
      this.SymbolProvider.Source = new string[] { GeoSoilDatabase.Resource.Strings.Combo_DB_Consolid1,
                                               GeoSoilDatabase.Resource.Strings.Combo_DB_Consolid2,
                                               GeoSoilDatabase.Resource.Strings.Combo_DB_Consolid3,
                                               GeoSoilDatabase.Resource.Strings.Combo_DB_Consolid4,
                                             };
      this.MoistureProvider.Source = new string[] { GeoSoilDatabase.Resource.Strings.Combo_DB_MoistureType1,
                                                   GeoSoilDatabase.Resource.Strings.Combo_DB_MoistureType2,
                                                   GeoSoilDatabase.Resource.Strings.Combo_DB_MoistureType3,
                                                  };
    }
     /// <summary>
    /// initializes soils if there are no soils in profile
    /// </summary>
    protected virtual void InitializeSoils()
    {
      GeoSoilDataModel gmp;
      gmp = this.DataTest.LastOrDefault();
      // Adds a blank placeholder row unless the collection already ends with a row whose
      // G_IdString is the end-of-profile text. An empty collection always gets one.
      if (gmp == null || gmp.G_IdString != "<End of Profile>")
      {
        this.DataTest.Add(new GeoSoilDataModel(null));
      }

      // The static ProfileScale is shared by all layer models and taken from the service's minimum
      // scale. ChangeSoils, LoadRows, DeleteRow and the row moves derive heights from it.
      GeoSoilDataModel.ProfileScale = this.DataModel.MinimumScale;
    }

    /// <summary>
    /// set database collections
    /// </summary>
    protected virtual void SetCollections()
    {
      GeoDBStore store;
      // A Polish working language starts in method B. The field is written directly, bypassing the
      // IsCurrentMethodB setter, so UserSoilRemover and LoadSoilNames don't run before the row
      // collection and tables are assigned.
      if (ProjectProperties.GetThis.WorkingLanguage.Equals("pl-PL"))
      {
        this._currentMethodB = true;
        this.OnPropertyChanged(nameof(this.DataBaseView));
      }
      else
      {
        this._currentMethodB = false;
        this.OnPropertyChanged(nameof(this.DataBaseView));
      }

      this.OnPropertyChanged(nameof(this.RowUpCommand));
      try
      {
        // The norm table is loaded in the database language from the settings.
        store = new GeoDBStore(LocationGeoDB.GetConnectionString(), GeoSettings.GetThis.DatabaseLanguage);
        this.dataTable = GeoDBGlobalSoilID.GetDefaultSoilCollection(
          store.EntityConnectionString,
          GeoSettings.GetThis.DatabaseLanguage);
      }
      catch (Exception)
      {
        // A norm-soil database that can't be opened leaves its list empty; the user's soils stay.
        this.dataTable = new GeoSoilCollection();
      }

      // The user table comes from its file in the working folder, and then the rows come from the
      // service. ChangeSoils is subscribed only once both tables exist, since it searches both.
      this.UserDataBaseView = UserSoilDB.LoadUserSoilCollection(this.UserSoilDatabasePath);
      this.DataTest = this.Data.GetCollection();
      this.Data.PropertyChanged += this.ChangeSoils;

      // The name list needs both tables. InitializeSoils runs last so the placeholder row and
      // ProfileScale are set.
      this.InitializeObjectProviders();
      this.InitializeSoils();
    }
    /// <summary>
    /// change method in Database
    /// </summary>
    protected virtual void ChangeMethod()
    {
      // Stamps every row with the current method letter. In method B, each row refreshes from the
      // norm, and the selection steps down one row per pass without passing the last row. With 3
      // rows, the selection goes 0, 1, 2 and is then restored to its original value.
      var index = this.SelectedIndex;
      this.SelectedIndex = 0;
      for (int i = 0; i < this.DataTest.Count; i++)
      {
        this.DataTest[i].G_CalcMet = this._currentMethodB ? "B" : "A";
        if (this._currentMethodB)
        {
          this.DataTest[i].RefreshValuesFromNorm();
          if (this.SelectedIndex < this.DataTest.Count - 1)
          {
            this.SelectedIndex += 1;
          }
        }
      }

      this.SelectedIndex = index;
    }

    #endregion Protected Methods

    #region ICommands

    /// <summary>
    /// command to add soil
    /// </summary>
    public ICommand AddSoilCommand
    {
      get
      {
        // Commands are created on first read and then reused, so every binding gets the same
        // instance. The other command properties follow this pattern.
        if (this.c_AddSoil == null)
        {
          this.c_AddSoil = new GetCommand<object>((view) => this.AddSoil(view));
        }

        return this.c_AddSoil;
      }
    }

    /// <summary>
    /// command to delete row
    /// </summary>
    public IRelayCommand DeleteRowCommand
    {
      get
      {
        if (this.c_DeleteRow == null)
        {
          // DeleteRow re-queries the can-execute checks through RaiseCanExecuteChanged after it
          // changes the rows.
          this.c_DeleteRow = new RelayCommand(this.DeleteRow, this.CanDelete);
        }

        return this.c_DeleteRow;
      }
    }

    /// <summary>
    /// command to load rows
    /// </summary>
    public ICommand LoadRowsCommand
    {
      get
      {
        if (this.c_LoadRows == null)
        {
          this.c_LoadRows = new GetCommand<object>((obj) => this.LoadRows(obj));
        }

        return this.c_LoadRows;
      }
    }

    /// <summary>
    /// command to move rows down
    /// </summary>
    public IRelayCommand RowDownCommand
    {
      get
      {
        if (this.c_RowDown == null)
        {
          this.c_RowDown = new RelayCommand(this.RowDown, this.CanMoveDown);
        }

        return this.c_RowDown;
      }
    }

    /// <summary>
    /// command to move rows up
    /// </summary>
    public IRelayCommand RowUpCommand
    {
      get
      {
        if (this.c_RowUp == null)
        {
          this.c_RowUp = new RelayCommand(this.RowUp, this.CanMoveUp);
        }

        return this.c_RowUp;
      }
    }

    /// <summary>
    /// command to save rows
    /// </summary>
    public ICommand SaveRowsCommand
    {
      get
      {
        if (this.c_SaveRows == null)
        {
          // Pairs CanSaveRows with SaveRows, so saving depends on the profile having more than its
          // placeholder row.
          this.c_SaveRows = new GetCommand<object>((obj) => this.CanSaveRows(obj), (obj) => this.SaveRows(obj));
        }

        return this.c_SaveRows;
      }
    }

    /// <summary>
    /// command to show color picker
    /// </summary>
    public ICommand ShowColorPickerCommand
    {
      get
      {
        if (this.c_ShowColorPicker == null)
        {
          this.c_ShowColorPicker = new GetCommand<object>((test) => this.ShowColorPicker(test));
        }

        return this.c_ShowColorPicker;
      }
    }

    /// <summary>
    /// command to delete user database
    /// </summary>
    public ICommand UserSoilDeleteRowCommand
    {
      get
      {
        if (this.c_UserSoilDatabaseDeleteRow == null)
        {
          this.c_UserSoilDatabaseDeleteRow = new GetCommand<object>((obj) => this.UserSoilDeleteRow(obj));
        }

        return this.c_UserSoilDatabaseDeleteRow;
      }
    }

    /// <summary>
    /// command to copy user soil
    /// </summary>
    public ICommand UserSoilCopyRowCommand
    {
      get
      {
        if (this.c_UserSoilDatabaseCopyRow == null)
        {
          this.c_UserSoilDatabaseCopyRow = new GetCommand<object>((obj) => this.UserSoilCopyRow(obj));
        }

        return this.c_UserSoilDatabaseCopyRow;
      }
    }

    /// <summary>
    /// command to edit user database
    /// </summary>
    public ICommand EditUserDatabaseCommand
    {
      get
      {
        if (this.c_Edit == null)
        {
          this.c_Edit = new GetCommand<object>((test) => this.EditUserDatabase(test));
        }

        return this.c_Edit;
      }
    }

    /// <summary>
    /// command to import user database
    /// </summary>
    public ICommand UserSoilDatabaseImportCommand
    {
      get
      {
        if (this.c_USDImport == null)
        {
          this.c_USDImport = new GetCommand<object>((test) => this.ImportUserDatabase(test));
        }

        return this.c_USDImport;
      }
    }

    /// <summary>
    /// command to export user database
    /// </summary>
    public ICommand UserSoilDatabaseExportCommand
    {
      get
      {
        if (this.c_USDExport == null)
        {
          this.c_USDExport = new GetCommand<object>((test) => this.ExportUserDatabase(test));
        }

        return this.c_USDExport;
      }
    }

    /// <summary>
    /// command to add record to user database
    /// </summary>
    public ICommand UserSoilDatabaseAddCommand
    {
      get
      {
        if (this.c_USDAdd == null)
        {
          this.c_USDAdd = new GetCommand<object>((test) => this.AddRowToUserDatabase(test));
        }

        return this.c_USDAdd;
      }
    }

    /// <summary>
    /// command to save user database
    /// </summary>
    public ICommand UserSoilDatabaseSaveCommand
    {
      get
      {
        if (this.c_USDSave == null)
        {
          this.c_USDSave = new GetCommand<object>((test) => this.SaveUserDatabase(test));
        }

        return this.c_USDSave;
      }
    }
    #endregion ICommands

    #region Protected Methods
    /// <summary>
    /// check if soil is not on the bottom
    /// </summary>
    /// <returns>if soil is not on the bottom</returns>
    private bool CanMoveUp()
    {
      // Needs at least one layer plus the placeholder. The top row cannot move up, and neither can
      // the placeholder or the grid's new-item row at Count-1 or beyond. With 4 rows, indexes 1
      // and 2 may move up.
      if (this.DataTest.Count < 2)
      {
        return false;
      }

      if (this.SelectedIndex == -1)
      {
        return false;
      }

      if (this.SelectedIndex < 0)
      {
        return true;
      }

      if (this.SelectedIndex == 0)
      {
        return false;
      }

      if (this.SelectedIndex >= this.DataTest.Count - 1)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// A row may move down only when a real layer follows it, so the last two indexes are excluded.
    /// With 4 rows (3 layers and the placeholder), indexes 0 and 1 may move down.
    /// </summary>
    private bool CanMoveDown()
    {
      if (this.DataTest.Count < 2)
      {
        return false;
      }

      if (this.SelectedIndex == -1)
      {
        return false;
      }

      if (this.SelectedIndex < 0)
      {
        return true;
      }

      if (this.SelectedIndex >= this.DataTest.Count - 2)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Any layer may be deleted, but not the placeholder at Count-1 or the new-item row. With 2
    /// rows, only index 0 qualifies.
    /// </summary>
    private bool CanDelete()
    {
      if (this.DataTest.Count < 2)
      {
        return false;
      }

      if (this.SelectedIndex == -1)
      {
        return false;
      }

      if (this.SelectedIndex < 0)
      {
        return true;
      }

      if (this.SelectedIndex >= (this.DataTest.Count - 1))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// check if soil can be saved
    /// </summary>
    /// <param name="obj">object</param>
    /// <returns>if soil can be saved</returns>
    public bool CanSaveRows(object obj)
    {
      // A single row is just the placeholder, so there is nothing to save.
      if (this.DataTest.Count <= 1)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// save global soil database
    /// </summary>
    /// <param name="obj">service</param>
    public void SaveRows(object obj)
    {
      // Writes the whole data service, rows and settings together, with BinaryFormatter to the
      // chosen file. Cancelling the dialog leaves fileName null and writes nothing.
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      string fileName = null;

      saveFileDialog.Filter = GeoSoilDatabase.Resource.Strings.FileFilter;
      saveFileDialog.Title = GeoSoilDatabase.Resource.Strings.FileSave;

      if (saveFileDialog.ShowDialog() == true)
      {
        fileName = saveFileDialog.FileName;
      }

      if (fileName != null)
      {
        BinaryFormatter bf = new BinaryFormatter();
        // FileMode.Create overwrites an existing file of that name.
        using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
        {
          // The database language is stamped on the service before writing, so LoadRows can
          // compare it with the current settings.
          this.Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
          bf.Serialize(stream, this.Data);
        }
      }

      saveFileDialog = null;
    }

    /// <summary>
    /// load global database from file
    /// </summary>
    /// <param name="obj">service</param>
    protected virtual void LoadRows(object obj)
    {
      OpenFileDialog openFileDialog;
      // When rows exist, the user is offered to save them first. Cancel aborts the load, Yes
      // saves, and No goes straight on.
      if (this.CanSaveRows(new object()))
      {
        var result = System.Windows.MessageBox.Show(
          GeoSoilDatabase.Resource.Strings.MessageBox_SaveFile,
          GeoSoilDatabase.Resource.Strings.FileSave,
          MessageBoxButton.YesNoCancel,
          MessageBoxImage.Question);
        if (result == MessageBoxResult.Cancel)
        {
          return;
        }
        else if (result == MessageBoxResult.Yes)
        {
          this.SaveRows(new object());
        }
      }

      openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = GeoSoilDatabase.Resource.Strings.FileFilter;
      openFileDialog.Title = Strings.FileOpen;
      openFileDialog.CheckFileExists = false;
      openFileDialog.CheckPathExists = false;

      if (openFileDialog.ShowDialog() != true)
      {
        return;
      }

      try
      {
        // The binder is the SerializationBinder that resolves the type names read from the stream.
        BinaryFormatter bf = new BinaryFormatter { Binder = new GeoDataServiceBinder() };
        using (Stream stream = File.OpenRead(openFileDialog.FileName))
        {
          // Stamping the current settings language first means the comparison below is against the
          // settings, not against an earlier file.
          this.Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
          GeoDataService data = (GeoDataService)bf.Deserialize(stream);
          // A file saved under another database language is rejected with a message, and the
          // profile stays as it was.
          if (data.DatabaseLanguage != this.Data.DatabaseLanguage)
          {
            System.Windows.MessageBox.Show(
              GeoSoilDatabase.Resource.Strings.MessageBox_FileDBLanguageFault,
              GeoSoilDatabase.Resource.Strings.MessageBox_Information,
              MessageBoxButton.OK,
              MessageBoxImage.Information);
          }
          else
          {
            this.IsDrawingDisabled = false;
            // CopySelected copies from the loaded service into the current one rather than
            // replacing it. The pass-through properties are then announced so the view rereads
            // them.
            this.Data.CopySelected(data);
            this.OnPropertyChanged(nameof(this.IloscOsiadajacychChecked));
            this.OnPropertyChanged(nameof(this.IsWaterPresent));
            this.OnPropertyChanged(nameof(this.WaterLevel));
            // The method follows the first row's letter. Loading method-B rows turns B on through
            // the setter, which can prompt to remove user soils.
            this.IsCurrentMethodB = data.GetCollection()[0].G_CalcMet == "B";
            this.SelectedIndex = 0;
            if (this.DataTest.Count > 1)
            {
              this.DataTest.Last().GetPreviousModel().IsLastLayer = true;
            }

            // The row above the placeholder is marked as the last layer, and its H is derived from
            // the layer above it with the same rule as in ChangeSoils. With only one layer, that
            // layer gets the whole ProfileScale.
            if (this.DataTest.Last().GetPreviousModel() != null)
            {
              this.DataTest.Last().GetPreviousModel().IsLastLayer = true;
              if (this.DataTest.Count > 2)
              {
                this.DataTest.Last().GetPreviousModel().H = (-GeoSoilDataModel.ProfileScale < this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z) ? (GeoSoilDataModel.ProfileScale + this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z) : 1;
              }
              else if (this.DataTest.Count > 1)
              {
                this.DataTest[0].H = GeoSoilDataModel.ProfileScale;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        string message;
        // An exception with an inner exception is treated as a damaged file, and the profile is
        // reset to a single placeholder row. Any other exception shows its own message and leaves
        // the rows unchanged.
        if (ex.InnerException != null)
        {
          message = GeoSoilDatabase.Resource.Strings.MessageBox_FaultFile;
          this.DataTest.Clear();
          this.DataTest.Add(new GeoSoilDataModel(null));
          this.SelectedIndex = 0;
        }
        else
        {
          message = ex.Message;
        }

        System.Windows.MessageBox.Show(
            message,
            GeoSoilDatabase.Resource.Strings.MessageBox_Information,
            MessageBoxButton.OK,
            MessageBoxImage.Information);
      }
    }

    /// <summary>
    /// add soil to profile
    /// </summary>
    /// <param name="view">view</param>
    public virtual void AddSoil(object view)
    {
      // Applies the popup's chosen soil to the selected row by setting its G_Name through
      // SetPropertyValue. G_Name is the property ChangeSoils reacts to.
      this._workingSelectedIndex = this.SelectedIndex;
      this.IsDrawingDisabled = true;
      // When the new-item row is selected (index equals Count), a row linked to the current last
      // row is appended first, so the index below is valid.
      if (this._workingSelectedIndex == this.DataTest.Count)
      {
        this.DataTest.Add(new GeoSoilDataModel(this.DataTest.Last()));
      }

      this.ExitPopup(null);
      this.DataTest[this._workingSelectedIndex].G_CalcMet = this.IsCurrentMethodB ? "B" : "A";

      // PopupSelectedIndex 0 picks from the norm list and 1 from the user list. An index outside
      // the chosen list does nothing. The base index is read against DataBaseView, so it follows
      // that list's method-B filter.
      if (this.PopupSelectedIndex == 0 && this.PopupSelectedIndexSoilBase >= 0 && this.PopupSelectedIndexSoilBase < this.DataBaseView.Count)
      {
        this.DataTest[this._workingSelectedIndex].SetPropertyValue(
          "G_Name",
          this.DataBaseView[this.PopupSelectedIndexSoilBase].G_Name);
      }

      if (this.PopupSelectedIndex == 1 && this.PopupSelectedIndexSoilUser >= 0 && this.PopupSelectedIndexSoilUser < this.UserDataBaseView.Count)
      {
        this.DataTest[this._workingSelectedIndex].SetPropertyValue(
          "G_Name",
          this.UserDataBaseView[this.PopupSelectedIndexSoilUser].G_Name);
      }
    }

    /// <summary>
    /// delete soil row from profile
    /// </summary>
    protected virtual void DeleteRow()
    {
      // Gives the successor of the deleted row the deleted row's predecessor, then disposes and
      // removes the row. It then renumbers ids and moves the selection up one row when possible.
      this.IsDrawingDisabled = true;
      int selectedIndex = this.SelectedIndex;

      if (selectedIndex < this.DataTest.Count - 1)
      {
        this.DataTest[selectedIndex + 1].SetNewPreviousModel(this.DataTest[selectedIndex].GetPreviousModel());
      }

      this.DataTest[selectedIndex].Dispose();
      this.DataTest.RemoveAt(selectedIndex);

      if (selectedIndex < this.DataTest.Count - 1)
      {
        // The self-assignment runs the H setter again for the row now in this slot, after its link
        // has changed.
        this.DataTest[selectedIndex].H = this.DataTest[selectedIndex].H;
      }

      this.SortAllIds();

      if (selectedIndex > 0)
      {
        this.SelectedIndex = selectedIndex - 1;
      }
      else
      {
        this.SelectedIndex = selectedIndex;
      }

      // The row above the placeholder becomes the last layer, and its H is derived from the layer
      // above it. When it is the only layer (Count 2), it spans ProfileScale.
      if (this.DataTest.Last().GetPreviousModel() != null)
      {
        this.DataTest.Last().GetPreviousModel().IsLastLayer = true;
        if (this.DataTest.Count > 2)
        {
          this.DataTest.Last().GetPreviousModel().H = (-GeoSoilDataModel.ProfileScale < this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z) ? (GeoSoilDataModel.ProfileScale + this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z) : 1;
        }
        else if (this.DataTest.Count > 1)
        {
          this.DataTest[0].H = GeoSoilDataModel.ProfileScale;
        }
      }

      // The row count and selection changed, so the three row commands re-query whether they can
      // run.
      this.RowDownCommand.RaiseCanExecuteChanged();
      this.RowUpCommand.RaiseCanExecuteChanged();
      this.DeleteRowCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// row up command
    /// </summary>
    protected virtual void RowUp()
    {
      // moveup command
      GeoSoilDataModel geoDB;
      // A last layer moving up first takes its predecessor's height and hands over the last-layer
      // flag, because the predecessor ends up at the bottom.
      bool wasLastLayer;

      this.IsDrawingDisabled = true;
      int selectedIndex = this.SelectedIndex;
      wasLastLayer = false;
      if (this.DataTest[selectedIndex].IsLastLayer)
      {
        wasLastLayer = true;
        this.DataTest[selectedIndex].IsLastLayer = false;
        this.DataTest[selectedIndex].H = this.DataTest[selectedIndex].GetPreviousModel().H;
        this.DataTest[selectedIndex].GetPreviousModel().IsLastLayer = true;
      }

      // Links are swapped before the collection moves. The service's ObColl_Move_SLWorkaround flag
      // is set only around the remove-and-insert pair.
      this.SwapRows(selectedIndex - 1, selectedIndex);
      geoDB = this.DataTest[selectedIndex];
      this.Data.ObColl_Move_SLWorkaround = true;
      this.DataTest.RemoveAt(selectedIndex);
      this.DataTest.Insert(selectedIndex - 1, geoDB);
      this.Data.ObColl_Move_SLWorkaround = false;
      // The selection follows the moved row.
      this.SelectedIndex = selectedIndex - 1;
      this.IsDrawingDisabled = false;
      // When the bottom layer changed, the new last layer's H is derived from the layer above it,
      // as in ChangeSoils.
      if (wasLastLayer)
      {
        this.DataTest.Last().GetPreviousModel().H = (-GeoSoilDataModel.ProfileScale < this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z) ? (GeoSoilDataModel.ProfileScale + this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z) : 1;
      }

      // Runs the H setter again on the moved row in its new position.
      this.DataTest[selectedIndex - 1].H = this.DataTest[selectedIndex - 1].H;
    }

    /// <summary>
    /// move row down command
    /// </summary>
    protected virtual void RowDown()
    {
      // Mirrors RowUp for the pair made of the selected row and the row below it.
      this.IsDrawingDisabled = true;
      int selectedIndex = this.SelectedIndex;

      bool wasLastLayer;
      GeoSoilDataModel geoDB;
      wasLastLayer = false;
      // When the row below is the last layer, it takes its predecessor's height, or 1 when it has
      // none, and passes the last-layer flag up.
      if (this.DataTest[selectedIndex + 1].IsLastLayer)
      {
        wasLastLayer = true;
        this.DataTest[selectedIndex + 1].IsLastLayer = false;
        if ((object)this.DataTest[selectedIndex + 1].GetPreviousModel() != null)
        {
          this.DataTest[selectedIndex + 1].H = this.DataTest[selectedIndex + 1].GetPreviousModel().H;
        }
        else
        {
          this.DataTest[selectedIndex + 1].H = 1;
        }

        this.DataTest[selectedIndex + 1].GetPreviousModel().IsLastLayer = true;
      }

      // SwapRows receives the upper index first, as it expects. The flag and reordering steps
      // match RowUp.
      this.SwapRows(selectedIndex, selectedIndex + 1);
      geoDB = this.DataTest[selectedIndex];
      this.Data.ObColl_Move_SLWorkaround = true;
      this.DataTest.RemoveAt(selectedIndex);
      this.DataTest.Insert(selectedIndex + 1, geoDB);
      this.Data.ObColl_Move_SLWorkaround = false;
      this.SelectedIndex = selectedIndex + 1;
      this.IsDrawingDisabled = false;
      if (wasLastLayer)
      {
        this.DataTest.Last().GetPreviousModel().H = (-GeoSoilDataModel.ProfileScale < this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z) ? (GeoSoilDataModel.ProfileScale + this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z) : 1;
      }

      // Runs the H setter again for the row that moved into the selected slot.
      this.DataTest[selectedIndex].H = this.DataTest[selectedIndex].H;
    }

    /// <summary>
    /// show color picker
    /// </summary>
    /// <param name="test">view</param>
    public virtual void ShowColorPicker(object test)
    {
      // Packs the chosen color as red times 65536 plus green times 256 plus blue. For example, R
      // 255, G 128 and B 0 give 16711680 plus 32768, which is 16744448. Cancelling leaves the
      // row's color unchanged.
      long color;
      System.Windows.Forms.ColorDialog colorPicker = new System.Windows.Forms.ColorDialog();
      System.Drawing.Color previousColor;

      if (colorPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        previousColor = colorPicker.Color;
        color = (previousColor.R << 16) + (colorPicker.Color.G << 8) + colorPicker.Color.B;
        this.DataTest[this.SelectedIndex].G_Color_Long = color;
      }
    }

    #endregion Protected Methods

    public void ControlUpdate()
    {
      // Refreshes the view after the service has changed. The selection goes to the first row,
      // method B follows the first row's letter, and the name list is rebuilt, with drawing held
      // off and isLayoutUpdating true throughout.
      this.isLayoutUpdating = true;
      this.IsDrawingDisabled = true;
      this.SelectedIndex = 0;

      this.OnPropertyChanged(nameof(this.MethodChooserVisibility));
      this.OnPropertyChanged(nameof(this.UserDataBaseView));
      this.IsCurrentMethodB = this.DataModel.GetCollection()[0].G_CalcMet == "B";
      this.LoadSoilNames();
      this.OnPropertyChanged(nameof(this.UserDataBaseView));
      // Marks the row above the placeholder as the last layer again.
      if (this.DataTest.Count > 1)
      {
        this.DataTest.Last().GetPreviousModel().IsLastLayer = true;
      }

      isLayoutUpdating = false;
      this.IsDrawingDisabled = false;
    }

    /// <summary>
    /// True only while ControlUpdate runs.
    /// </summary>
    public bool isLayoutUpdating;

    /// <summary>
    /// edit user database in a window
    /// </summary>
    /// <param name="test">param</param>
    public void EditUserDatabase(object test)
    {
      // The dialog binds to this view model, so edits go straight into UserDataBaseView. OK writes
      // the table to its file. A false result reloads the table from the file and drops the edits.
      // A null result does neither.
      EditUserDatabaseWindow window = new EditUserDatabaseWindow();

      window.DataContext = this;

      if (window.ShowDialog() is bool wind)
      {
        if (wind)
        {
          SaveUserDatabase(null);
        }
        else
        {
          LoadUserDatabase(null);
        }
      }
    }

    /// <summary>
    /// import user database
    /// </summary>
    /// <param name="test">param</param>
    public void ImportUserDatabase(object test)
    {
      // Replaces the in-memory user table with the one in the chosen file. Nothing is written to
      // the working-folder file, and the name list is not rebuilt until SaveUserDatabase runs.
      OpenFileDialog dialog = new OpenFileDialog();
      string fileName;
      dialog.DefaultExt = ".bin";
      dialog.Filter = "Binary Files|*.bin";
      if (dialog.ShowDialog() is bool wind 
        && 
        wind    )
      {
        fileName = dialog.FileName;
        this.UserDataBaseView = UserSoilDB.LoadUserSoilCollection(fileName);
      }
    }

    /// <summary>
    /// export user database
    /// </summary>
    /// <param name="test">param</param>
    public void ExportUserDatabase(object test)
    {
      // Writes the in-memory user table, including unsaved edits, to the chosen file.
      SaveFileDialog dialog = new SaveFileDialog();
      string fileName;
      dialog.DefaultExt = ".bin";
      dialog.Filter = "Binary Files|*.bin";
      if (dialog.ShowDialog() is bool wind && wind)
      {
        fileName = dialog.FileName;
        UserSoilDB.SaveUserSoilCollection(fileName, this.UserDataBaseView);
      }
    }

    /// <summary>
    /// add row to user database
    /// </summary>
    /// <param name="test">param</param>
    public void AddRowToUserDatabase(object test)
    {
      // timeList is the same collection as UserDataBaseView, so adding to it changes the table
      // directly. The name and symbol carry the count before the add; with 3 entries, the new one
      // ends in 3. Nothing is stored until SaveUserDatabase.
      GeoSoilCollection timeList = this.UserDataBaseView;
      GeoSoilEntity sel = new GeoSoilEntity()
      {
        G_Name = "<" + Strings.Combo_DB_SoilTable2 + ">" + this.UserDataBaseView.Count,
        G_CalcMet = "B",
        G_Symbol = "---" + this.UserDataBaseView.Count,
        G_IDIL = 0,
        G_Consolid = Strings.Combo_DB_Consolid1,
        G_MoistureType = "Nasypowa",
        G_Type = Strings.Combo_DB_SoilTable2
      };

      timeList.Add(sel);
    }

    /// <summary>
    /// save user database
    /// </summary>
    /// <param name="test">param</param>
    public void SaveUserDatabase(object test)
    {
      // The name list is rebuilt after saving so the grid's name column includes the user soils.
      UserSoilDB.SaveUserSoilCollection(this.UserSoilDatabasePath, this.UserDataBaseView);
      this.LoadSoilNames();
    }

    /// <summary>
    /// load user database
    /// </summary>
    /// <param name="test">param</param>
    public void LoadUserDatabase(object test)
    {
      this.UserDataBaseView = UserSoilDB.LoadUserSoilCollection(this.UserSoilDatabasePath);
    }

    /// <summary>
    /// delete row in user database
    /// </summary>
    /// <param name="obj">param</param>
    private void UserSoilDeleteRow(object obj)
    {
      // An out-of-range index does nothing. The removal stays in memory until the table is saved.
      if (this.UserDatabaseSelectedIndex >= 0 && this.UserDatabaseSelectedIndex < this.UserDataBaseView.Count)
      {
        this.UserDataBaseView.RemoveAt(this.UserDatabaseSelectedIndex);
      }
    }

    /// <summary>
    /// copy row from base database to user database
    /// </summary>
    /// <param name="obj">param</param>
    private void UserSoilCopyRow(object obj)
    {
      GeoSoilEntity currentEntity;
      // Only the norm list (popup index 0) can be copied. The clone's name gets the user-table
      // label as a prefix, and the table is saved at once.
      if (PopupSelectedIndex == 0 && this.PopupSelectedIndexSoilBase >= 0 && this.PopupSelectedIndexSoilBase < this.DataBaseView.Count)
      {
        currentEntity = this.DataBaseView[this.PopupSelectedIndexSoilBase].Clone();
        currentEntity.G_Type = "Nie dotyczy";
        currentEntity.G_Name = "<" + Strings.Combo_DB_SoilTable2 + ">" + currentEntity.G_Name;
        this.UserDataBaseView.Add(currentEntity);
        SaveUserDatabase(null);
      }
    }

    /// <summary>
    /// load name providers
    /// </summary>
    public void LoadSoilNames()
    {
      // In method B, only the norm soils that DataBaseView also shows are listed, sorted by name.
      // In method A, all norm soils are listed sorted, then an empty entry, then user soils in
      // table order. User soils are not offered in method B.
      List<string> names;
      names = new List<string>();
      if (this.IsCurrentMethodB)
      {
        names.AddRange(this.DataTable.Where(x => x.G_CalcMet != Strings.Combo_CalcMet1).Select(x => x.G_Name).OrderBy(p => p));
      }
      else
      {
        names.AddRange(this.DataTable.Select(x => x.G_Name).OrderBy(p => p));
        names.Add("");
        names.AddRange(this.UserDataBaseView.Select(x => x.G_Name));
      }

      // Replacing Source refreshes whatever is bound to NameProvider.
      this.NameProvider.Source = names;
    }
  }
}
