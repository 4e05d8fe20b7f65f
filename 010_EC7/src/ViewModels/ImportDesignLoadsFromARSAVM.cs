/*
 * Backs a dialog for importing loads from ARSA. The view binds the option flags and the selection
 * mode. The OK command passes them to ImportReactionFromARSA.ImportDesignLoadsFromARSA, stores the
 * returned collection and raises PutImportedLoadToTabel so a subscriber can read
 * ImportedDesignLoadCollectionFromARSA. OK and Cancel both then raise ImportWindowClosed before
 * RequestClose, so the closed notice always comes before the request to close the window. A failed
 * import is shown in a message box and does not stop that closing sequence.
 */
using EC7.Commands;
using EC7.ImportFromARSA;
using EC7.Models;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public class ImportDesignLoadsFromARSAVM : BaseViewModel
    {
        private bool _isDesignLoad;
        private string _windowTitle;
        private bool _isLoadCases;
        private bool _isCombination;
        /// <summary>
        /// Defaults to Selected, so the import uses that mode unless the view sets another.
        /// </summary>
        private CaseImportedFromInARSA _whichCasesImportFromARSA = CaseImportedFromInARSA.Selected;
        private EConnectionType _connectionType;
        private ObservableCollection<Load> _importedLoadCollectionFromARSA;
        private ObservableCollection<Combination> _importedCombinationsFromARSA;

        /// <summary>
        /// No change notification is raised here, and OptionVisibility and
        /// OpositeToOptionVisibility are computed from this value, so changing it after the view
        /// has bound will not update either visibility.
        /// </summary>
        public bool IsDesignLoad
        {
            get { return _isDesignLoad; }
            set
            {
                _isDesignLoad = value;
            }
        }
        /// <summary>
        /// Title of the import window.
        /// </summary>
        public string WindowTitle
        {
            get { return _windowTitle; }
            set
            {
                _windowTitle = value;
                OnPropertyChanged("WindowTitle");
            }
        }
        public bool IsLoadCases
        {
            get { return _isLoadCases; }
            set
            {
                _isLoadCases = value;
                OnPropertyChanged("IsLoadCases");
            }
        }
        public bool IsCombination
        {
            get { return _isCombination; }
            set
            {
                _isCombination = value;
                OnPropertyChanged("IsCombination");
            }
        }
        public CaseImportedFromInARSA WhichCasesImportFromARSA
        {
            get { return _whichCasesImportFromARSA; }
            set
            {
                _whichCasesImportFromARSA = value;
                OnPropertyChanged("WhichCasesImportFromARSA");
            }
        }
        /// <summary>
        /// Raises no change notification; it is only read when OkClick passes it to the import.
        /// </summary>
        public EConnectionType connectionType
        {
            get { return _connectionType; }
            set
            {
                _connectionType = value;
            }
        }

        /// <summary>
        /// Visible when IsDesignLoad is true and Collapsed otherwise. OpositeToOptionVisibility
        /// returns the inverse, so exactly one of the two bound groups is shown.
        /// </summary>
        public Visibility OptionVisibility
        {
            get
            {
                return (IsDesignLoad == true) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility OpositeToOptionVisibility
        {
            get
            {
                return (IsDesignLoad == true) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Set by OkClick from the import result without a change notification, so handlers of
        /// PutImportedLoadToTabel read it directly instead of relying on a binding.
        /// </summary>
        public ObservableCollection<Load> ImportedDesignLoadCollectionFromARSA
        {
            get
            {
                return _importedLoadCollectionFromARSA;
            }
            set
            {
                _importedLoadCollectionFromARSA = value;
            }
        }
        /// <summary>
        /// Has no assignment within this class.
        /// </summary>
        public ObservableCollection<Combination> ImportedNatureLoadsFromARSA
        {
            get
            {
                return _importedCombinationsFromARSA;
            }
            set
            {
                _importedCombinationsFromARSA = value;
            }
        }

        #region RequestClose [event]

        /// <summary>
        /// RequestClose will be used for closing window
        /// </summary>
        public event EventHandler RequestClose;

        protected void OnRequestClose()
        {
            // With no subscribers attached, raising the event does nothing.
            if (RequestClose != null)
            {
                RequestClose(this, EventArgs.Empty);
            }
        }

        #endregion RequestClose [event]

        #region Put imported loads into table [event]
        //This event will put the design loads into the table of node
        public event EventHandler PutImportedLoadToTabel;

        /// <summary>
        /// Exceptions thrown by subscribers are caught here and shown under the NotImported title,
        /// so a failing table update never reaches the catch in OkClick.
        /// </summary>
        protected void ImportedLoadToTabel()
        {
            try
            {
                if (PutImportedLoadToTabel != null)
                {
                    PutImportedLoadToTabel(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, Resources.NotImported, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            }
        }
        #endregion Put imported loads into table [event]


        #region  Import window close [event]

        //This event check that the import window is close or not
        public event EventHandler ImportWindowClosed;

        protected void SetImportWindowClose()
        {
            if (ImportWindowClosed != null)
            {
                ImportWindowClosed(this, EventArgs.Empty);
            }
        }
        
        #endregion Import window close [event]

        #region CommandMethods

        #region AddOkCommand

        private ICommand ok_Click;
        public ICommand OK_Click
        {
            get
            {
                // The command is created on first access and cached, so every later read returns
                // the same instance.
                ok_Click = ok_Click ?? new DelegateCommand(OkClick);
                return ok_Click;
            }
        }


        /// <summary>
        /// Generate the ok click command
        /// </summary>
        public void OkClick()
        {
            try
            {
                var ARSAImport = new ImportReactionFromARSA();

                // All option values are read at click time, so whatever the view last bound is
                // what the import uses.
                ImportedDesignLoadCollectionFromARSA = ARSAImport.ImportDesignLoadsFromARSA(IsLoadCases, IsCombination, WhichCasesImportFromARSA, IsDesignLoad, connectionType);

                ImportedLoadToTabel();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, Resources.NotImported, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            }
            // These calls sit after the try/catch, so the window is closed even when the import or
            // the table update failed.
            SetImportWindowClose();
            OnRequestClose();
        }
        #endregion AddOkCommand

        #region AddCancelCommand

        private ICommand cancel_Click;
        public ICommand Cancel_Click
        {
            get
            {
                cancel_Click = cancel_Click ?? new DelegateCommand(CancelClick);
                return cancel_Click;
            }
        }


        /// <summary>
        /// Generate the cancel click command
        /// </summary>
        public void CancelClick()
        {
            // Cancel skips the import, which leaves ImportedDesignLoadCollectionFromARSA
            // unchanged. It raises the same two events in the same order as OK.
            SetImportWindowClose();
            OnRequestClose();
        }
        #endregion AddCancelCommand
        #endregion CommandMethod
    }
}
