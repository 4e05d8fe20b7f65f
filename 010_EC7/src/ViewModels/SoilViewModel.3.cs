/*
 * Extends the soil view model with foundation design inputs and saves and restores the soil
 * profile as bytes. Each setter stores its value and raises "HasChanged", and the design inputs
 * also call Subscribe, which raises DataChanged. FormationLevel sets FormationScale, which moves
 * the bottom layer boundary and Data.MinimumScale. GetData serializes Data, and SetData
 * deserializes such bytes, fills or overwrites the layers from a SoilModel, copies the result into
 * Data and then fixes the heights of the bottom layers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using EC7.Models;
using EC7.Properties;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using System;
using System.Collections.ObjectModel;

namespace EC7.ViewModels
{
    public class SoilViewModel : GeoSoilViewModel
    {
        #region For data changed

        /// <summary>
        /// Raised with this view model as sender and an empty EventArgs whenever a design input
        /// changes.
        /// </summary>
        public event EventHandler DataChanged;
        /// <summary>
        /// The null check makes the call a no-op when nobody has subscribed.
        /// </summary>
        private void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }
        /// <summary>
        /// Has the PropertyChangedEventHandler signature so it can be attached as a handler; the
        /// setters below call it directly with nulls, which it ignores.
        /// </summary>
        private void Subscribe(object sender, PropertyChangedEventArgs e)
        {
            OnDataChanged();
        }

        #endregion
        #region Dictionary

        /// <summary>
        /// Builds a new two-entry dictionary on every read, pairing each settlement type with its
        /// localized text from Resources.
        /// </summary>
        public Dictionary<ESettlementType, string> SettlementList
        {
            get
            {
                var result = new Dictionary<ESettlementType, string>();
                result.Add(ESettlementType.LessYear, Resources.SoilLessOne);
                result.Add(ESettlementType.MoreYear, Resources.SoilMoreOne);
                return result;
            }
        }

        /// <summary>
        /// Like SettlementList, this is rebuilt on each read and pairs each cast type with its
        /// localized text.
        /// </summary>
        public Dictionary<ECastType, string> CastTypeList
        {
            get
            {
                var result = new Dictionary<ECastType, string>();
                result.Add(ECastType.CastInSitu, Resources.SoilCast);
                result.Add(ECastType.PreCast, Resources.SoilPreCast);
                return result;
            }
        }

        #endregion
        #region Easy Field

        /// <summary>
        /// Backing fields for the properties below; settl backs Sallow and settl2 backs Sdiff.
        /// </summary>
        private double formationLevel;
        private double formationScale;
        private bool isWl;
        private bool isQmax;
        private double qmax;
        private double settl;
        private double settl2;
        private ECastType castType;
        private ESettlementType settlementType;

        public double FormationLevel
        {
            get { return formationLevel; }
            set
            {
                formationLevel = value;
                // The scale is the depth magnitude plus one, so a level of -2.5 gives a scale of
                // 3.5.
                FormationScale = Math.Abs(value) + 1;
                base.OnPropertyChanged("HasChanged");
            }
        }

        public double FormationScale
        {
            get { return formationScale; }
            set
            {
                // Needs at least two entries. If the entry before the last lies no deeper than the
                // new scale, it is moved down to it: with Z = -3 and value 3.5, Z becomes -3.5,
                // while Z = -5 is left alone. Any exception here is caught and ignored, so the
                // scale is still stored.
                if (DataTest.Count > 1)
                {
                    try
                    {
                        if (Math.Abs(DataTest.Last().GetPreviousModel().Z) <= Math.Abs(value))
                            DataTest.Last().GetPreviousModel().Z = -value;
                    }
                    catch
                    {
                    }
                }

                formationScale = value;
                base.OnPropertyChanged("HasChanged");
                // Keeps the profile's minimum scale in step with the formation scale.
                Data.MinimumScale = value;
            }
        }

        public bool IsWl
        {
            get { return this.isWl; }
            set
            {
                this.isWl = value;
                // Mirrors the flag into the base water setting. Like FormationLevel, this setter
                // does not raise DataChanged.
                base.IsWaterPresent = value;
                base.OnPropertyChanged("HasChanged");
            }
        }

        public bool IsQmax
        {
            get { return this.isQmax; }
            set
            {
                this.isQmax = value;
                base.OnPropertyChanged("HasChanged");
                // Raises DataChanged after the HasChanged notification, as the other design-input
                // setters below also do.
                Subscribe(null, null);
            }
        }

        public double Qmax
        {
            get { return qmax; }
            set
            {
                qmax = value;
                base.OnPropertyChanged("HasChanged");
                Subscribe(null, null);
            }
        }

        public double Sallow
        {
            get { return this.settl; }
            set
            {
                this.settl = value;
                base.OnPropertyChanged("HasChanged");
                Subscribe(null, null);
            }
        }

        public double Sdiff
        {
            get { return this.settl2; }
            set
            {
                this.settl2 = value;
                base.OnPropertyChanged("HasChanged");
                Subscribe(null, null);
            }
        }

        public ECastType CastType
        {
            get { return castType; }
            set
            {
                castType = value;
                base.OnPropertyChanged("HasChanged");
                Subscribe(null, null);
            }
        }

        public ESettlementType SettlementType
        {
            get { return settlementType; }
            set
            {
                settlementType = value;
                base.OnPropertyChanged("HasChanged");
                Subscribe(null, null);
            }
        }

        #endregion

        /// <summary>
        /// Stamps the current database language on Data before serializing, so SetData can compare
        /// it when the bytes are loaded again.
        /// </summary>
        public byte[] GetData()
        {
            byte[] serializedData;
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
                bf.Serialize(ms, Data);
                serializedData = ms.ToArray();
            }
            return serializedData;
        }

        public void Refresh()
        {
            // Re-raises change notifications for the foot-type and method flags without changing
            // any values, so bound views read them again.
            base.OnPropertyChanged("IsSingleSpreadFoot");
            base.OnPropertyChanged("IsLineFoot");
            base.OnPropertyChanged("IsCircleFoot");
            base.OnPropertyChanged("IsTPalFoot");
            base.OnPropertyChanged("IsDefaultMethodB");
        }

        /// <summary>
        /// Expects bytes produced by GetData. The layers of model are written over the deserialized
        /// profile before it is copied into Data.
        /// </summary>
        public void SetData(byte[] data, SoilModel model)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                stream.Position = 0;
                Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
                // GeoDataServiceBinder is used to resolve the serialized types during
                // deserialization.
                var tmp = (GeoDataService)new BinaryFormatter { Binder = new GeoDataServiceBinder() }.Deserialize(stream);
                // Data saved without a language is treated as the current language. If the
                // languages still differ, the method returns without changing anything.
                if (tmp.DatabaseLanguage == LocalizationNameEnum.Unknown)
                    tmp.DatabaseLanguage = Data.DatabaseLanguage;
                if (tmp.DatabaseLanguage == Data.DatabaseLanguage)
                {
                    // With no stored layers, one entry is built per model layer from its geometry
                    // and strength values, using a fixed colour.
                    if (tmp.GetCollection() == null)
                    {
                        tmp.DataTestCollection = new ObservableCollection<GeoSoilDataModel>();
                        foreach (var layer in model.CollectionSoilLayer)
                        {
                            var data1 = new GeoSoilDataModel(null);
                            data1.H = layer.H;
                            data1.Z = layer.Z;
                            data1.Ztop = layer.ZUpLevel;
                            data1.G_C = layer.c;
                            data1.G_Cu = layer.cu;
                            data1.G_GammaS = layer.Y_s;
                            data1.G_GammaD = layer.Y_d;
                            data1.G_Mo = layer.Moi;
                            data1.G_M = layer.Mi;
                            data1.G_FiU = layer.fi;
                            data1.G_FiU = layer.ficvk;
                            data1.G_IsCohesive = layer.IsCohesion;
                            data1.G_Name = layer.Name;
                            data1.G_Color = 12015903;
                            tmp.DataTestCollection.Add(data1);
                        }
                        tmp.RefreshStrataList();
                    }

                    // Runs only when the model has no more layers than the profile. The first N
                    // entries take the model's values and are renumbered from 1, while any extra
                    // entries keep theirs. If the model has more layers, nothing is overwritten.
                    if (model.CollectionSoilLayer.Count <= tmp.DataTestCollection.Count)
                    {
                        for (int i = 0; i < model.CollectionSoilLayer.Count; i++)
                        {
                            tmp.DataTestCollection[i].H = model.CollectionSoilLayer[i].H;
                            tmp.DataTestCollection[i].Z = model.CollectionSoilLayer[i].Z;
                            tmp.DataTestCollection[i].Ztop = model.CollectionSoilLayer[i].ZUpLevel;
                            tmp.DataTestCollection[i].G_C = model.CollectionSoilLayer[i].c;
                            tmp.DataTestCollection[i].G_Cu = model.CollectionSoilLayer[i].cu;
                            tmp.DataTestCollection[i].G_GammaS = model.CollectionSoilLayer[i].Y_s;
                            tmp.DataTestCollection[i].G_GammaD = model.CollectionSoilLayer[i].Y_d;
                            tmp.DataTestCollection[i].G_Mo = model.CollectionSoilLayer[i].Moi;
                            tmp.DataTestCollection[i].G_M = model.CollectionSoilLayer[i].Mi;
                            tmp.DataTestCollection[i].G_FiU = model.CollectionSoilLayer[i].fi;
                            tmp.DataTestCollection[i].G_FiU = model.CollectionSoilLayer[i].ficvk;
                            tmp.DataTestCollection[i].G_IsCohesive = model.CollectionSoilLayer[i].IsCohesion;
                            tmp.DataTestCollection[i].G_Name = model.CollectionSoilLayer[i].Name;
                            tmp.DataTestCollection[i].G_Id = (i + 1);
                        }
                        tmp.RefreshStrataList();
                    }
                    
                    // Stops before touching Data if there is still no layer collection.
                    if (tmp.GetCollection() == null)
                        return;

                    IsDrawingDisabled = false;
                    // Re-enables drawing, then copies the loaded profile into the live Data.
                    Data.CopySelected(tmp);

                    OnPropertyChanged("IsDesign");
                    OnPropertyChanged("IsProfiles");
                    OnPropertyChanged("IsSingleSpreadFoot");
                    // Method B is selected when the first layer's calculation method text equals
                    // Resources.eur_7.
                    IsCurrentMethodB = tmp.GetCollection()[0].G_CalcMet == Resources.eur_7;

                    if (DataTest.Count() > 1)
                        DataTest.Last().GetPreviousModel().IsLastLayer = true;

                    // The entry before the last is marked as the last layer.
                    if (DataTest.Last().GetPreviousModel() != null)
                    {
                        DataTest.Last().GetPreviousModel().IsLastLayer = true;
                        // With three or more entries, that layer's height reaches down to
                        // ProfileScale. If ProfileScale is 10 and the layer above has Z = -4, H
                        // becomes 6. If that Z is at or below -10, H becomes 1. With exactly two
                        // entries, the first one's height is set to ProfileScale.
                        if (DataTest.Count > 2)
                            DataTest.Last().GetPreviousModel().H = (-GeoSoilDataModel.ProfileScale < DataTest.Last().GetPreviousModel().GetPreviousModel().Z) ? GeoSoilDataModel.ProfileScale + DataTest.Last().GetPreviousModel().GetPreviousModel().Z : 1;
                        else if (DataTest.Count > 1)
                            DataTest[0].H = GeoSoilDataModel.ProfileScale;
                    }
                }
            }
        }
    }
}
