/*
 * Clears user load combinations, zeroes the load entry form, and imports loads from ARSA into this
 * view model's load list. The import command checks the ARSA link, configures the shared
 * _importDesignLoadsFromARSAVM and shows a non-modal window. IsARSAimportWindowActive is raised
 * after showing the window and cleared when it closes, so repeated commands do not open a second
 * window. GetImportedLoads later reads that shared view model's collection and feeds each accepted
 * load through the _loadEntry buffer into AddCurrentLoad.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;


using GeoRobot;

using static EC7.Calculation.Calc;
using EC7.Commands;
using EC7.Models;
using EC7.Views;
using EC7.ImportFromARSA;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class LoadsViewModel : BaseViewModel
    {
        #region Public properties

        /// <summary>
        /// Set true after an import window is shown and false in its Closed handler;
        /// ShowImportLoadsFromARSAWindow opens a window only while it is false.
        /// </summary>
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
            // IsDesignLoads picks the set: design loads are cleared without asking, nature loads
            // only after the user confirms.
            if (IsDesignLoads)
            {
                model.DesignLoads.UserLoadsCombination.Clear();
                // After the user-entered combinations are cleared, LoadsCombination is rebuilt
                // from the work model and the design cases so the generated combinations remain;
                // the IsWindowDirty notification flags an unsaved change.
                model.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
                OnPropertyChanged("IsWindowDirty");
            }
            else
            {
                // Cancel, or closing the box, leaves the nature loads untouched.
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

        /// <summary>
        /// The reset button of the page: zeroes the values being entered and shows them again.
        /// </summary>
        public ICommand ResetLoadClick
        {
            // The command is built on first read and cached; an empty property name tells bindings
            // that every property changed, so all fields bound to _loadEntry redraw showing the
            // zeroes.
            get { return _InitialiseLoadCommand ?? (_InitialiseLoadCommand = new DelegateCommand(delegate { ResetVAValues(); OnPropertyChanged(string.Empty); })); }
        }

        /// <summary>
        /// Zeroes every force, moment, surcharge and position value of the entry buffer, A and B
        /// alike; Name and the limit state keep their values.
        /// </summary>
        private void ResetVAValues()
        {
            _loadEntry.VA = 0.0;
            _loadEntry.VB = 0.0;
            _loadEntry.HxA = 0.0;
            _loadEntry.HxB = 0.0;
            _loadEntry.HyA = 0.0;
            _loadEntry.HyB = 0.0;
            _loadEntry.MyA = 0.0;
            _loadEntry.MyB = 0.0;
            _loadEntry.MxA = 0.0;
            _loadEntry.MxB = 0.0;
            _loadEntry.qsur = 0.0;
            _loadEntry.XPos = 0.0;
            _loadEntry.YPos = 0.0;
            _loadEntry.ZPos = 0.0;
            OnPropertyChanged("VAexplanation");
        }
        #endregion

        #region Import Loads from ARSA

        /// <summary>
        /// This and the next two methods only forward, ending in ShowImportLoadsFromARSAWindow.
        /// </summary>
        private void ExecuteImportLoadsFromARSA()
        {
            ImportLoadsFromARSA();
        }

        private void ImportLoadsFromARSA()
        {
            ShowImportLoadsFromARSAWindow();
        }

        /// <summary>
        /// The manager sits in a using block, so the link is disposed when this method returns;
        /// Show does not wait for the window to close.
        /// </summary>
        private void ShowImportLoadsFromARSAWindow()
        {
            try
            {
                //Establish connection with ARSA model
                using (var robotGeoManager = new RobotGeoManager())
                {
                    //Check whether ARSA is running: the link answers, as for the rest of GeoRobot.
                    // Without Robot, throwing here routes to the warning box below instead of
                    // opening the import window.
                    if (!robotGeoManager.IsRobotConnected)
                    {
                        throw new Exception(Resources.NoCommunicationWithARSA);
                    }

                    if (robotGeoManager != null)
                    {
                        if (!IsARSAimportWindowActive)
                        {
                            ImportDesignLoadsFromARSA importDesignLoadsFromARSA = new ImportDesignLoadsFromARSA();

                            // The same view model instance serves every window, so its load kind,
                            // connection type and title are refreshed before it becomes the
                            // DataContext.
                            _importDesignLoadsFromARSAVM.IsDesignLoad = IsDesignLoads;
                            _importDesignLoadsFromARSAVM.connectionType = _workModel.FoundationModel.eConnectionType;
                            _importDesignLoadsFromARSAVM.WindowTitle = Resources.ImportDesignLoadsFromARSA;
                            importDesignLoadsFromARSA.DataContext = _importDesignLoadsFromARSAVM;
                            // The lambda is kept in a variable so the Closed handler can remove
                            // this exact delegate, leaving no handler from an earlier window
                            // attached to the shared view model.
                            EventHandler requestClose =
                                (s, h) =>
                                {
                                    importDesignLoadsFromARSA.Close();
                                };
                            _importDesignLoadsFromARSAVM.RequestClose += requestClose;
                            // However the window closes (OK, Cancel or its title-bar button), its
                            // close request goes and another window may be opened.
                            importDesignLoadsFromARSA.Closed +=
                                (s, h) =>
                                {
                                    _importDesignLoadsFromARSAVM.RequestClose -= requestClose;
                                    OnImportLoadsFromARSAWindowClosed();
                                };

                            importDesignLoadsFromARSA.Show();
                        }

                        // Cleared again by OnImportLoadsFromARSAWindowClosed when the window
                        // closes.
                        IsARSAimportWindowActive = true;
                    }
                }
            }
            catch (Exception exception)
            {
                // If the connection check throws, the flag assignment is skipped and stays false,
                // so the command can be tried again.
                MessageBox.Show(exception.Message, Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void OnImportLoadsFromARSAWindowClosed()
        {
            IsARSAimportWindowActive = false;
        }

        /// <summary>
        /// Walks the imported collection in order, renames each load from its limit state and the
        /// collection, and adds it only if CompareModels accepts it against LoadList and the
        /// connection type. An exception ends the loop; loads already added stay, and both
        /// notifications are still raised.
        /// </summary>
        public void GetImportedLoads()
        {
            try
            {
                for (int i = 0; i < _importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA.Count; i++)
                {
                    Load currentLoad = _importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA[i];
                    currentLoad.IsUse = (_importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA[i]).IsUse;
                    currentLoad.LimiteState = (_importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA[i]).LimiteState;
                    currentLoad.Name = MemberGenericName(currentLoad.LimiteState, _importDesignLoadsFromARSAVM.ImportedDesignLoadCollectionFromARSA, true, currentLoad.Name);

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
        /// Fills the entry buffer with the imported name, the A and B values and the limit state,
        /// and sets qsur to 0. XPos, YPos and ZPos are not set, so they keep what the entry form
        /// held. AddCurrentLoad then adds the load from that buffer, and the buffer keeps these
        /// values afterwards.
        /// </summary>
        private void AddImportedLoad(Load loadToAdd)
        {
            _loadEntry.Name = loadToAdd.Name;
            _loadEntry.VA = loadToAdd.VA;
            _loadEntry.HyA = loadToAdd.HyA;
            _loadEntry.MxA = loadToAdd.MxA;
            _loadEntry.HxA = loadToAdd.HxA;
            _loadEntry.MyA = loadToAdd.MyA;
            // The second column's values too, so a two-column pad keeps none of the form's.
            _loadEntry.VB = loadToAdd.VB;
            _loadEntry.HyB = loadToAdd.HyB;
            _loadEntry.MxB = loadToAdd.MxB;
            _loadEntry.HxB = loadToAdd.HxB;
            _loadEntry.MyB = loadToAdd.MyB;
            _loadEntry.LimitStateNature = loadToAdd.LimiteState;
            _loadEntry.qsur = 0.0;

            AddCurrentLoad(false, true);
        }
        #endregion Import Loads from ARSA
        #endregion Commands
    }
}
