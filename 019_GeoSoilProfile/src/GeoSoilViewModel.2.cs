/*
 * Runs a soil-profile editor: a grid of layers in DataTest, taken from the IGeoDataService in
 * Data, a soil catalogue in DataTable, and a user soil list in UserDataBaseView. SetCollections
 * loads all three and must run before the commands, because most members index DataTest, DataTable
 * and UserDataBaseView directly. ChangeSoils handles a layer's G_Name change: it looks the name
 * up, copies that soil's parameters into the layer and keeps an empty trailing row, with G_Id -1,
 * at the end of the grid. The row commands rewire each layer's previous-model link, renumber G_Id
 * and recompute the height of the last real layer, with IsDrawingDisabled raised during the edit.
 * IsCurrentMethodB filters the catalogue and the name list and decides the G_CalcMet stamped on
 * layers, and SaveRows and LoadRows write and read the whole data service with BinaryFormatter.
 */
using GeoCommonUtils;
using GeoCommonUtils.ControlUpdate;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilDatabase.Resource;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace GeoSoilProfile
{
    public class GeoSoilViewModel : GeoSoilViewModelBase, IControlUpdate
    {
        /// <summary>
        /// Row selected in the user soil list; UserSoilDeleteRow removes the entry at this index.
        /// </summary>
        private int userDatabaseSelectedIndex = 0;

        private GetCommand<object> c_AddSoil;

        private RelayCommand c_DeleteRow;

        private RelayCommand c_RowDown;

        private RelayCommand c_RowUp;

        private GetCommand<object> c_SaveRows;

        private GetCommand<object> c_LoadRows;

        private GetCommand<object> c_ShowColorPicker;

        /// <summary>
        /// Backing fields for four column visibilities. All start collapsed, and only the matching
        /// properties raise change notifications.
        /// </summary>
        public Visibility isEoColumnVisible = Visibility.Collapsed;

        public Visibility isCapacityQColumnVisible = Visibility.Collapsed;

        public Visibility isCapacityTColumnVisible = Visibility.Collapsed;

        public Visibility isNiColumnVisible = Visibility.Collapsed;

        /// <summary>
        /// Service that holds the layer collection, water level, selected profile and drawing flag;
        /// DataModel returns this same field.
        /// </summary>
        public IGeoDataService Data;

        private ObservableCollection<GeoSoilDataModel> dataTest;

        private GeoSoilDatabase.DB.GeoSoilCollection dataTable;

        private CollectionViewSource namesProvider;

        private CollectionViewSource symbolProvider;

        private CollectionViewSource moistureProvider;

        /// <summary>
        /// Backing flag for IsCurrentMethodB. SetCollections and ChangeMethod read or write it
        /// directly, which skips the setter's side effects.
        /// </summary>
        public bool _currentMethodB = false;

        private int _popupSelectedIndexSoilBase;

        private int _popupSelectedIndexSoilUser;

        /// <summary>
        /// -1 means no row is selected, and CanMoveUp, CanMoveDown and CanDelete all return false
        /// for it.
        /// </summary>
        private int _selectedIndex = -1;

        /// <summary>
        /// Row that ChangeSoils and AddSoil work on: SelectedIndex, pulled back by one when it
        /// equals DataTest.Count.
        /// </summary>
        private int _workingSelectedIndex;

        private GeoSoilDatabase.DB.GeoSoilCollection userDataBaseView;

        /// <summary>
        /// Set to true only while ControlUpdate is running.
        /// </summary>
        public bool isLayoutUpdating = false;

        public GetCommand<object> c_UserSoilDatabaseDeleteRow;

        public GetCommand<object> c_UserSoilDatabaseCopyRow;

        public GetCommand<object> c_Edit;

        public GetCommand<object> c_USDImport;

        public GetCommand<object> c_USDExport;

        public GetCommand<object> c_USDAdd;

        public GetCommand<object> c_USDSave;

        /// <summary>
        /// File of the user soil list: SetCollections and LoadUserDatabase read it and
        /// SaveUserDatabase writes it. Because it is readonly, it can only be set in a constructor
        /// or initializer.
        /// </summary>
        private readonly string UserSoilDatabasePath;

        public Visibility IsEoColumnVisible
        {
		    get
		    {
			    return isEoColumnVisible;
		    }
		    set
		    {
                isEoColumnVisible = value;
		        OnPropertyChanged("IsEoColumnVisible");
		    }
        }

	    public Visibility IsCapacityQColumnVisible
	    {
		    get
		    {
			    return isCapacityQColumnVisible;
		    }
		    set
		    {
                isCapacityQColumnVisible = value;
		        this.OnPropertyChanged("IsCapacityQColumnVisible");
		    }
	    }

	    public Visibility IsCapacityTColumnVisible
	    {
		    get
		    {
			    return isCapacityTColumnVisible;
		    }
		    set
		    {
                isCapacityTColumnVisible = value;
                this.OnPropertyChanged("IsCapacityTColumnVisible");
		    }
	    }

	    public Visibility IsNiColumnVisible
	    {
		    get
		    {
			    return isNiColumnVisible;
		    }
		    set
		    {
                isNiColumnVisible = value;
		        this.OnPropertyChanged("IsNiColumnVisible");
		    }
	    }

	    public int UserDatabaseSelectedIndex
	    {
		    get
		    {
			    return userDatabaseSelectedIndex;
		    }
		    set
		    {
			    userDatabaseSelectedIndex = value;
			    this.OnPropertyChanged("UserDatabaseSelectedIndex");
		    }
	    }

	    /// <summary>
	    /// True when any layer has G_Type "Użytkownik". Each layer is cast to GeoSoilEntity, so
	    /// every DataTest item must be one.
	    /// </summary>
	    public bool IsUserSoilWithin
	    {
		    get
		    {
			    if (DataTest.Where(x => ((GeoSoilEntity)x).G_Type == "Użytkownik").Count() > 0)
			    {
				    return true;
			    }
			    return false;
		    }
	    }

        public CollectionViewSource NameProvider
		{
			get
			{
				return namesProvider;
			}
			set
			{
				namesProvider = value;
			}
		}

        public CollectionViewSource SymbolProvider
		{
			get
			{
				return symbolProvider;
			}
			set
			{
				symbolProvider = value;
			}
		}

        public CollectionViewSource MoistureProvider
        {
            get
            {
                return moistureProvider;
            }
            set
            {
                moistureProvider = value;
            }
        }

	    public IGeoDataService DataModel
        {
			get
			{
				return Data;
			}
			set
			{
				Data = value;
			}
        }

        /// <summary>
        /// The setter assigns only when the value differs and raises no notification, so bound
        /// views are not told about a new table.
        /// </summary>
        public GeoSoilDatabase.DB.GeoSoilCollection DataTable
		{
			get
			{
				return dataTable;
			}
			set
			{
				if (dataTable != value)
				{
					dataTable = value;
				}
			}
		}

	    /// <summary>
	    /// Builds a new list on each get. With method B on, rows whose G_CalcMet equals
	    /// Methods_Combo_Item1_Value are left out. AddSoil and UserSoilCopyRow index this list with
	    /// PopupSelectedIndexSoilBase, so that index counts positions in the filtered list.
	    /// </summary>
	    public List<GeoSoilEntity> DataBaseView
	    {
		    get
		    {
				if (IsCurrentMethodB)
				{
					return DataTable.Where(x => x.G_CalcMet != Strings.Methods_Combo_Item1_Value).Select(x => x).ToList();

				}
				else
				{
					return DataTable.Select(x => x).ToList();
				}
		    }
	    }

	    public GeoSoilDatabase.DB.GeoSoilCollection UserDataBaseView
	    {
		    get
		    {
			    return userDataBaseView;
		    }
		    set
		    {
                userDataBaseView = value;
				OnPropertyChanged("UserDataBaseView");
		    }
	    }

		public ObservableCollection<GeoSoilDataModel> DataTest
		{
			get
			{
				return dataTest;
			}
			set
			{
				dataTest = value;
			}
		}

	    /// <summary>
	    /// True only when the project's working language is exactly "pl-PL".
	    /// </summary>
	    public bool IsMethodBPossible
	    {
		    get
		    {
			    return ((string)ProjectProperties.GetThis.WorkingLanguage).Equals("pl-PL");
		    }
	    }

		/// <summary>
		/// Acts only on a real change. Turning it on first runs UserSoilRemover, and either
		/// direction then rebuilds the name list. The notification is raised even when the value is
		/// unchanged.
		/// </summary>
		public bool IsCurrentMethodB
		{
			get
			{
				return _currentMethodB;
			}
			set
			{
				if (_currentMethodB != value)
				{
					_currentMethodB = value;
					if (value)
					{
						UserSoilRemover();
					}
					LoadSoilNames();
				}
                OnPropertyChanged("IsCurrentMethodB");
			}
		}

	    /// <summary>
	    /// Asks once for each layer of G_Type "Użytkownik". OK removes that layer and steps i back
	    /// so the row that shifts into its place is still checked, then restamps every layer
	    /// through ChangeMethod and records true. Cancel writes false to IsCurrentMethodB, which
	    /// rebuilds the name list, and the loop still goes on to later user layers. When it is
	    /// called from the IsCurrentMethodB setter the flag is already true, so writing true here
	    /// only re-raises the notification.
	    /// </summary>
	    public bool UserSoilRemover()
	    {
            bool result = false;

            for (int i = 0; i < dataTest.Count; i++)
            {
                if (((GeoSoilEntity)dataTest[i]).G_Type == "Użytkownik")
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(Resources.Strings.MessageBoxText, Resources.Strings.Caption, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
                    if (messageBoxResult != MessageBoxResult.OK)
                    {
                        IsCurrentMethodB = false;
                        OnPropertyChanged("IsCurrentMethodB");
                    }
                    else
                    {
                        dataTest.Remove(dataTest[i]);
                        i--;
                        ChangeMethod();
                        result = true;
                        IsCurrentMethodB = true;
                        OnPropertyChanged("IsCurrentMethodB");
                    }
                }
            }
            return result;
	    }

	    /// <summary>
	    /// Reads and writes go straight to the data service, and no notification is raised here.
	    /// </summary>
	    public bool IsWaterPresent
	    {
			get
		    {
				return Data.IsWaterPresent;
			}
			set
		    {
				Data.IsWaterPresent = value;
			}
	    }

	    public bool IsDrawingDisabled
	    {
		    get
		    {
			    return DataModel.IsDrawingDisabled;
		    }
		    set
		    {
				DataModel.IsDrawingDisabled = value;
		    }
	    }

	    public int PopupSelectedIndexSoilBase
	    {
		    get
		    {
			    return _popupSelectedIndexSoilBase;
		    }
		    set
		    {
			    if (_popupSelectedIndexSoilBase != value)
			    {
				    _popupSelectedIndexSoilBase = value;
				    OnPropertyChanged("PopupSelectedIndexSoilBase");
			    }
		    }
	    }

	    public int PopupSelectedIndexSoilUser
	    {
		    get
		    {
			    return _popupSelectedIndexSoilUser;
		    }
		    set
		    {
			    if (_popupSelectedIndexSoilUser != value)
			    {
				    _popupSelectedIndexSoilUser = value;
				    OnPropertyChanged("PopupSelectedIndexSoilUser");
			    }
		    }
	    }

	    /// <summary>
	    /// Setting the same value does nothing. Otherwise the index is pushed to
	    /// Data.SelectedProfile before the notification, so the service follows the grid selection.
	    /// </summary>
	    public int SelectedIndex
		{
			get
			{
				return _selectedIndex;
			}
			set
			{
				if (_selectedIndex != value)
				{
					_selectedIndex = value;
                    Data.SelectedProfile = value; 
					OnPropertyChanged("SelectedIndex");
                }
			}
		}

        /// <summary>
        /// Stored in the data service; the setter always raises a notification, even for an equal
        /// value.
        /// </summary>
        public double WaterLevel
		{
			get
			{
				return Data.WaterLevel;
			}
			set
			{
				Data.WaterLevel = value;
				OnPropertyChanged("WaterLevel");
			}
		}

        /// <summary>
        /// Returns before notifying when the value is unchanged, so the notification fires only on
        /// a real change.
        /// </summary>
        public bool IloscOsiadajacychChecked
		{
			get
			{
				return DataModel.IloscOsiadajacychChecked;
			}
			set
			{
				if (DataModel.IloscOsiadajacychChecked != value)
				{
                    DataModel.IloscOsiadajacychChecked = value;
				}
				else
				{
					return;
				}
				OnPropertyChanged("IloscOsiadajacychChecked");
			}
		}

        /// <summary>
        /// Visible only when the current culture maps to POL_PL. Otherwise, reading the getter also
        /// forces IsCurrentMethodB to false, with the setter's side effects. The private setter
        /// does nothing.
        /// </summary>
        public Visibility MethodChooserVisibility
        {
			get
            {
                if (GeoSettings.GetEnumDBName2(CultureInfo.CurrentCulture) == LocalizationNameEnum.POL_PL)
                {
                    return Visibility.Visible;
                }
                IsCurrentMethodB = false;
                return Visibility.Collapsed;
            }
            private set
		    {	
		    }
        }

		/// <summary>
		/// Handler for layer property changes. On G_Name it links an uninitialized row to the row
		/// above, finds the soil, gives a zero-height row a height, and copies parameters unless
		/// method B is on. It then appends a new trailing row when the last row was just filled. In
		/// method B, other changes go to ModifyParam only for the property names listed below.
		/// </summary>
		protected virtual void ChangeSoils(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "G_Name")
			{
				IsDrawingDisabled = true;
				_workingSelectedIndex = SelectedIndex;
				// SelectedIndex may be one past the end, and then the last row is used instead.
				if (SelectedIndex == DataTest.Count)
				{
					_workingSelectedIndex--;
				}
				if (!DataTest[_workingSelectedIndex].IsInitialized)
				{
					if (_workingSelectedIndex > 0)
					{
						DataTest[_workingSelectedIndex].SetNewPreviousModel(DataTest[_workingSelectedIndex - 1]);
					}
					else
					{
						DataTest[_workingSelectedIndex].SetNewPreviousModel(null);
					}
				}
				// The first catalogue match by name wins. The user list is searched only when the
				// catalogue has no match, so a user soil that shares a catalogue name receives the
				// catalogue values.
				GeoSoilEntity geoSoilEntity = DataTable.Where((GeoSoilEntity x) => x.G_Name == ((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Name).FirstOrDefault();
				bool isUserSoil = false;
				if (geoSoilEntity == null)
				{
					geoSoilEntity = UserDataBaseView.Where((GeoSoilEntity m) => m.G_Name == ((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Name).FirstOrDefault();
					isUserSoil = geoSoilEntity != null;
				}
				DataTest[_workingSelectedIndex].SetPropertyValue("", true);
				// A height of 0 marks a fresh row. It becomes the last layer, the row above stops
				// being last and gets H = 1, and this row's height fills up to ProfileScale.
				// Example: ProfileScale 10 and row-above Z -4 gives -10 < -4, so H = 10 + (-4) =
				// 6. With Z -12 the test fails and H is 1.
				if (DataTest[_workingSelectedIndex].H == 0.0)
				{
					DataTest[_workingSelectedIndex].IsLastLayer = true;
					if (_workingSelectedIndex > 0)
					{
						GeoSoilDataModel previousModel = DataTest[_workingSelectedIndex].GetPreviousModel();
						previousModel.IsLastLayer = false;
						previousModel.H = 1.0;
						DataTest[_workingSelectedIndex].H = (-GeoSoilDataModel.ProfileScale < previousModel.Z) ? GeoSoilDataModel.ProfileScale + previousModel.Z : 1.0;
					}
					else
					{
						DataTest[_workingSelectedIndex].H = GeoSoilDataModel.ProfileScale;
					}
					// Id is set to the current row count, before any trailing row is appended
					// below.
					DataTest[_workingSelectedIndex].G_Id = DataTest.Count;
				}
				// Method B stamps only G_CalcMet and copies nothing. When no soil was found,
				// nothing is copied either.
				if (IsCurrentMethodB)
				{
					IsDrawingDisabled = false;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_CalcMet = Strings.Methods_Combo_Item2_Value;
				}
				else if (geoSoilEntity == null)
				{
					IsDrawingDisabled = false;
				}
				else
				{
					// Drawing stays disabled while the catalogue fields are copied one by one, and
					// is enabled again just before G_Color is set.
					IsDrawingDisabled = true;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_IDIL = geoSoilEntity.G_IDIL;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Consolid = geoSoilEntity.G_Consolid;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_MoistureType = geoSoilEntity.G_MoistureType;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Symbol = geoSoilEntity.G_Symbol;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_GammaD = geoSoilEntity.G_GammaD;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Eo = geoSoilEntity.G_Eo;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_CapacityQ = geoSoilEntity.G_CapacityQ;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_CapacityT = geoSoilEntity.G_CapacityT;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Ni = geoSoilEntity.G_Ni;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Zc = geoSoilEntity.G_Zc;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_IsCohesive = geoSoilEntity.G_IsCohesive;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_CalcMet = Strings.Methods_Combo_Item1_Value;
					IsDrawingDisabled = false;
					((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Color = geoSoilEntity.G_Color;
					// A user soil also copies name, strength, weight and cohesion fields and is
					// marked "Użytkownik", the mark that IsUserSoilWithin and UserSoilRemover look
					// for.
					if (isUserSoil)
					{
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Name = geoSoilEntity.G_Name;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_C = geoSoilEntity.G_C;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Cu = geoSoilEntity.G_Cu;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_GammaS = geoSoilEntity.G_GammaS;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_GammaD = geoSoilEntity.G_GammaD;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Mo = geoSoilEntity.G_Mo;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_M = geoSoilEntity.G_M;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_FiU = geoSoilEntity.G_FiU;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_IsCohesive = geoSoilEntity.G_IsCohesive;
						((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_Type = "Użytkownik";
					}
				}
				// Filling the last row appends a copy built from it, stamped with the current
				// method, so an empty row always follows the edited one.
				if (_workingSelectedIndex >= DataTest.Count - 1)
				{
					DataTest.Add(new GeoSoilDataModel(DataTest.Last()));
					((GeoSoilEntity)DataTest.Last()).G_CalcMet = (IsCurrentMethodB ? Strings.Methods_Combo_Item2_Value : Strings.Methods_Combo_Item1_Value);
				}
				ModifyParametersDBPropertyChanged.ModifyParam(DataTest[_workingSelectedIndex], e);
			}
			else if (IsCurrentMethodB)
			{
				_workingSelectedIndex = SelectedIndex;
				if (SelectedIndex == DataTest.Count)
				{
					_workingSelectedIndex--;
				}
				if (e.PropertyName == "G_computingMethod" || e.PropertyName == "" || e.PropertyName == "")
				{
					ModifyParametersDBPropertyChanged.ModifyParam(DataTest[_workingSelectedIndex], e);
				}
			}
		}

        public void ChangePopupSelectedIndex()
		{
		}

        /// <summary>
        /// Gives two neighbouring rows each other's 1-based position and rewires their links so
        /// that second precedes first. The row after the pair points to first, second takes first's
        /// old predecessor, and first points to second. Example: firstId 2, secondId 3 gives row 2
        /// the Id 4 and row 3 the Id 3. The items are not moved here, because RowUp and RowDown
        /// move them afterwards.
        /// </summary>
        public void SwapRows(int firstId, int secondId)
		{
			DataTest[firstId].G_Id = secondId + 1;
			DataTest[secondId].G_Id = firstId + 1;
			if (DataTest.Count > secondId + 1)
			{
				DataTest[secondId + 1].SetNewPreviousModel(DataTest[firstId]);
			}
			DataTest[secondId].SetNewPreviousModel(DataTest[firstId].GetPreviousModel());
			DataTest[firstId].SetNewPreviousModel(DataTest[secondId]);
		}

		/// <summary>
		/// Sets each row's Id to its 1-based position, then overwrites the trailing row's Id with
		/// -1, which InitializeSoils later checks through G_IdString.
		/// </summary>
		public void SortAllIds()
		{
			for (int i = 0; i < DataTest.Count; i++)
			{
				DataTest[i].G_Id = i + 1;
			}
			IsDrawingDisabled = false;
			DataTest.Last().G_Id = -1;
		}

		/// <summary>
		/// Fills the name, consolidation and moisture combo sources. SymbolProvider,
		/// MoistureProvider and NameProvider must already be non-null.
		/// </summary>
		public void InitializeObjectProviders()
		{
			LoadSoilNames();
			SymbolProvider.Source = new string[]
			{
				Strings.Combo_DB_Consolid1,
				Strings.Combo_DB_Consolid2,
				Strings.Combo_DB_Consolid3,
				Strings.Combo_DB_Consolid4
			};
			MoistureProvider.Source = new string[]
			{
				Strings.Combo_DB_MoistureType1,
				Strings.Combo_DB_MoistureType2,
				Strings.Combo_DB_MoistureType3
			};
		}

		/// <summary>
		/// Appends an empty row unless the last row already carries Id -1, so repeated calls add at
		/// most one. It then sets the static ProfileScale, shared by all layer models, from the
		/// service's minimum scale.
		/// </summary>
		protected virtual void InitializeSoils()
		{
			GeoSoilDataModel geoSoilDataModel = DataTest.LastOrDefault<GeoSoilDataModel>();
			if (geoSoilDataModel == null || geoSoilDataModel.G_IdString != "-1")
			{
				DataTest.Add(new GeoSoilDataModel((GeoSoilDataModel)null));
			}
			GeoSoilDataModel.ProfileScale = DataModel.MinimumScale;
		}

		/// <summary>
		/// Sets the method flag from the working language through the field, so UserSoilRemover and
		/// the name reload do not run yet. It then loads the catalogue from the global database,
		/// the user list from UserSoilDatabasePath and the layers from the service. The providers
		/// come last, because method A's name list reads DataTable and UserDataBaseView.
		/// </summary>
		protected virtual void SetCollections()
		{
			if (((string)ProjectProperties.GetThis.WorkingLanguage).Equals("pl-PL"))
			{
				_currentMethodB = true;
				OnPropertyChanged("IsCurrentMethodB");
			}
			else
			{
				_currentMethodB = false;
				OnPropertyChanged("IsCurrentMethodB");
			}
			OnPropertyChanged("");
            GeoDBStore geoDBStore = new GeoDBStore(GeoSoilDatabase.DB.LocationGeoDB.GetConnectionString(), GeoSettings.GetThis.DatabaseLanguage);
			dataTable = (GeoSoilDatabase.DB.GeoSoilCollection)GeoDBGlobalSoilID.GetDefaultSoilCollection(geoDBStore.EntityConnectionString, GeoSettings.GetThis.DatabaseLanguage);
			UserDataBaseView = (GeoSoilDatabase.DB.GeoSoilCollection)UserSoilDB.LoadUserSoilCollection(UserSoilDatabasePath);
			DataTest = Data.GetCollection();
			InitializeObjectProviders();
			InitializeSoils();
		}

        /// <summary>
        /// Stamps every layer's G_CalcMet with the current method. In method B each layer also
        /// refreshes from the norm, and SelectedIndex moves forward one row per layer, never past
        /// Count - 1, with each step passed to Data.SelectedProfile. The saved selection is
        /// restored at the end.
        /// </summary>
        protected virtual void ChangeMethod()
		{
			int selectedIndex = SelectedIndex;
			SelectedIndex = 0;
			for (int i = 0; i < DataTest.Count; i++)
			{
				((GeoSoilEntity)DataTest[i]).G_CalcMet = (_currentMethodB ? Strings.Methods_Combo_Item2_Value : Strings.Methods_Combo_Item1_Value);
				if (_currentMethodB)
				{
					DataTest[i].RefreshValuesFromNorm();
					if (SelectedIndex < DataTest.Count - 1)
					{
						SelectedIndex += 1;
					}
				}
			}
			SelectedIndex = selectedIndex;
		}

        /// <summary>
        /// Each command is created on its first get and then cached in its field.
        /// </summary>
        public ICommand AddSoilCommand
		{
			get
			{
				return c_AddSoil ?? (c_AddSoil = new GetCommand<object>(AddSoil));
			}
		}

        public IRelayCommand DeleteRowCommand
		{
			get
			{
                return c_DeleteRow ?? (c_DeleteRow = new RelayCommand(DeleteRow, CanDelete));
			}
		}

        public ICommand LoadRowsCommand
		{
			get
			{
                return this.c_LoadRows ?? (this.c_LoadRows = new GetCommand<object>(this.LoadRows));
			}
		}

        public IRelayCommand RowDownCommand
		{
			get
			{
                return c_RowDown ?? (c_RowDown = new RelayCommand(RowDown, CanMoveDown));
			}
		}

        public IRelayCommand RowUpCommand
		{
			get
			{
                return c_RowUp ?? (c_RowUp = new RelayCommand(RowUp, CanMoveUp));
			}
		}

        /// <summary>
        /// Any real row except the first can move up, and the trailing row is excluded. With 4
        /// rows, indexes 1 and 2 qualify.
        /// </summary>
        private bool CanMoveUp()
		{
			if (DataTest.Count < 2)
			{
				return false;
			}
			if (SelectedIndex == -1)
			{
				return false;
			}
			if (SelectedIndex == 0)
			{
				return false;
			}
			if (SelectedIndex >= DataTest.Count - 1)
			{
				return false;
			}
			return true;
		}

        /// <summary>
        /// The last real row and the trailing row cannot move down. With 4 rows, only indexes 0 and
        /// 1 qualify.
        /// </summary>
        private bool CanMoveDown()
		{
			if (DataTest.Count < 2)
			{
				return false;
			}
			if (SelectedIndex == -1)
			{
				return false;
			}
			if (SelectedIndex >= DataTest.Count - 2)
			{
				return false;
			}
			return true;
		}

        /// <summary>
        /// Any selected row except the trailing one can be deleted.
        /// </summary>
        private bool CanDelete()
		{
			if (SelectedIndex == -1)
			{
				return false;
			}
			if (DataTest.Count < 2)
			{
				return false;
			}
			if (SelectedIndex >= DataTest.Count - 1)
			{
				return false;
			}
			return true;
		}

        public ICommand SaveRowsCommand
		{
			get
			{
                return this.c_SaveRows ?? (this.c_SaveRows = new GetCommand<object>(new Predicate<object>(this.CanSaveRows), new Action<object>(this.SaveRows)));
			}
		}

        public ICommand ShowColorPickerCommand
		{
			get
			{
                return c_ShowColorPicker ?? (c_ShowColorPicker = new GetCommand<object>(ShowColorPicker));
			}
		}

        public ICommand UserSoilDeleteRowCommand
		{
			get
			{
                return c_UserSoilDatabaseDeleteRow ?? (c_UserSoilDatabaseDeleteRow = new GetCommand<object>(UserSoilDeleteRow));
			}
		}

        public ICommand UserSoilCopyRowCommand
		{
			get
			{
                return c_UserSoilDatabaseCopyRow ?? (c_UserSoilDatabaseCopyRow = new GetCommand<object>(UserSoilCopyRow));
			}
		}

        public ICommand EditUserDatabaseCommand
		{
			get
			{
                return c_Edit ?? (c_Edit = new GetCommand<object>(EditUserDatabase));
			}
		}

        public ICommand UserSoilDatabaseImportCommand
		{
			get
			{
				return c_USDImport ?? (c_USDImport = new GetCommand<object>(ImportUserDatabase));
			}
		}

        public ICommand UserSoilDatabaseExportCommand
		{
			get
			{
                return c_USDExport ?? (c_USDExport = new GetCommand<object>(ExportUserDatabase));
			}
		}

        public ICommand UserSoilDatabaseAddCommand
		{
			get
			{
                return c_USDAdd ?? (c_USDAdd = new GetCommand<object>(AddRowToUserDatabase));
			}
		}

        public ICommand UserSoilDatabaseSaveCommand
		{
			get
			{
                return c_USDSave ?? (c_USDSave = new GetCommand<object>(SaveUserDatabase));
			}
		}

        /// <summary>
        /// Needs at least one row besides the trailing empty one.
        /// </summary>
        public bool CanSaveRows(object obj)
		{
			if (DataTest.Count > 1)
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// A cancelled or closed dialog returns without writing. Otherwise the whole data service
        /// is stamped with the current database language and serialized, and the file is created or
        /// overwritten and opened without sharing.
        /// </summary>
        public void SaveRows(object obj)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = GeoSoilDatabase.Resource.Strings.FileFilter;
			saveFileDialog.Title = GeoSoilDatabase.Resource.Strings.FileSave;
			bool? showDialog = saveFileDialog.ShowDialog();
			if (!showDialog.GetValueOrDefault() || !showDialog.HasValue)
			{
				return;
			}
			string filename = saveFileDialog.FileName;
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			using (Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
			{
                Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
				binaryFormatter.Serialize(stream, Data);
			}
			saveFileDialog = null;
		}

        /// <summary>
        /// When there are rows, the user can save first, go on without saving, or cancel
        /// everything. The chosen file is deserialized through GeoDataServiceBinder, and a file
        /// whose database language differs from the current one is refused with a message.
        /// </summary>
        protected virtual void LoadRows(object obj)
		{
			if (CanSaveRows(new object()))
			{
				MessageBoxResult messageBoxResult = MessageBox.Show(GeoSoilDatabase.Resource.Strings.MessageBox_SaveFile, GeoSoilDatabase.Resource.Strings.FileSave, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
				if (messageBoxResult == MessageBoxResult.Cancel)
				{
					return;
				}
				if (messageBoxResult == MessageBoxResult.Yes)
				{
					SaveRows(new object());
				}
			}
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = GeoSoilDatabase.Resource.Strings.FileOpen;
			openFileDialog.Filter = GeoSoilDatabase.Resource.Strings.FileFilter;
			// With the existence checks off, a missing file reaches File.OpenRead, and the
			// exception is caught below and its message shown.
			openFileDialog.CheckFileExists = false;
			openFileDialog.CheckPathExists = false;
			bool? showDialog = openFileDialog.ShowDialog();
			if (!showDialog.GetValueOrDefault() || !showDialog.HasValue)
			{
				return;
			}
			string filename = openFileDialog.FileName;
			try
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new GeoDataServiceBinder() };
				using (Stream stream = File.OpenRead(filename))
				{
                    Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
					GeoDataService geoDataService = (GeoDataService)binaryFormatter.Deserialize(stream);
					if (geoDataService.DatabaseLanguage != Data.DatabaseLanguage)
					{
						MessageBox.Show(Strings.MessageBox_FileDBLanguageFault, Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);
						return;
					}

					IsDrawingDisabled = false;
                    // The loaded data is copied into the existing service, so DataTest keeps
                    // pointing at the same service.
                    DataModel.CopySelected(geoDataService);
					OnPropertyChanged("");
					OnPropertyChanged("");
					OnPropertyChanged("");
					// IsCurrentMethodB becomes true exactly when the first loaded layer's
					// G_CalcMet is "Metoda A", the same test ControlUpdate uses.
					IsCurrentMethodB = ((GeoSoilEntity)geoDataService.GetCollection()[0]).G_CalcMet == "Metoda A";
					SelectedIndex = 0;
					if (DataTest.Count > 1)
					{
						DataTest.Last().GetPreviousModel().IsLastLayer = true;
					}
					// The row before the trailing one becomes the last layer. Its height is
					// recomputed from the row above it as in ChangeSoils, or, when there is only
					// one real row, that row takes the full ProfileScale.
					if (DataTest.Last().GetPreviousModel() != null)
					{
						DataTest.Last().GetPreviousModel().IsLastLayer = true;
						if (DataTest.Count > 2)
						{
							GeoSoilDataModel previousModel = DataTest.Last().GetPreviousModel();
							previousModel.H = (-GeoSoilDataModel.ProfileScale < previousModel.GetPreviousModel().Z) ? GeoSoilDataModel.ProfileScale + previousModel.GetPreviousModel().Z : 1.0;
						}
						else if (DataTest.Count > 1)
						{
							DataTest[0].H = GeoSoilDataModel.ProfileScale;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Without an inner exception, only the message is shown and the grid is kept. With
				// one, the grid is reset to a single empty row and row 0 is selected.
				string text;
				if (ex.InnerException == null)
				{
					text = ex.Message;
				}
				else
				{
					text = Strings.MessageBox_FaultFile;
					this.DataTest.Clear();
					this.DataTest.Add(new GeoSoilDataModel((GeoSoilDataModel)null));
					SelectedIndex = 0;
				}
				MessageBox.Show(text, Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
		}

        /// <summary>
        /// If the selection is one past the end, a row built from the last one is appended first.
        /// The working row is stamped with the current method, then given a catalogue name from the
        /// base tab (PopupSelectedIndex 0) or a user name from tab 1 when a user entry is selected.
        /// </summary>
        public virtual void AddSoil(object view)
		{
			_workingSelectedIndex = SelectedIndex;
			IsDrawingDisabled = true;
			if (_workingSelectedIndex == DataTest.Count)
			{
				DataTest.Add(new GeoSoilDataModel(DataTest.Last()));
			}
			ExitPopup(null);
			((GeoSoilEntity)DataTest[_workingSelectedIndex]).G_CalcMet = (IsCurrentMethodB ? Strings.Methods_Combo_Item2_Value : Strings.Methods_Combo_Item1_Value);
			if (PopupSelectedIndex == 0)
			{
				DataTest[_workingSelectedIndex].SetPropertyValue("G_Name", DataBaseView[PopupSelectedIndexSoilBase].G_Name);
			}
			if (PopupSelectedIndex == 1 && PopupSelectedIndexSoilUser != -1)
			{
				DataTest[_workingSelectedIndex].SetPropertyValue("G_Name", UserDataBaseView[PopupSelectedIndexSoilUser].G_Name);
			}
		}

        /// <summary>
        /// Links the next row to the deleted row's predecessor before removal, so the chain skips
        /// the deleted row. After removing and renumbering, the selection moves up one row, or
        /// stays at 0, and the last layer's height is recomputed. The three row commands re-query,
        /// since their answers depend on Count and SelectedIndex.
        /// </summary>
        protected virtual void DeleteRow()
		{
			IsDrawingDisabled = true;
			int selectedIndex = SelectedIndex;
			if (selectedIndex < DataTest.Count - 1)
			{
				DataTest[selectedIndex + 1].SetNewPreviousModel(DataTest[selectedIndex].GetPreviousModel());
			}
			DataTest[selectedIndex].Dispose();
			DataTest.RemoveAt(selectedIndex);
			if (selectedIndex < DataTest.Count - 1)
			{
				// Assigning H to itself runs the H setter again now that the row has a new
				// predecessor.
				DataTest[selectedIndex].H = DataTest[selectedIndex].H;
			}
			SortAllIds();
			if (selectedIndex > 0)
			{
				SelectedIndex = selectedIndex - 1;
			}
			else
			{
				SelectedIndex = selectedIndex;
			}
			if (DataTest.Last().GetPreviousModel() != null)
			{
				DataTest.Last().GetPreviousModel().IsLastLayer = true;
				if (DataTest.Count > 2)
				{
					GeoSoilDataModel previousModel = DataTest.Last().GetPreviousModel();
					// Example: ProfileScale 10 and row-above Z -7 gives H = 10 + (-7) = 3.
					previousModel.H = (-GeoSoilDataModel.ProfileScale < previousModel.GetPreviousModel().Z) ? GeoSoilDataModel.ProfileScale + previousModel.GetPreviousModel().Z : 1.0;
				}
				else if (DataTest.Count > 1)
				{
					DataTest[0].H = GeoSoilDataModel.ProfileScale;
				}
			}
			RowDownCommand.RaiseCanExecuteChanged();
			RowUpCommand.RaiseCanExecuteChanged();
			DeleteRowCommand.RaiseCanExecuteChanged();
		}

        /// <summary>
        /// When the moved row was the last layer, the row above takes over that role and the moved
        /// row takes its height. SwapRows fixes Ids and links before the items change places, so
        /// the chain already matches the new order. Afterwards the last layer's height is
        /// recomputed, and the moved row's H setter runs at its new index.
        /// </summary>
        protected virtual void RowUp()
		{
			IsDrawingDisabled = true;
			int selectedIndex = SelectedIndex;
			bool wasLastLayer = false;
			if (DataTest[selectedIndex].IsLastLayer)
			{
				wasLastLayer = true;
				DataTest[selectedIndex].IsLastLayer = false;
				DataTest[selectedIndex].H = DataTest[selectedIndex].GetPreviousModel().H;
				DataTest[selectedIndex].GetPreviousModel().IsLastLayer = true;
			}
			SwapRows(selectedIndex - 1, selectedIndex);
			GeoSoilDataModel movedModel = DataTest[selectedIndex];
			// The service flag is true only around the RemoveAt and Insert that move the row.
			Data.ObColl_Move_SLWorkaround = true;
			DataTest.RemoveAt(selectedIndex);
			DataTest.Insert(selectedIndex - 1, movedModel);
			Data.ObColl_Move_SLWorkaround = false;
			SelectedIndex = selectedIndex - 1;
			IsDrawingDisabled = false;
			if (wasLastLayer)
			{
				GeoSoilDataModel previousModel = DataTest.Last().GetPreviousModel();
				previousModel.H = (-GeoSoilDataModel.ProfileScale < previousModel.GetPreviousModel().Z) ? GeoSoilDataModel.ProfileScale + previousModel.GetPreviousModel().Z : 1.0;
			}
			DataTest[selectedIndex - 1].H = DataTest[selectedIndex - 1].H;
		}

        /// <summary>
        /// Mirrors RowUp for the row below. If the row below was the last layer, it takes its
        /// predecessor's height, or 1 when it has none, and hands the last-layer role upward.
        /// </summary>
        protected virtual void RowDown()
		{
			IsDrawingDisabled = true;
			int selectedIndex = SelectedIndex;
			bool wasLastLayer = false;
			if (DataTest[selectedIndex + 1].IsLastLayer)
			{
				wasLastLayer = true;
				DataTest[selectedIndex + 1].IsLastLayer = false;
				if (DataTest[selectedIndex + 1].GetPreviousModel() != null)
				{
					DataTest[selectedIndex + 1].H = DataTest[selectedIndex + 1].GetPreviousModel().H;
				}
				else
				{
					DataTest[selectedIndex + 1].H = 1.0;
				}
				DataTest[selectedIndex + 1].GetPreviousModel().IsLastLayer = true;
			}
			SwapRows(selectedIndex, selectedIndex + 1);
			GeoSoilDataModel movedModel = DataTest[selectedIndex];
			Data.ObColl_Move_SLWorkaround = true;
			DataTest.RemoveAt(selectedIndex);
			DataTest.Insert(selectedIndex + 1, movedModel);
			Data.ObColl_Move_SLWorkaround = false;
			SelectedIndex = selectedIndex + 1;
			IsDrawingDisabled = false;
			if (wasLastLayer)
			{
				GeoSoilDataModel previousModel = DataTest.Last().GetPreviousModel();
				previousModel.H = (-GeoSoilDataModel.ProfileScale < previousModel.GetPreviousModel().Z) ? GeoSoilDataModel.ProfileScale + previousModel.GetPreviousModel().Z : 1.0;
			}
			DataTest[selectedIndex].H = DataTest[selectedIndex].H;
		}

        public virtual void ShowColorPicker(object test)
		{
			// Cancelling the dialog leaves the colour unchanged.
			if (colorPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				Color color = colorPicker.Color;
				// Packs the colour as R·65536 + G·256 + B. Example: R 255, G 128, B 0 gives
				// 16711680 + 32768 + 0 = 16744448.
				long num = ((long)((int)color.R << 16) + (long)((int)color.G << 8)) + (long)((int)color.B);
				DataTest[SelectedIndex].G_Color_Long = num;
			}
		}

        /// <summary>
        /// Refreshes the view after outside changes to the data: row 0 is selected, the method flag
        /// is taken from the first layer as in LoadRows, the names are rebuilt and the last real
        /// row is marked as last layer. Drawing stays disabled throughout. The service must hold at
        /// least one layer, since index 0 is read.
        /// </summary>
        public void ControlUpdate()
		{
			isLayoutUpdating = true;
			IsDrawingDisabled = true;
			SelectedIndex = 0;
			OnPropertyChanged("");
			OnPropertyChanged("");
			IsCurrentMethodB = ((((GeoSoilEntity)DataModel.GetCollection()[0]).G_CalcMet == "Metoda A") ? true : false);
			LoadSoilNames();
			OnPropertyChanged("IsDrawingDisabled");
			if (DataTest.Count > 1)
			{
				(DataTest.Last<GeoSoilDataModel>()).GetPreviousModel().IsLastLayer = true;
			}
			isLayoutUpdating = false;
			IsDrawingDisabled = false;
		}

        /// <summary>
        /// The editor is bound to this view model. A true result writes the user list to its file
        /// and rebuilds the names, false reloads the list from the file and drops the edits, and a
        /// null result leaves everything as it is.
        /// </summary>
        public void EditUserDatabase(object test)
		{
            var result = new EditUserDatabaseWindow();
            result.DataContext = this;
			var edit = result.ShowDialog();
            if (!edit.HasValue)
            {
                return;
            }
            if (edit == true)
            {
                SaveUserDatabase(null);
            }
            else
            {
                LoadUserDatabase(null);
            }
		}

		/// <summary>
		/// Replaces the user list with the chosen file's contents. Nothing is written to
		/// UserSoilDatabasePath, and the name list is not rebuilt.
		/// </summary>
		public void ImportUserDatabase(object test)
		{
			string path;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.DefaultExt = ".uds";
			openFileDialog.Filter = "Plik bazy użytkownika(*.uds)|*.uds";
			var result = openFileDialog.ShowDialog();
            if (result == true)
            {
                path = openFileDialog.FileName;
                UserDataBaseView = (GeoSoilDatabase.DB.GeoSoilCollection)GeoSoilDatabase.DB.UserSoilDB.LoadUserSoilCollection(path);
            }
        }

		/// <summary>
		/// Writes the current user list to the chosen file; UserSoilDatabasePath is left as it is.
		/// </summary>
		public void ExportUserDatabase(object test)
		{
			string path;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.DefaultExt = ".uds";
			saveFileDialog.Filter = "Plik bazy użytkownika(*.uds)|*.uds";
			var result = saveFileDialog.ShowDialog();
			if (result == true)
			{
				path = saveFileDialog.FileName;
				GeoSoilDatabase.DB.UserSoilDB.SaveUserSoilCollection(path, UserDataBaseView);
			}
		}

		/// <summary>
		/// UDW is the same collection as UserDataBaseView. The new entry's name and symbol come
		/// from the count before adding: with 3 entries it is "Grunt3" with symbol "3". It stays in
		/// memory until SaveUserDatabase runs.
		/// </summary>
		public void AddRowToUserDatabase(object test)
		{
			var UDW = UserDataBaseView;
			GeoSoilEntity geoSoilEntity = new GeoSoilEntity();
            geoSoilEntity.G_Name = "Grunt" + UserDataBaseView.Count;
			geoSoilEntity.G_CalcMet = "Metoda A";
            geoSoilEntity.G_Symbol = "" + UserDataBaseView.Count;
            geoSoilEntity.G_IDIL = 0;
            geoSoilEntity.G_Consolid = "";
            geoSoilEntity.G_MoistureType = "";
            geoSoilEntity.G_Type = "";
            UDW.Add(geoSoilEntity);
		}

        public void SaveUserDatabase(object test)
		{
			GeoSoilDatabase.DB.UserSoilDB.SaveUserSoilCollection(UserSoilDatabasePath, UserDataBaseView);
			LoadSoilNames();
		}

		public void LoadUserDatabase(object test)
		{
			UserDataBaseView = (GeoSoilDatabase.DB.GeoSoilCollection)GeoSoilDatabase.DB.UserSoilDB.LoadUserSoilCollection(UserSoilDatabasePath);
		}

		/// <summary>
		/// Removal stays in memory until the list is saved.
		/// </summary>
		private void UserSoilDeleteRow(object obj) {
			UserDataBaseView.RemoveAt(UserDatabaseSelectedIndex);
		}

		/// <summary>
		/// Works only on the base tab. It clones the catalogue entry, marks it "Użytkownik",
		/// prefixes "Kopia " to its name, adds it and saves at once, which also rebuilds the name
		/// list.
		/// </summary>
		private void UserSoilCopyRow(object obj)
		{
			if (PopupSelectedIndex == 0)
			{
				GeoSoilEntity geoSoilEntity = (GeoSoilEntity)DataBaseView[PopupSelectedIndexSoilBase].Clone();
				geoSoilEntity.G_Type = "Użytkownik";
				geoSoilEntity.G_Name = "Kopia " + geoSoilEntity.G_Name;
				UserDataBaseView.Add(geoSoilEntity);
				SaveUserDatabase(null);
			}
		}

		/// <summary>
		/// Method B lists sorted catalogue names except those with G_CalcMet equal to
		/// Methods_Combo_Item1_Value. Method A lists all catalogue names sorted, then one empty
		/// entry, then user names in stored order. Example in method A: catalogue {Piasek, Glina}
		/// and user {X} give Glina, Piasek, "", X.
		/// </summary>
		public void LoadSoilNames()
		{
			List<string> list = new List<string>();
			if (IsCurrentMethodB)
			{
				list.AddRange(from x in DataTable
				where x.G_CalcMet != Strings.Methods_Combo_Item1_Value
				select x.G_Name into p
				orderby p
				select p);
			}
			else
			{
				list.AddRange(from m in DataTable
				select m.G_Name into p
				orderby p
				select p);
				list.Add("");
				list.AddRange(from m in UserDataBaseView
				select m.G_Name);
			}
			NameProvider.Source = list;
		}
	}
}
