/*
 * Keeps a soil model and a soil profile editor in step: loading copies the model's settings and
 * soil data into the editor, and each DataChanged event from the editor copies everything back,
 * rebuilding the model's layer list from the editor's rows. The constructor subscribes to the
 * editor first and then loads the model. The static isSaveNeeded flag gates the write-back: it
 * stays false while the editor is being filled, so a DataChanged raised mid-load does not write
 * half-loaded values into the model.
 */
using EC7.Models;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace EC7.ViewModels
{
    public class SoilParametersViewModel : BaseViewModel
    {
        SoilModel soilModel;

        /// <summary>
        /// The soil page of the model, edited in the program's shared soil profile editor.
        /// </summary>
        public SoilParametersViewModel(SoilModel soilModel)
            : this(soilModel, App.SoilViewModel)
        {
        }

        /// <summary>
        /// The soil model shown in the given soil profile editor; edits go back to the model.
        /// </summary>
        public SoilParametersViewModel(SoilModel soilModel, SoilViewModel soilViewModel)
        {
            this.soilModel = soilModel;
            this.soilViewModel = soilViewModel;
            this.soilViewModel.DataChanged += SoilViewModel_DataChanged;
            // With a null model the editor is subscribed but not filled.
            if (soilModel != null)
            {
                SoilModelToViewModel();
            }
        }

        /// <summary>
        /// Moves the subscription from the current editor to App.SoilViewModel, so the old editor's
        /// changes stop reaching this model. It does not copy the model into the new editor; call
        /// UpdateModel for that.
        /// </summary>
        public void ChangeSoilViewModel()
        {
            this.SoilViewModel.DataChanged -= SoilViewModel_DataChanged;

            soilViewModel = App.SoilViewModel;

            this.SoilViewModel.DataChanged += SoilViewModel_DataChanged;
        }

        private void SoilViewModel_DataChanged(object sender, EventArgs e)
        {
            // Skips the write-back while a load is in progress or after loading a model without
            // soil data.
            if (!isSaveNeeded)
            {
                return;
            }

            SoilViewModelToModel();
        }

        SoilViewModel soilViewModel;
        public SoilViewModel SoilViewModel
        {
            get { return soilViewModel; }
            set { soilViewModel = value; OnPropertyChanged("SoilViewModel"); }
        }

        public void UpdateModel()
        {
            SoilModelToViewModel();
        }

        void SoilModelToViewModel()
        {
            isSaveNeeded = false;

            SoilViewModel.IsQmax = soilModel.IsQmax;
            SoilViewModel.Qmax = soilModel.Qmax;
            SoilViewModel.IsWl = soilModel.IsWaterLevel_z;
            SoilViewModel.FormationLevel = soilModel.FormationLevel_z;
            SoilViewModel.Sallow = soilModel.Sallow;
            SoilViewModel.Sdiff = soilModel.SettlementDifferential;
            SoilViewModel.CastType = soilModel.eCastType;
            SoilViewModel.SettlementType = soilModel.eSettlementType;
            SoilViewModel.WaterLevel = soilModel.WaterLevel_z;

            // A soil model without soil data is not filled, and edits are not saved into it; a new
            // element's soil model has its soil data (ElementModel).
            if (soilModel.GeoData == null)
            {
                return;
            }

            SoilViewModel.SetData(soilModel.GeoData, soilModel);
            SoilViewModel.Refresh();
            // The scale leaves room below the formation level: a level of -2 gives a scale of 5.
            SoilViewModel.FormationScale = Math.Abs(SoilViewModel.FormationLevel) + 3;

            isSaveNeeded = true;
        }

        void SoilViewModelToModel()
        {
            // The flag is cleared around this setter so that a DataChanged raised by it does not
            // re-enter this method.
            isSaveNeeded = false;

            this.SoilViewModel.FormationScale = Math.Abs(this.SoilViewModel.FormationLevel) + 3;

            isSaveNeeded = true;

            soilModel.IsQmax = SoilViewModel.IsQmax;
            soilModel.Qmax = SoilViewModel.Qmax;
            soilModel.WaterLevel_z = SoilViewModel.WaterLevel;
            soilModel.IsWaterLevel_z = SoilViewModel.IsWl;
            soilModel.FormationLevel_z = SoilViewModel.FormationLevel;
            soilModel.Sallow = SoilViewModel.Sallow;
            soilModel.SettlementDifferential = SoilViewModel.Sdiff;
            soilModel.eCastType = SoilViewModel.CastType;
            soilModel.eSettlementType = SoilViewModel.SettlementType;
            // The soil data is stored before the layers are rebuilt from the editor's rows.
            soilModel.GeoData = SoilViewModel.GetData();

            if (soilModel.CollectionSoilLayer == null)
            {
                soilModel.CollectionSoilLayer = new ObservableCollection<EC7.Models.SoilLayer>();
            }

            // The list is rebuilt from scratch on each save, so layers never pile up as duplicates
            // across saves.
            soilModel.CollectionSoilLayer.Clear();

            foreach (var soilData in this.SoilViewModel.DataTest)
            {
                // Rows whose id contains this marker never become model layers.
                if (soilData.G_IdString.Contains("ExcludedIdMarker"))
                {
                    continue;
                }

                EC7.Models.SoilLayer soilLayer = new EC7.Models.SoilLayer();

                soilLayer.H = soilData.H;
                soilLayer.Z = soilData.Z;

                // The top of the layer is its base plus its thickness: Z = -3 and H = 2 give -1.
                soilLayer.ZUpLevel = soilLayer.Z + soilLayer.H;

                soilLayer.c = soilData.G_C;
                soilLayer.cu = soilData.G_Cu;
                soilLayer.Y_s = soilData.G_GammaS;
                soilLayer.Y_d = soilData.G_GammaD;
                soilLayer.Moi = soilData.G_Mo;
                soilLayer.Mi = soilData.G_M;

                // The editor holds the angle in radians, and only fi_deg is converted: 0.5236
                // gives about 30. fi and ficvk keep the radian value.
                soilLayer.fi_deg = soilData.G_FiU * 180 / Math.PI;
                soilLayer.fi = soilData.G_FiU;
                soilLayer.ficvk = soilData.G_FiU;

                soilLayer.IsCohesion = soilData.G_IsCohesive;
                soilLayer.Name = soilData.G_Name;

                soilModel.CollectionSoilLayer.Add(soilLayer);
            }

            // Every layer with a NaN weight (a cell that did not parse) or no name (the blank row kept
            // for the next layer) is removed.
            foreach (EC7.Models.SoilLayer soilLayerToRemove in soilModel.CollectionSoilLayer.Where(layer => double.IsNaN(layer.Y_ewIndex(0)) || layer.Name == null).ToList())
            {
                soilModel.CollectionSoilLayer.Remove(soilLayerToRemove);
            }
        }

        /// <summary>
        /// The flag is static, so it is shared by every instance; loading one model also pauses
        /// saving for all the others until that load finishes.
        /// </summary>
        public static bool isSaveNeeded = false;
    }
}
