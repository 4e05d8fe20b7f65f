/*
 * Holds an ordered collection of GeoSoilDataModel items together with the display and calculation
 * settings around it, and reports every change through INotifyPropertyChanged so bound views can
 * refresh. The collection's CollectionChanged handler and each item's PropertyChanged handler both
 * lead into OnPropertyChanged, so an item edit is raised again under the item's own property name.
 * Each change to the collection rebuilds the integer strata list and ParametersEnabled, and the
 * IloscOsiadajacych selection is kept in line with that list. CopySelected replaces this
 * instance's items and settings with those of another service, muting the water level warning
 * while it does so.
 */
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilDatabase.Resource;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;

namespace GeoSoilProfile
{
    [ Serializable] 
    public class GeoDataService : IGeoDataService, INotifyPropertyChanged
    {
        /// <summary>
        /// The field: target puts NonSerialized on the delegate field behind the event, so
        /// subscribers are left out of serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Item order matters: CopySelected links each item to the one before it, and the
        /// WaterLevel check reads the item before the last.
        /// </summary>
        ObservableCollection<GeoSoilDataModel> DataTest;
        /// <summary>
        /// Integer choices for IloscOsiadajacych, rebuilt in place by RefreshStrataList and the
        /// IloscOsiadajacychChecked setter; either rebuild leaves at least one entry.
        /// </summary>
        ObservableCollection<int> strataList;

        /// <summary>
        /// OptionalField lets a stream written without this field still deserialize, leaving the
        /// field at the enum's default.
        /// </summary>
        [field: OptionalField()]        
        LocalizationNameEnum databaseLanguage;
        int activeViewer;
        int iloscOsiadajacych;
        double waterLevel;
        double soilsMinScale;
        bool iloscOsiadajacychChecked;
        /// <summary>
        /// InterpolationLevel reads and writes whichever of these two IsInterpolationDefinedByUser
        /// selects, so switching mode keeps the other stored value.
        /// </summary>
        double interpolationLevelDefinied;
        double interpolationLevelCalculated;
        bool parametersEnabled;
        bool isWaterPresent;
        bool isDrawingDisabled;
        bool isInterpolationDefinedByUser;
        bool ocMove;
        /// <summary>
        /// Set only while CopySelected assigns WaterLevel, so copying a low level opens no message
        /// box.
        /// </summary>
        bool suppressWaterMessage;

