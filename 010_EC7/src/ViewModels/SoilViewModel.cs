/*
 * Exposes a soil profile, held as a GeoDataService, to the views together with foundation and
 * settlement inputs: formation level and scale, water level, Qmax, allowed settlements, cast type
 * and settlement type. Every property change of the view model or of the service is passed on as a
 * DataChanged event. GetData and SetData convert the service to and from a BinaryFormatter byte
 * array. SetData also merges the layers of a SoilModel into the loaded rows, copies the result
 * into Data and resets the layer before the last so the profile reaches the display scale.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using EC7.Models;
using EC7.Properties;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilProfile;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    /// <summary>
    /// View model over the inherited Data and DataTest. The data layers of the service are the rows
    /// of DataTest, and the fields below hold the foundation inputs kept beside those layers.
    /// </summary>
    public class SoilViewModel : GeoSoilViewModel
    {

        #region Fields

        private double _formationLevel;
        /// <summary>
        /// Derived value: FormationLevel sets it to |level| + 1, and FormationScale also gives it
        /// to Data.MinimumScale.
        /// </summary>
        private double _formationScale;
        private bool _isWL;
        private bool _isQmax;
        private double _qmax;
        private double _sallow;
        private double _sdiff;
        private ECastType _castType;
        private ESettlementType _settlementType;

        #endregion

        #region Constructor

        /// <summary>
        /// The soil profile over the given soil data, its rows (DataTest) the service's layers; any
        /// change of the view model or of a layer (after the soil picks that ChangeSoils makes) is
        /// reported as DataChanged.
        /// </summary>
        public SoilViewModel(GeoDataService dataService)
        {
            // The service is stored and the collections are built before either handler is
            // attached, so property changes raised during this setup produce no DataChanged.
            DataModel = dataService;
            SetCollections();
            PropertyChanged += SoilViewModelPropertyChanged;
            dataService.PropertyChanged += SoilViewModelPropertyChanged;
        }

        #endregion

        #region Events

        /// <summary>
        /// Declared with new, so it hides the base event: code that subscribes through a
        /// GeoSoilViewModel reference gets the base event, not this one.
        /// </summary>
        public new event EventHandler DataChanged;

        private void OnDataChanged()
        {
            if (DataChanged == null) return;
            DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// Every change, whatever the property name and whichever of the two sources raises it,
        /// becomes one DataChanged. The setters below that call OnDataChanged as well therefore
        /// raise it twice.
        /// </summary>
        private void SoilViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnDataChanged();
        }

        #endregion

        #region Properties

        /// <summary>
        /// A new dictionary is built on each get, mapping each settlement type to its localized
        /// label for display.
        /// </summary>
        public Dictionary<ESettlementType, string> SettlementList
        {
            get
            {
                var dic = new Dictionary<ESettlementType, string>();
                dic.Add(ESettlementType.LessYear, Resources.SoilLessOne);
                dic.Add(ESettlementType.MoreYear, Resources.SoilMoreOne);
                return dic;
            }
        }

        /// <summary>
        /// A new dictionary is built on each get, mapping each cast type to its localized label.
        /// </summary>
        public Dictionary<ECastType, string> CastTypeList
        {
            get
            {
                var dic = new Dictionary<ECastType, string>();
                dic.Add(ECastType.CastInSitu, Resources.SoilCast);
                dic.Add(ECastType.PreCast, Resources.SoilPreCast);
                return dic;
            }
        }

        public double FormationLevel
        {
            get { return _formationLevel; }
            set
            {
                _formationLevel = value;
                // Scale is the depth of the formation plus one unit of margin. For example, a
                // level of -2.5 gives a scale of 3.5.
                FormationScale = Math.Abs(value) + 1;
                OnPropertyChanged("FormationLevel");
            }
        }

        /// <summary>
        /// Max display in Y
        /// </summary>
        public double FormationScale
        {
            get { return _formationScale; }
            set
            {
                //Update last Layer
                if (DataTest.Count > 1)
                {
                    try
                    {
                        // With more than one row, the layer before the last row is moved down to
                        // -value only if it is not already deeper. For example, Z = -2 with a
                        // scale of 3.5 becomes -3.5, while Z = -5 stays. Any exception from this
                        // lookup is caught, so the scale is still stored.
                        if (Math.Abs(DataTest.Last().GetPreviousModel().Z) <= Math.Abs(value))
                            DataTest.Last().GetPreviousModel().Z = -value;
                    }
                    catch { }
                }
                //Update current value
                _formationScale = value;

                // The scale is then passed to Data.MinimumScale, after the notification.
                OnPropertyChanged("FormationScale");
                //Update last size lawer
                Data.MinimumScale = value;
            }
        }

        public bool IsWl
        {
            get { return _isWL; }
            set
            {
                _isWL = value;
                // Also writes the base flag, so water presence in the profile follows this
                // checkbox.
                base.IsWaterPresent = value;
                OnPropertyChanged("IsWl");
            }
        }

        public bool IsQmax
        {
            get { return _isQmax; }
            set
            {
                _isQmax = value;
                OnPropertyChanged("IsQmax");
                // Raised explicitly in addition to the PropertyChanged handler.
                OnDataChanged();
            }
        }

        public double Qmax
        {
            get { return _qmax; }
            set
            {
                _qmax = value;
                OnPropertyChanged("Qmax");
                OnDataChanged();
            }
        }

        public double Sallow
        {
            get { return _sallow; }
            set
            {
                _sallow = value;
                OnPropertyChanged("Sallow");
                OnDataChanged();
            }
        }

        /// <summary>
        /// Gets or sets the S differential.
        /// </summary>
        /// <value>The S differential.</value>
        public double Sdiff
        {
            get { return _sdiff; }
            set
            {
                _sdiff = value;
                OnPropertyChanged("Sdiff");
                OnDataChanged();
            }
        }

        public ECastType CastType
        {
            get { return _castType; }
            set
            {
                _castType = value;
                OnPropertyChanged("CastType");
                OnDataChanged();
            }
        }

        public ESettlementType SettlementType
        {
            get { return _settlementType; }
            set
            {
                _settlementType = value;
                OnPropertyChanged("SettlementType");
                OnDataChanged();
            }
        }

        #endregion

        #region Methode

        /// <summary>
        /// Return binary data
        /// </summary>
        public byte[] GetData()
        {
            // If serialization throws, the exception propagates after the stream is disposed, and
            // nothing is returned.
            var data = new byte[] {};
            BinaryFormatter bf = null;
            MemoryStream ms = null;
            try
            {
                bf = new BinaryFormatter();
                ms = new MemoryStream();
                // The current database language is stamped on Data before writing, so each stored
                // array carries the language that SetData compares on load.
                Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
                bf.Serialize(ms, Data);
                // ToArray copies the stream contents, so the array stays valid after the stream is
                // disposed.
                data = ms.ToArray();
            }
            finally
            {
                if (ms != null) ms.Dispose();
            }
            return data;
        }

        public void Refresh()
        {
            // Each notification also reaches SoilViewModelPropertyChanged, so one DataChanged is
            // raised per name.
            OnPropertyChanged("Data");
            OnPropertyChanged("DataTest");
            OnPropertyChanged("FormationLevel");
            OnPropertyChanged("FormationScale");
            OnPropertyChanged("DataTest");
        }

        /// <summary>
        /// Load binary data
        /// </summary>
        public void SetData(byte[] data, SoilModel model)
        {
            BinaryFormatter bf = null;
            MemoryStream ms = null;
            try
            {
                // The Binder decides which types the type names in the stream resolve to during
                // deserialization.
                bf = new BinaryFormatter { Binder = new GeoDataServiceBinder() };
                ms = new MemoryStream(data);
                ms.Position = 0;

                Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
                // If the stream holds another type, the cast throws and Data is left unchanged.
                var localGeoDataService = (GeoDataService)bf.Deserialize(ms);
                // Data saved without a language takes the current language, so it passes the check
                // below.
                if (localGeoDataService.DatabaseLanguage == LocalizationNameEnum.None)
                    localGeoDataService.DatabaseLanguage = Data.DatabaseLanguage;
                // When the languages differ, the whole load is skipped and Data keeps its previous
                // content.
                if (localGeoDataService.DatabaseLanguage == Data.DatabaseLanguage)
                {
                    var geoData = localGeoDataService;
                    //In case of empty data
                    if (geoData.GetCollection() == null)
                    {
                        geoData.DataTestCollection = new ObservableCollection<GeoSoilDataModel>();
                        foreach (var layer in model.CollectionSoilLayer)
                        {
                            var geo = new GeoSoilDataModel((GeoSoilDataModel)null);
                            geo.H = layer.H;
                            geo.Z = layer.Z;
                            geo.Ztop = layer.ZUpLevel;
                            geo.G_C = layer.c;
                            geo.G_Cu = layer.cu;
                            geo.G_GammaS = layer.Y_s;
                            geo.G_GammaD = layer.Y_d;
                            geo.G_Mo = layer.Moi;
                            geo.G_M = layer.Mi;
                            geo.G_FiU = layer.fi;
                            geo.G_FiU = layer.ficvk;
                            geo.G_IsCohesive = layer.IsCohesion;
                            geo.G_Name = layer.Name;
                            geo.G_Color = 0x00B7591F;
                            geoData.DataTestCollection.Add(geo);
                        }
                        geoData.RefreshStrataList();
                    }

                    //In case of not empty data
                    if (model.CollectionSoilLayer.Count <= geoData.DataTestCollection.Count)
                    {
                        for (var i = 0; i < model.CollectionSoilLayer.Count; i++)
                        {
                            geoData.DataTestCollection[i].H = model.CollectionSoilLayer[i].H;
                            geoData.DataTestCollection[i].Z = model.CollectionSoilLayer[i].Z;
                            geoData.DataTestCollection[i].Ztop = model.CollectionSoilLayer[i].ZUpLevel;
                            geoData.DataTestCollection[i].G_C = model.CollectionSoilLayer[i].c;
                            geoData.DataTestCollection[i].G_Cu = model.CollectionSoilLayer[i].cu;
                            geoData.DataTestCollection[i].G_GammaS = model.CollectionSoilLayer[i].Y_s;
                            geoData.DataTestCollection[i].G_GammaD = model.CollectionSoilLayer[i].Y_d;
                            geoData.DataTestCollection[i].G_Mo = model.CollectionSoilLayer[i].Moi;
                            geoData.DataTestCollection[i].G_M = model.CollectionSoilLayer[i].Mi;
                            geoData.DataTestCollection[i].G_FiU = model.CollectionSoilLayer[i].fi;
                            geoData.DataTestCollection[i].G_FiU = model.CollectionSoilLayer[i].ficvk;
                            geoData.DataTestCollection[i].G_IsCohesive = model.CollectionSoilLayer[i].IsCohesion;
                            geoData.DataTestCollection[i].G_Name = model.CollectionSoilLayer[i].Name;
                            geoData.DataTestCollection[i].G_Id = i + 1;
                        }
                        geoData.RefreshStrataList();
                    }

                    //Check null
                    if (geoData.GetCollection() == null) return;

                    IsDrawingDisabled = false;

                    // The loaded service is copied into the existing Data, and the following
                    // notifications make the bindings read it again.
                    Data.CopySelected(geoData);
                    OnPropertyChanged("Data");
                    OnPropertyChanged("DataTest");
                    OnPropertyChanged("FormationLevel");
                    // Equals(object, object) compares the first row's method with "B", so a null
                    // method gives false.
                    IsCurrentMethodB = Equals(geoData.GetCollection()[0].G_CalcMet, "B");
                    if (DataTest.Count > 1)
                        DataTest.Last().GetPreviousModel().IsLastLayer = true;
                    // The row before the last is marked as the last layer, and its thickness is
                    // reset so the profile spans ProfileScale.
                    if (DataTest.Last().GetPreviousModel() != null)
                    {
                        DataTest.Last().GetPreviousModel().IsLastLayer = true;
                        if (DataTest.Count > 2)
                        {
                            // H is ProfileScale plus the Z of the row above it, when that Z is
                            // above -ProfileScale, and 1 otherwise. For example, a ProfileScale of
                            // 10 and Z = -4 give H = 6, while Z = -12 gives H = 1.
                            DataTest.Last().GetPreviousModel().H = -GeoSoilDataModel.ProfileScale < DataTest.Last().GetPreviousModel().GetPreviousModel().Z
                                ? GeoSoilDataModel.ProfileScale + DataTest.Last().GetPreviousModel().GetPreviousModel().Z
                                : 1;
                        }
                        else if (DataTest.Count > 1)
                        {
                            // With exactly two rows, the first row is the one before the last, and
                            // it takes the full ProfileScale as its thickness.
                            DataTest[0].H = GeoSoilDataModel.ProfileScale;
                        }
                    }
                }
            }
            finally
            {
                // The stream is disposed even when deserialization or the cast throws, and the
                // exception still propagates to the caller.
                if (ms != null) ms.Dispose();
            }
        }

        #endregion
    }
}
