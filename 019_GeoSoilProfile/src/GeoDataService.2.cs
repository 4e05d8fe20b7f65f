/*
 * Keeps an ordered, observable collection of GeoSoilDataModel items together with settings tied to
 * it, and reports every change through PropertyChanged so bound views can follow. Changes to the
 * collection run DataInCollectionChanged, which rebuilds the strata list, moves item
 * PropertyChanged subscriptions and updates ParametersEnabled, while item property changes are
 * re-raised here under the same name. The strata list and IloscOsiadajacych depend on each other
 * and on the collection size, so RefreshStrataList and the IloscOsiadajacychChecked setter rebuild
 * them the same way. CopySelected replaces this instance's state with another's, writing some
 * fields directly to avoid setter side effects.
 */
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilDatabase.Resource;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;

namespace GeoSoilProfile
{
    [Serializable]
    public class GeoDataService : IGeoDataService, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Ordered models; CopySelected links each to the one before it through
        /// SetNewPreviousModel, and the WaterLevel setter reads that link from the last item.
        /// </summary>
        private ObservableCollection<GeoSoilDataModel> DataTest;
        /// <summary>
        /// Selectable values for IloscOsiadajacych; a rebuild leaves only 0, or 1 to Count - 2 when
        /// IloscOsiadajacychChecked is set.
        /// </summary>
        private ObservableCollection<int> strataList;
        private int activeViewer;
        private int iloscOsiadajacych;
        private double waterLevel;
        private double soilsMinScale;
        private bool iloscOsiadajacychChecked;
        /// <summary>
        /// Holds the user's value and the next field holds the calculated one;
        /// IsInterpolationDefinedByUser picks which one InterpolationLevel reads and writes.
        /// </summary>
        private double interpolationLevelDefinied;
        private double interpolationLevelCalculated;
        private bool parametersEnabled;
        private bool isWaterPresent;
        private bool isDrawingDisabled;
        private bool isInterpolationDefinedByUser;
        /// <summary>
        /// OptionalField lets serialized data that lacks this field still be read.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private LocalizationNameEnum databaseLanguage = LocalizationNameEnum.PL_048;
        private bool ocMove;
        /// <summary>
        /// Set only by CopySelected while it assigns WaterLevel, so copying a low level shows no
        /// warning.
        /// </summary>
        private bool suppressWaterMessage;
        #endregion
        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public bool ObColl_Move_SLWorkaround { get => ocMove; set => ocMove = value; }

