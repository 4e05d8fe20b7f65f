using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;


using GeoRobot;

using static EC7.Calculation.Calc;
using EC7.Models;
using EC7.Views;
using EC7.ImportFromARSA;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class LoadsViewModel : BaseViewModel
    {
        #region Public properties

        public bool IsARSAimportWindowActive
        {
            get { return _isARSAimportWindowActive; }
            set { _isARSAimportWindowActive = value; }
        }

        #endregion Public properties

        #region Commands

        #region Delete all Loads
        /// <summary>
        /// Comand delete all loads
        /// </summary>
        private void DeleteAllLoads()
        {
            // Design loads are cleared without asking; the other load kind needs confirmation
            // first.
            if (IsDesignLoads)
            {
                model.DesignLoads.UserLoadsCombination.Clear();
                // After the user combinations are cleared, the default combinations are recomputed
                // so the list is not left empty.
                model.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
                OnPropertyChanged("IsWindowDirty");
            }
            else
            {
                if (MessageBoxResult.OK == MessageBox.Show(Resources.DeleteLoads, Resources.Warning, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation))
                {
                    model.NatureLoads.UserLoadsCombination.Clear();
                    model.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
                    OnPropertyChanged("IsWindowDirty");
                }
            }
        }

        #endregion Delete all Loads

        #region Information about changing VA values

        private void ResetVAValues()
        {
            // Zeroes every value shown for the current load and then refreshes the explanation
            // text bound to them.
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value1 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value2 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value3 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value4 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value5 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value6 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value7 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value8 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value9 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value10 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value11 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value12 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value13 = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value14 = 0.0;
            OnPropertyChanged("VAexplanation");
        }
        #endregion

        #region Import Loads from ARSA

        private void ExecuteImportLoadsFromARSA()
        {
            ImportLoadsFromARSA();
        }

        private void ImportLoadsFromARSA()
        {
            ShowImportLoadsFromARSAWindow();
        }

        private void ShowImportLoadsFromARSAWindow()
        {
            try
            {
                //Check whether ARSA is running
                Process[] processes = Process.GetProcessesByName(ParameterForARSAcommunication.MEKIDBPNHICPAJHOAFEFGBKDCHBEBONKIBDG);
                // An empty process list means the analysis application is not running; throwing
                // here routes to the warning box below instead of opening the import window.
                if (processes.Count() == 0)
                {
                    throw new Exception(Resources.NoCommunicationWithARSA);
                }

                //Establish connection with ARSA model
                using (var robotGeoManager = new RobotGeoManager())
                {
                    if (robotGeoManager != null)
                    {
                        // Only one import window at a time: a second request while one is open
                        // skips creation and just keeps the flag set.
                        if (!IsARSAimportWindowActive)
                        {
                            ImportDesignLoadsFromARSA importDesignLoadsFromARSA = new ImportDesignLoadsFromARSA();

                            _importDesignLoadsFromARSAVM.IsDesignLoad = IsDesignLoads;
                            _importDesignLoadsFromARSAVM.connectionType = _workModel.FoundationModel.eConnectionType;
                            _importDesignLoadsFromARSAVM.WindowTitle = Resources.ImportDesignLoadsFromARSA;
                            importDesignLoadsFromARSA.DataContext = _importDesignLoadsFromARSAVM;
                            // Lets the window's view model close its own window without holding a
                            // reference to the view.
                            _importDesignLoadsFromARSAVM.RequestClose +=
                                (s, h) =>
                                {
                                    importDesignLoadsFromARSA.Close();
                                };
                            // Subscribed on every opening, so each new window adds another handler
                            // to the same view model.
                            _importDesignLoadsFromARSAVM.PutImportedLoadToTabel += OnLoadsImported;
                            _importDesignLoadsFromARSAVM.ImportWindowClosed += (s, h) => OnImportLoadsFromARSAWindowClosed();

                            importDesignLoadsFromARSA.Show();
                        }

                        // Cleared again only by OnImportLoadsFromARSAWindowClosed; if that never
                        // runs, no further import window can be opened.
                        IsARSAimportWindowActive = true;
                    }
                }
            }
            catch (Exception exception)
            {
                // Covers both the not-running case and any failure to connect or build the window;
                // the user sees only the message text.
                MessageBox.Show(exception.Message, Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void OnImportLoadsFromARSAWindowClosed()
        {
            IsARSAimportWindowActive = false;
        }

        public void GetImportedLoads()
        {
            try
            {
                for (int i = 0; i < _importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA.Count; i++)
                {
                    Load currentLoad = _importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA[i];
                    currentLoad.IsUse = (_importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA[i]).IsUse;
                    currentLoad.LimiteState = (_importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA[i]).LimiteState;
                    // Passes the whole imported collection, so the comment for one load can depend
                    // on the other imported loads with the same limit state.
                    currentLoad.Name = MemberGenericName(currentLoad.LimiteState, _importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA, true, currentLoad.Name);

                    // Only loads that pass this check against the current list and load kind are
                    // added.
                    if (CompareModels(currentLoad, this.LoadList, _workModel.FoundationModel.eConnectionType))
                    {
                        this.AddImportedLoad(currentLoad);
                    }
                }
            }
            catch { }
            
            OnPropertyChanged("VAexplanation");
            OnPropertyChanged("IsWindowDirty");
        }

        /// <summary>
        /// Copies the imported load's values into the shared edit fields and then commits them
        /// through the usual add path, so an import behaves like a manual entry.
        /// </summary>
        private void AddImportedLoad(Load loadToAdd)
        {
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Name = loadToAdd.Name;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value1 = loadToAdd.VA;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value5 = loadToAdd.HyA;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value9 = loadToAdd.MxA;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value3 = loadToAdd.HxA;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value7 = loadToAdd.MyA;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.LimitStateNature = loadToAdd.LimiteState;
            // This field is reset to zero rather than taken from the imported load.
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value11 = 0.0;

            AddCurrentLoad(false, true);
        }
        #endregion Import Loads from ARSA
        #endregion Commands
    }
}