        public bool ObColl_Move_SLWorkaround
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ocMove;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => ocMove = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoDataService()
        {
            // The handler is attached before any item exists, so the first Add already rebuilds
            // the strata list and ParametersEnabled.
            DataTest = new ObservableCollection<GeoSoilDataModel>();
            DataTest.CollectionChanged += DataInCollectionChanged;
            strataList = new ObservableCollection<int>();
            databaseLanguage = LocalizationNameEnum.en_EN;
            // Fields are set directly rather than through the setters, so construction raises no
            // notification or water level warning.
            waterLevel = -1;
            soilsMinScale = 1;
            this.isDrawingDisabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObservableCollection<GeoSoilDataModel> GetCollection()
        {
            return DataTest;
        }

        public ObservableCollection<GeoSoilDataModel> DataTestCollection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DataTest; }
            // Swapping collections moves the collection handler and every item's PropertyChanged
            // handler from the old instance to the new one, so items of a replaced collection stop
            // forwarding their changes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (DataTest != null)
                {
                    DataTest.CollectionChanged -= DataInCollectionChanged;
                    foreach (GeoSoilDataModel item in DataTest)
                    {
                        item.PropertyChanged -= ItemChangedEvent;
                    }
                }
                DataTest = value;
                if (DataTest != null)
                {
                    DataTest.CollectionChanged += DataInCollectionChanged;
                    foreach (GeoSoilDataModel item in DataTest)
                    {
                        item.PropertyChanged += ItemChangedEvent;
                    }
                    // A Reset carries no OldItems or NewItems, so this call only rebuilds the
                    // strata list and ParametersEnabled and raises the collection notification;
                    // the item handlers were attached in the loop above.
                    DataInCollectionChanged(DataTest, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        /// <summary>
        /// With the box unchecked the list holds only 0; checked, it holds 1 up to DataTest.Count -
        /// 2. Example with four items: start [0], index 1 removes the 0 and adds 1, index 2 finds
        /// no 0 to remove and adds 2, index 3 fails 3 &lt; 3, giving [1, 2]. With two items or
        /// fewer the loop never runs and [0] stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObservableCollection<int> RefreshStrataList()
        {
            if (strataList == null)
            {
                strataList = new ObservableCollection<int>();
            }
            // The old count decides below whether a notification is due; previous keeps the
            // selection to restore after the rebuild.
            int count = strataList.Count;
            int previous = iloscOsiadajacych;
            strataList.Clear();
            strataList.Add(0);
            if (iloscOsiadajacychChecked == true)
            {
                int index = 1;
                while (true)
                {
                    if (!(index < DataTest.Count - 1))
                    {
                        break;
                    }

                    strataList.Remove(0);
                    strataList.Add(index);
                    index++;
                }
            }
            // The field is set to the first entry here without a notification of its own; the
            // selection made before the rebuild is kept below if it is still in the list,
            // otherwise SingleOrDefault gives 0.
            if (strataList[0] != iloscOsiadajacych)
                iloscOsiadajacych = strataList[0];
            // Raised only when the number of entries differs from before the rebuild.
            if (count != strataList.Count)
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2720));
            // Goes through the setter, which notifies only if the result differs from the first
            // entry assigned just above.
            IloscOsiadajacych = strataList.SingleOrDefault(i => i == previous);
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2744));
            return strataList;
        }

        public ObservableCollection<int> StrataList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strataList; }
        }

        public bool IloscOsiadajacychChecked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iloscOsiadajacychChecked; }
            // Same rebuild as RefreshStrataList, but the selection is always reset to the first
            // entry instead of restored.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (iloscOsiadajacychChecked == value)
                {
                    return;
                }
                iloscOsiadajacychChecked = value;

                strataList.Clear();
                strataList.Add(0);
                if (iloscOsiadajacychChecked == true)
                {
                    int i = 1;
                    for (; i < DataTest.Count - 1; i++)
                    {
                        strataList.Remove(0);
                        strataList.Add(i);
                    }
                }

                // Uses the setter, so its notification follows only when the first entry differs
                // from the current selection.
                IloscOsiadajacych = strataList[0];

                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2782));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2834));
            }
        }


        public int ActiveViewerId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return activeViewer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (activeViewer == value)
                {
                    return;
                }
                activeViewer = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2872));

            }
        }

        public double InterpolationLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsInterpolationDefinedByUser ? interpolationLevelDefinied : interpolationLevelCalculated;

            }
            // Writes into the field of the current mode and raises one notification, unless that
            // field already holds the value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (IsInterpolationDefinedByUser)
                {
                    if (interpolationLevelDefinied == value) return;
                    interpolationLevelDefinied = value;
                }
                else
                {
                    if (interpolationLevelCalculated == value) return;
                    interpolationLevelCalculated = value;
                }
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2904));
            }
        }

        public bool IsWaterPresent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isWaterPresent;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (isWaterPresent != value)
                {
                    isWaterPresent = value;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2944));
                }
            }
        }

        public bool IsDrawingDisabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isDrawingDisabled;
            }

            // Unlike the other flags, a change here raises no notification.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (isDrawingDisabled != value)
                {
                    isDrawingDisabled = value;
                }
            }
        }

        public bool IsInterpolationDefinedByUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isInterpolationDefinedByUser;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (isInterpolationDefinedByUser != value)
                {
                    isInterpolationDefinedByUser = value;
                    // A mode change also changes which stored value InterpolationLevel returns,
                    // though neither stored value is written.
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2976));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3036));
                }
            }
        }

        public double MinimumScale
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return soilsMinScale;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (soilsMinScale != value)
                {
                    soilsMinScale = value;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3076));
                }
            }
        }

        /// <summary>
        /// Stored and read without any notification.
        /// </summary>
        int selectedProfile;
        public int SelectedProfile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectedProfile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { selectedProfile = value; }
        }

        public int IloscOsiadajacych
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return iloscOsiadajacych;
            }

            // A negative value is replaced by the first strata entry, or by 0 when the list is
            // empty; setting -1 with strataList [1, 2] stores 1. The notification follows whenever
            // the incoming value differs, even if the replacement equals the old value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (iloscOsiadajacych != value)
                {
                    if ( value < 0)
                    {
                        if (strataList.Count > 0)
                        {
                            iloscOsiadajacych = strataList[0];
                        }
                        else
                        {
                            iloscOsiadajacych = 0;
                        }
                    }
                    else
                    {
                        iloscOsiadajacych = value;
                    }
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3104));
                }
            }
        }

        public double WaterLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return waterLevel; }
            // After storing and notifying, compares the new level with Z of the item before the
            // last; a lower level shows a warning unless suppressWaterMessage is set. Nothing is
            // checked on an empty collection or when the last item has no previous model.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (waterLevel != value)
                {
                    waterLevel = value;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3142));

                    GeoSoilDataModel tmp = DataTest.LastOrDefault();
                    if (tmp != null)
                    {
                        tmp = (GeoSoilDataModel)tmp.GetPreviousModel();
                        if (tmp != null && value < tmp.Z)
                        {
                            if (!suppressWaterMessage)
                            {
                                MessageBox.Show(Strings.WaterLevelTooLow, Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                    }
                }
            }
        }

        public bool ParametersEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return parametersEnabled;
            }
            // Private: set only by the collection handler and CopySelected, true when DataTest
            // holds more than one item.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                if (parametersEnabled != value)
                {
                    parametersEnabled = value;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3166));
                }
            }
        }

        /// <summary>
        /// Stored without notification.
        /// </summary>
        public LocalizationNameEnum DatabaseLanguage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return databaseLanguage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { databaseLanguage = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataInCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RefreshStrataList(); //We need to also refresh strata list if new stratigraphic majeur element appeared
            // Items leaving the collection stop forwarding their changes and added items start.
            if (DataTest != null)
            {
                if (e.OldItems != null)
                {
                    foreach (GeoSoilDataModel item in e.OldItems)
                    {
                        item.PropertyChanged -= ItemChangedEvent;
                    }
                }
                if (e.NewItems != null)
                {
                    foreach (GeoSoilDataModel item in e.NewItems)
                    {
                        item.PropertyChanged += ItemChangedEvent;
                    }
                }
            }
            ParametersEnabled = (DataTest.Count > 1) ? true : false;
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3204));
        }

        /// <summary>
        /// Raises the item's change again with this service as sender, so listeners see the
        /// property name but not which item changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ItemChangedEvent(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopySelected(GeoDataService _geoDataService)
        {
            try
            {
                // First check if reference to selected isn't null, and then check if count is > 0
                if (_geoDataService == null) return;

                // Current items are disposed only when there are more than one; Clear then raises
                // the collection handler.
                if (DataTest.Count > 1)
                {
                    for (int i = 0; i < DataTest.Count; i++)
                    {
                        DataTest[i].Dispose();
                    }
                }
                DataTest.Clear();
                if (_geoDataService.DataTest != null)
                {
                 var   collection = _geoDataService.DataTest;
                    if (collection.Count > 0)
                    {
                        // The source's items are added as the same references, each Add raising
                        // the collection handler and rebuilding the strata list.
                        for (int i = 0; i < collection.Count - 1; i++)
                        {
                            DataTest.Add(collection[i]);
                        }
                        DataTest.Add(collection.Last());
                        // Relinks every item to the one before it in this collection, the first to
                        // none, so GetPreviousModel follows the new order that WaterLevel relies
                        // on.
                        DataTest[0].SetNewPreviousModel(null);
                        for (int i = 1; i < collection.Count; i++)
                        {
                            DataTest[i].SetNewPreviousModel(DataTest[i - 1]);
                        }  
                    }
                }
            
            }
            catch
            {
            }

            // 1. Copy Stratigraphy
            strataList.Clear();
            // The strata list rebuilt during the Adds is replaced by the source's entries in their
            // order.
            foreach (int source_model in _geoDataService.strataList)
            {
                strataList.Add(source_model);
            }
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3242));
            IsWaterPresent = _geoDataService.isWaterPresent;
            ParametersEnabled = (DataTest.Count > 1) ? true : false;

            // Set before WaterLevel so copying the level shows no warning, and cleared at the end.
            suppressWaterMessage = true;

            WaterLevel = _geoDataService.waterLevel;

            // Copied straight into the fields, skipping InterpolationLevel's notification; the
            // mode setter after them notifies only if the mode differs.
            interpolationLevelDefinied = _geoDataService.interpolationLevelDefinied;
            interpolationLevelCalculated = _geoDataService.interpolationLevelCalculated;
            IsInterpolationDefinedByUser = _geoDataService.isInterpolationDefinedByUser;
            // Written to the fields directly, so the checked setter's rebuild and the selection
            // setter's negative-value replacement are both skipped; a notification follows each.
            iloscOsiadajacychChecked = _geoDataService.iloscOsiadajacychChecked;
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3266));
            iloscOsiadajacych = _geoDataService.iloscOsiadajacych;
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3318));

            suppressWaterMessage = false;
        }

        /// <summary>
        /// Raises PropertyChanged with this instance as sender and does nothing when there are no
        /// subscribers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns the runtime type, so a derived class reports its own type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Type GetServiceType()
        {
            return this.GetType();
        }
    }
}
