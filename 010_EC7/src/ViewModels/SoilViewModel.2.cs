/*
 * This view model for a soil layer profile extends GeoSoilViewModel with formation level, water
 * presence, a base-resistance limit, settlement limits, cast type and settlement duration. Each
 * setter raises a property-change notification, and some also raise DataChanged. Setting
 * FormationLevel drives FormationScale, which can push the depth of the next-to-last DataTest
 * entry down and updates Data.MinimumScale. GetData serializes Data with BinaryFormatter after
 * stamping it with the current database language. SetData reverses this, fills the deserialized
 * layer collection from a SoilModel and copies the result into Data; Refresh only re-raises
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeoSoilDatabase;
using GeoSoilProfile;
using EC7.Models;
using EC7.Properties;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
namespace EC7.ViewModels
{
    /// <summary>
    /// Представление модели грунтового слоя.
    /// </summary>
    public class SoilViewModel : GeoSoilViewModel
    {
        private double _FormationLevel;
        /// <summary>
        /// Holds Math.Abs(FormationLevel) + 1 when set through FormationLevel, but the
        /// FormationScale setter can also assign it directly.
        /// </summary>
        private double _FormationScale;
        private bool isWl;
        private bool isQmax;
        private double _Qmax;
        private double _Sallow;
        private double _Sdiff;
        private ECastType castType;
        private ESettlementType settlementType;

        /// <summary>
        /// Raised by the setters of IsQmax, Qmax, Sallow, Sdiff, CastType and SettlementType, and
        /// by Data_PropertyChanged; FormationLevel, FormationScale and IsWl do not raise it.
        /// </summary>
        public event EventHandler DataChanged;
        private void OnDataChanged()
        {
            // With no subscribers attached, the event is skipped rather than invoked.
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }
        /// <summary>
        /// Forwards every property change of the sender as DataChanged, whatever property changed.
        /// </summary>
        void Data_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnDataChanged();
        }
        /// <summary>
        /// Список осадок для комбиксбокса.
        /// </summary>
        public Dictionary<ESettlementType, string> SettlementList
        {
            get
            {
                // A new dictionary is built on each read, pairing each enum value with its
                // localized resource text.
                Dictionary<ESettlementType, string> list = new Dictionary<ESettlementType, string>();
                list.Add(ESettlementType.LessYear, EC7.Properties.Resources.SoilLessOne);
                list.Add(ESettlementType.MoreYear, EC7.Properties.Resources.SoilMoreOne);
                return list;
            }
        }
        /// <summary>
        /// Список сваебойностей для комбиксбокса.
        /// </summary>
        public Dictionary<ECastType, string> CastTypeList
        {
            get
            {
                // Built fresh on each read, like SettlementList, with one localized text per cast
                // type.
                Dictionary<ECastType, string> list = new Dictionary<ECastType, string>();
                list.Add(ECastType.CastInSitu, EC7.Properties.Resources.SoilCast);
                list.Add(ECastType.PreCast, EC7.Properties.Resources.SoilPreCast);
                return list;
            }
        }
        /// <summary>
        /// Отметка планировки.
        /// </summary>
        public double FormationLevel
        {
            get
            {
                return _FormationLevel;
            }
            set
            {
                _FormationLevel = value;
                // Example: a level of -2.5 gives a scale of 3.5, and a level of 0 gives 1, so a
                // scale set this way is at least 1. Assigning the property rather than the field
                // runs the FormationScale setter logic as well.
                FormationScale = Math.Abs(value) + 1;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60390));
            }
        }
        public double FormationScale
        {
            get
            {
                return _FormationScale;
            }
            set
            {
                // A next-to-last entry exists only with two or more DataTest entries. If that
                // entry's |Z| is at most the new scale, its Z moves down to -value. For example, Z
                // = -2 with value 3.5 becomes -3.5, while Z = -5 stays unchanged.
                if (DataTest.Count() > 1)
                {
                    // Any exception here, including a NullReferenceException when GetPreviousModel
                    // returns null, is swallowed, and the scale is still stored.
                    try
                    {
                        if (Math.Abs(DataTest.Last().GetPreviousModel().Z) <= Math.Abs(value))
                        {
                            DataTest.Last().GetPreviousModel().Z = -value;
                        }
                    }
                    catch { }
                }
                _FormationScale = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60422));
                // The profile's minimum scale is kept equal to the new scale on every assignment.
                Data.MinimumScale = value;
            }
        }
        public bool IsWl
        {
            get
            {
                return isWl;
            }
            set
            {
                // The chained assignment gives the base IsWaterPresent and the local field the
                // same value.
                IsWaterPresent = isWl = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60454));
            }
        }
        /// <summary>
        /// Максимальное сопротивление под нижним концом опоры в соответствии с 7.4.2.
        /// </summary>
        public bool IsQmax
        {
            get
            {
                return isQmax;
            }
            set
            {
                isQmax = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60466));
                OnDataChanged();
            }
        }
        public double Qmax
        {
            get
            {
                return _Qmax;
            }
            set
            {
                _Qmax = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60482));
                OnDataChanged();
            }
        }
        public double Sallow
        {
            get
            {
                return _Sallow;
            }
            set
            {
                _Sallow = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60494));
                OnDataChanged();
            }
        }
        public double Sdiff
        {
            get
            {
                return _Sdiff;
            }
            set
            {
                _Sdiff = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60510));
                OnDataChanged();
            }
        }
        public ECastType CastType
        {
            get
            {
                return castType;
            }
            set
            {
                castType = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60524));
                OnDataChanged();
            }
        }
        public ESettlementType SettlementType
        {
            get
            {
                return settlementType;
            }
            set
            {
                settlementType = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60544));
                OnDataChanged();
            }
        }
        /// <summary>
        /// Возвращает сериализованные данные.
        /// </summary>
        /// <returns>Сериализованный массив байт.</returns>
        public byte[] GetData()
        {
            byte[] retval;
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                // Writes the current settings language into Data before serializing, so the bytes
                // carry it for the language check in SetData.
                Data.DatabaseLanguage = (GeoSettings.GetThis as GeoSettings).DatabaseLanguage;
                formatter.Serialize(stream, Data);
                // ToArray copies the written bytes out before the stream is disposed.
                retval = stream.ToArray();
            }
            return retval;
        }
        /// <summary>
        /// Обновляет модель слоя.
        /// </summary>
        public void Refresh()
        {
            // Raises five change notifications without changing any value, so bound views re-read
            // those properties.
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60576));
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60628));
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60660));
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60684));
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60720));
        }
        /// <summary>
        /// Устанавливает значение данных для модели.
        /// </summary>
        /// <param name="data">Массив байт.</param>
        public void SetData(byte[] data, SoilModel model)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                // Types in the stream are resolved through GeoDataServiceBinder during
                // deserialization.
                BinaryFormatter formatter = new BinaryFormatter { Binder = new GeoDataServiceBinder() };
                stream.Position = 0;
                // Data takes the current settings language here, and the comparison below uses it.
                Data.DatabaseLanguage = (GeoSettings.GetThis as GeoSettings).DatabaseLanguage;
                GeoSoilProfile.GeoDataService temp = (GeoDataService)formatter.Deserialize(stream);
                // A stream whose language is Undefined is treated as matching the current
                // language.
                if (temp.DatabaseLanguage == LocalizationNameEnum.Undefined)
                    temp.DatabaseLanguage = Data.DatabaseLanguage;
                // If the languages differ, nothing is loaded. Only Data.DatabaseLanguage has been
                // changed at that point.
                if (temp.DatabaseLanguage == Data.DatabaseLanguage)
                {
                    // When the deserialized data has no collection, one layer is built for each
                    // SoilModel layer. These layers get a fixed colour, and their G_Id is assigned
                    // by the loop below.
                    if (temp.GetCollection() == null)
                    {
                        temp.DataTestCollection = new System.Collections.ObjectModel.ObservableCollection<GeoSoilDatabase.DB.GeoSoilDataModel>();
                        foreach (SoilLayer layer in model.CollectionSoilLayer)
                        {
                            GeoSoilDatabase.DB.GeoSoilDataModel newLayer = new GeoSoilDatabase.DB.GeoSoilDataModel(null);
                            newLayer.H = layer.H;
                            newLayer.Z = layer.Z;
                            newLayer.Ztop = layer.ZUpLevel;
                            newLayer.G_C = layer.c;
                            newLayer.G_Cu = layer.cu;
                            newLayer.G_GammaS = layer.Y_s;
                            newLayer.G_GammaD = layer.Y_d;
                            newLayer.G_Mo = layer.Moi;
                            newLayer.G_M = layer.Mi;
                            newLayer.G_FiU = layer.fi;
                            newLayer.G_FiU = layer.ficvk;
                            newLayer.G_IsCohesive = layer.IsCohesion;
                            newLayer.G_Name = layer.Name;
                            newLayer.G_Color = 12015903;
                            temp.DataTestCollection.Add(newLayer);
                        }
                        // Rebuilds the strata list from the newly filled collection.
                        temp.RefreshStrataList();
                    }
                    // Overwrites layers only when the model has no more layers than the
                    // collection. For example, 3 model layers and 5 stored layers overwrite the
                    // first 3 and keep layers 4 and 5 unchanged. If the model has more layers than
                    // the collection, nothing is overwritten.
                    if (model.CollectionSoilLayer.Count <= temp.DataTestCollection.Count)
                    {
                        for (int i = 0; i < model.CollectionSoilLayer.Count; i++)
                        {
                            temp.DataTestCollection[i].H = model.CollectionSoilLayer[i].H;
                            temp.DataTestCollection[i].Z = model.CollectionSoilLayer[i].Z;
                            temp.DataTestCollection[i].Ztop = model.CollectionSoilLayer[i].ZUpLevel;
                            temp.DataTestCollection[i].G_C = model.CollectionSoilLayer[i].c;
                            temp.DataTestCollection[i].G_Cu = model.CollectionSoilLayer[i].cu;
                            temp.DataTestCollection[i].G_GammaS = model.CollectionSoilLayer[i].Y_s;
                            temp.DataTestCollection[i].G_GammaD = model.CollectionSoilLayer[i].Y_d;
                            temp.DataTestCollection[i].G_Mo = model.CollectionSoilLayer[i].Moi;
                            temp.DataTestCollection[i].G_M = model.CollectionSoilLayer[i].Mi;
                            temp.DataTestCollection[i].G_FiU = model.CollectionSoilLayer[i].fi;
                            temp.DataTestCollection[i].G_FiU = model.CollectionSoilLayer[i].ficvk;
                            temp.DataTestCollection[i].G_IsCohesive = model.CollectionSoilLayer[i].IsCohesion;
                            temp.DataTestCollection[i].G_Name = model.CollectionSoilLayer[i].Name;
                            // Ids are one-based in collection order.
                            temp.DataTestCollection[i].G_Id = (i + 1);
                        }
                        temp.RefreshStrataList();
                    }
                    // The result is copied into Data only when a collection is present.
                    if (temp.GetCollection() != null)
                    {
                        IsDrawingDisabled = false;
                        // Data takes its content from the deserialized object through
                        // CopySelected.
                        this.Data.CopySelected(temp);
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60740));
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60792));
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60824));
                        // Reads the first layer's calculation method, so the collection must hold
                        // at least one layer. IsCurrentMethodB is true only when that value equals
                        // the fixed string.
                        IsCurrentMethodB = temp.GetCollection()[0].G_CalcMet == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(60848);
                        // With two or more entries, the next-to-last entry is flagged as the last
                        // layer.
                        if (DataTest.Count > 1)
                        {
                            this.DataTest.Last().GetPreviousModel().IsLastLayer = true;
                        }
                        if (this.DataTest.Last().GetPreviousModel() != null)
                        {
                            this.DataTest.Last().GetPreviousModel().IsLastLayer = true;
                            // With more than two entries, the next-to-last entry's H becomes
                            // ProfileScale plus the Z of the entry before it, when that Z lies
                            // above -ProfileScale, and 1 otherwise. For example, ProfileScale 10
                            // with Z = -4 gives H = 6, and Z = -12 gives H = 1.
                            if (DataTest.Count > 2) { this.DataTest.Last().GetPreviousModel().H = -GeoSoilDatabase.DB.GeoSoilDataModel.ProfileScale < this.DataTest.Last().GetPreviousModel().GetPreviousModel().Z ? (GeoSoilDatabase.DB.GeoSoilDataModel.ProfileScale + DataTest.Last().GetPreviousModel().GetPreviousModel().Z) : 1; }
                            else if (DataTest.Count > 1) { DataTest[0].H = GeoSoilDatabase.DB.GeoSoilDataModel.ProfileScale; }
                        }
                    }
                }
            }
        }
    }
}