        /// <summary>
        /// The collection handler is attached here so the very first Add already runs
        /// DataInCollectionChanged; water level starts at -1.0 and drawing starts disabled.
        /// </summary>
        public GeoDataService()
        {
            DataTest = new ObservableCollection<GeoSoilDataModel>();
            DataTest.CollectionChanged += DataInCollectionChanged;
            strataList = new ObservableCollection<int>();
            waterLevel = -1.0;
            soilsMinScale = 1;
            isDrawingDisabled = true;
        }
        public ObservableCollection<GeoSoilDataModel> GetCollection()
        {
            return DataTest;
        }
        public ObservableCollection<GeoSoilDataModel> DataTestCollection
        {
            get => DataTest;
            // Moves both the collection and the item subscriptions from the old collection to the
            // new one, so items of a replaced collection stop forwarding changes. The Reset call
            // then rebuilds the strata list and ParametersEnabled; Reset carries no OldItems or
            // NewItems, so items are not subscribed twice. Assigning null only detaches and runs
            // no refresh.
            set
            {
                if (DataTest != null)
                {
                    DataTest.CollectionChanged -= DataInCollectionChanged;
                    foreach (var oldItem in DataTest)
                        oldItem.PropertyChanged -= ItemChangedEvent;
                }
                DataTest = value;
                if (DataTest != null)
                {
                    DataTest.CollectionChanged += DataInCollectionChanged;
                    foreach (var newItem in DataTest)
                        newItem.PropertyChanged += ItemChangedEvent;
                    DataInCollectionChanged(DataTest, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        public ObservableCollection<int> RefreshStrataList()
        {
            // The constructor is the only shown code that creates this list, so it is recreated
            // here if absent.
            if (strataList == null)
                strataList = new ObservableCollection<int>();
            int strataListCountAtStart = strataList.Count;
            int previousIloscOsiadajacych = iloscOsiadajacych;
            strataList.Clear();
            strataList.Add(0);

            if (iloscOsiadajacychChecked == true)
            {
                int n = 1;
                // Remove(0) only has an effect on the first pass, since later entries start at 1.
                // With 5 models the list ends as 1, 2, 3; with 2 or fewer the loop does not run
                // and the list stays 0.
                while (n < DataTest.Count - 1)
                {
                    strataList.Remove(0);
                    strataList.Add(n);
                    n++;
                }
            }
            // Written to the field without notification, so the setter call below compares against
            // the first entry and raises IloscOsiadajacych only when the restored value differs
            // from it.
            if (strataList[0] != iloscOsiadajacych)
                iloscOsiadajacych = strataList[0];
            if (strataListCountAtStart != strataList.Count)
                OnPropertyChanged("StrataList");
            // Restores the previous choice if it is still listed, otherwise SingleOrDefault yields
            // 0. Example: list 1, 2, 3 with previous 2 gives 2; with previous 5 it gives 0.
            IloscOsiadajacych = strataList.SingleOrDefault(i => i == previousIloscOsiadajacych);
            OnPropertyChanged("ChbPasType");
            return strataList;
        }

        public ObservableCollection<int> StrataList
        {
            get => strataList;
        }
        public bool IloscOsiadajacychChecked
        {
            get => iloscOsiadajacychChecked;
            // Rebuilds strataList the same way as RefreshStrataList but selects its first entry
            // instead of keeping the previous choice, and raises StrataList on every change of the
            // flag.
            set
            {
                if (iloscOsiadajacychChecked != value)
                {
                    iloscOsiadajacychChecked = value;
                    strataList.Clear();
                    strataList.Add(0);
                    if (iloscOsiadajacychChecked == true)
                    {
                        for (int i = 1; i < DataTest.Count - 1; i++)
                        {
                            strataList.Remove(0);
                            strataList.Add(i);
                        }
                    }
                    IloscOsiadajacych = strataList[0];
                    OnPropertyChanged("StrataList");
                    OnPropertyChanged("ChbPasType");
                }
            }
        }

        public int ActiveViewerId
        {
            get => activeViewer;
            set
            {
                if (activeViewer != value)
                {
                    activeViewer = value;
                    OnPropertyChanged("ActiveViewerId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the interpolation level
        /// </summary>
        public double InterpolationLevel
        {
            get
            {
                // The getter and setter both act on whichever backing value the flag selects, so
                // switching the flag keeps the user's value and the calculated value apart.
                if (IsInterpolationDefinedByUser)
                    return interpolationLevelDefinied;
                else
                    return interpolationLevelCalculated;
            }
            set
            {
                if (IsInterpolationDefinedByUser)
                    if (interpolationLevelDefinied == value)
                        return;
                    else
                        interpolationLevelDefinied = value;
                else
                {
                    if (interpolationLevelCalculated == value)
                        return;
                    else
                        interpolationLevelCalculated = value;
                }
                OnPropertyChanged("InterpolationLevel");
            }
        }

        public bool IsWaterPresent
        {
            get => isWaterPresent;

            set
            {
                if (isWaterPresent != value)
                {
                    isWaterPresent = value;
                    OnPropertyChanged("IsWaterPresent");
                }
            }
        }
        public bool IsDrawingDisabled
        {
            get => isDrawingDisabled;
            // Raises no PropertyChanged, so bindings are not told when this changes.
            set
            {
                if (isDrawingDisabled != value)
                    isDrawingDisabled = value;
            }
        }

        public bool IsInterpolationDefinedByUser
        {
            get => isInterpolationDefinedByUser;

            set
            {
                if (isInterpolationDefinedByUser != value)
                {
                    isInterpolationDefinedByUser = value;
                    OnPropertyChanged("IsInterpolationDefinedByUser");
                    // InterpolationLevel is raised too because its getter now reads the other
                    // backing field.
                    OnPropertyChanged("InterpolationLevel");
                }
            }
        }

        public double MinimumScale
        {
            get => soilsMinScale;
            set
            {
                if (soilsMinScale != value)
                {
                    soilsMinScale = value;
                    OnPropertyChanged("MinimumScale");
                }
            }
        }
        public int SelectedProfile { get; set; }
        /// <summary>
        /// Gets or sets the ilosc_osiadajacych field value
        /// </summary>
        public int IloscOsiadajacych
        {
            get => iloscOsiadajacych;
            set
            {
                if (iloscOsiadajacych == value)
                    return;
                // Negative values map to the first strata entry, or to 0 when the list is empty.
                // Example: -1 with list 1, 2, 3 stores 1.
                if (value < 0)
                {
                    if (strataList.Count > 0)
                        iloscOsiadajacych = strataList[0];
                    else
                        iloscOsiadajacych = 0;
                }
                else
                {
                    iloscOsiadajacych = value;
                }
                OnPropertyChanged("IloscOsiadajacych");
            }
        }
        /// <summary>
        /// Gets or sets the water level
        /// </summary>
        public double WaterLevel
        {
            get => waterLevel;

            set
            {
                if (waterLevel == value)
                    return;
                waterLevel = value;
                OnPropertyChanged("WaterLevel");
                // The value is stored and notified before this check, so the warning never rejects
                // it. It needs a last model with a previous one and fires when the new level is
                // below that model's Z, for example Z 3.0 and level 2.5, unless
                // suppressWaterMessage is set.
                var lastModel = DataTest.LastOrDefault();
                if (ReferenceEquals(lastModel, null))
                    return;
                var previousModel = lastModel.GetPreviousModel();
                if (ReferenceEquals(previousModel, null))
                    return;
                if (value < previousModel.Z && suppressWaterMessage == false)
                    MessageBox.Show(Strings.WaterLevelTooLow, Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        public bool ParametersEnabled
        {
            get => parametersEnabled;
            // Set only from collection handling and CopySelected, and true only when more than one
            // model is present.
            private set
            {
                if (parametersEnabled != value)
                {
                    parametersEnabled = value;
                    OnPropertyChanged("ParametersEnabled");
                }
            }
        }
        /// <summary>
        /// Gets or sets the database language based on last database opened
        /// </summary>
        public LocalizationNameEnum DatabaseLanguage
        {
            get => databaseLanguage;
            set => databaseLanguage = value;
        }

        //Handles collection changes
        public void DataInCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs first, for every kind of change, so the strata list matches the new count
            // before item subscriptions are moved.
            RefreshStrataList();
            if (DataTest != null)
            {
                if (e.OldItems != null)
                {
                    foreach (GeoSoilDataModel oldItem in e.OldItems)
                        oldItem.PropertyChanged -= ItemChangedEvent;
                }

                if (e.NewItems != null)
                {
                    foreach (GeoSoilDataModel newItem in e.NewItems)
                        newItem.PropertyChanged += ItemChangedEvent;
                }
            }

            // Computed on every change; StrataListWaterLevelEnable is raised each time.
            ParametersEnabled = DataTest.Count > 1;
            OnPropertyChanged("StrataListWaterLevelEnable");
        }
        //Handles property changes with the data source collection
        public void ItemChangedEvent(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises an item's property name as this service's own, so bindings to a property
            // of that name here refresh.
            OnPropertyChanged(e.PropertyName);
        }
        public void CopySelected(GeoDataService _geoDataService)
        {
            try
            {
                // The return inside try leaves the whole method, so a null source changes nothing.
                if (_geoDataService == null)
                    return;
                // Current models are disposed only when there are more than one; any exception in
                // this copy block is swallowed and the settings below are still copied.
                if (DataTest.Count > 1)
                {
                    for (int i = 0; i < DataTest.Count; i++)
                        DataTest[i].Dispose();
                }
                DataTest.Clear();
                //Inserting the layers
                if (_geoDataService.DataTest != null && _geoDataService.DataTest.Count > 0)
                {
                    var sourceData = _geoDataService.DataTest;
                    // The same model objects are added, not copies, so both services share them;
                    // each Add raises DataInCollectionChanged.
                    for (int i = 0; i < sourceData.Count - 1; i++)
                        DataTest.Add(sourceData[i]);
                    DataTest.Add(sourceData.Last());

                    //linking the previous selected models
                    DataTest[0].SetNewPreviousModel(null);
                    // The chain is rebuilt in collection order: the first item gets no previous
                    // model and each later one the item before it. Because the objects are shared,
                    // the source's items are relinked too.
                    for (int n = 1; n < sourceData.Count; n++)
                        DataTest[n].SetNewPreviousModel(DataTest[n - 1]);
                }
            }
            catch
            {

            }
            // Copied after the layers so it replaces the list rebuilt by each Add.
            strataList.Clear();
            foreach (var item in _geoDataService.strataList)
                strataList.Add(item);
            OnPropertyChanged("StrataList");
            IsWaterPresent = _geoDataService.isWaterPresent;
            ParametersEnabled = DataTest.Count > 1;
            suppressWaterMessage = true;
            WaterLevel = _geoDataService.waterLevel;
            // Written to fields so no InterpolationLevel notification fires before the flag below
            // is set.
            interpolationLevelDefinied = _geoDataService.interpolationLevelDefinied;
            interpolationLevelCalculated = _geoDataService.interpolationLevelCalculated;
            IsInterpolationDefinedByUser = _geoDataService.isInterpolationDefinedByUser;
            // Written to the field, not the property, because its setter would rebuild strataList
            // and overwrite the copy; iloscOsiadajacych likewise skips its setter's negative
            // mapping and notification.
            iloscOsiadajacychChecked = _geoDataService.iloscOsiadajacychChecked;
            OnPropertyChanged("IloscOsiadajacychChecked");
            iloscOsiadajacych = _geoDataService.iloscOsiadajacych;
            // Raised again because the setter raises nothing when the copied level equals the
            // current one.
            OnPropertyChanged("WaterLevel");
            suppressWaterMessage = false;
        }

        //Invoker for PropertyChanged event
        public void OnPropertyChanged(string propertyName)
        {
            // Raises only when at least one handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public Type GetServiceType()
        {
            // Returns the runtime type, so a subclass reports itself rather than GeoDataService.
            return GetType();
        }
    }
}
