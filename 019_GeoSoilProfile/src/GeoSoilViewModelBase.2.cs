/*
 * Adds change notification, a modal database popup, a modal column-filter dialog and 23 boolean
 * column flags to the partial view-model base. The constructor sets every flag to true, creates a
 * colour dialog and then passes the finished instance to AttachViewModel. Each command property
 * builds its GetCommand on first read and caches it in a protected field. ShowDataBaseCommand
 * opens the popup modally through InitializePopUpWindow, and ExitPopupCommand closes it and clears
 * the reference. The filter dialog follows the same open, close and clear cycle through
 * columnsFilter. Every property setter raises PropertyChanged only when the stored value really
 * changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using GeoCommonUtils;
using GeoSoilDatabase;

namespace GeoSoilProfile
{
    public abstract partial class GeoSoilViewModelBase : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Backing field for PopupSelectedIndex. InitializePopUpWindow resets it to 0 each time a
        /// popup is built, so a new popup never starts on the index the last one used.
        /// </summary>
        private int _popupSelectedIndex;

        /// <summary>
        /// Column flags, one per soil property. In this file they change only in the constructor,
        /// which sets them all to true, and through the matching G-prefixed property setters below.
        /// </summary>
        private bool gName; //Column not hidden
        private bool gColor; //Column not hidden
        private bool gSymbol; //Column not hidden
        private bool gIsCohesive; //Column not hidden
        private bool gIDIL; //Column not hidden
        private bool gConsolid; //Column not hidden
        private bool gMoistureType; //Column not hidden
        private bool gNaturalMoisture; //Column not hidden
        private bool gGammaS; //Column not hidden
        private bool gGammaD; //Column not hidden
        private bool gFiU; //Column not hidden
        private bool gM; //Column not hidden
        private bool gMo; //Column not hidden
        private bool gE; //Column not hidden
        private bool gEo; //Column not hidden
        private bool gZc; //Column not hidden
        private bool gCapacityQ; //Column not hidden
        private bool gCapacityT; //Column not hidden
        private bool gCompSoil; //Column not hidden
        private bool gCu; //Column not hidden
        private bool gMi; //Column not hidden
        private bool gNi; //Column not hidden
        private bool gBeta; //Column not hidden

        #endregion //Fields

        #region Constructor

        /// <summary>
        /// The flags and the colour dialog are assigned before AttachViewModel(this) runs, so that
        /// call receives an instance whose fields are already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected GeoSoilViewModelBase()
        {
            gName = true;
            gColor = true;
            gSymbol = true;
            gIsCohesive = true;
            gIDIL = true;
            gConsolid = true;
            gMoistureType = true;
            gNaturalMoisture = true;
            gGammaS = true;
            gGammaD = true;
            gFiU = true;
            gM = true;
            gMo = true;
            gE = true;
            gEo = true;
            gZc = true;
            gCapacityQ = true;
            gCapacityT = true;
            gCompSoil = true;
            gCu = true;
            gMi = true;
            gNi = true;
            gBeta = true;
            colorPicker = new ColorDialog();
            AttachViewModel(this);
        }

        #endregion //Constructor

        #region PropertyChanged

        //PropertyChanged contains the event that will fire when a PropertyChangedEvent fires, basically to notify that a variable has changed in our case
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        public event PropertyChangedEventHandler PropertyChanged;


        //This method is called by the Set-Accessor of each property
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPropertyChanged(string propertyName)
        {
            // A null property name or an event with no subscribers raises nothing. Otherwise the
            // event fires synchronously with this instance as sender, so handlers run before the
            // setter that called this method returns.
            if (propertyName != null && PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion //PropertyChanged

        #region LocSoilLayer

        #region PopUp Window

        /// <summary>
        /// The guard means an assignment of the current value raises no event. For example, when
        /// the index is already 0, the reset in InitializePopUpWindow stays silent.
        /// </summary>
        public int PopupSelectedIndex //0 -> Thegikotita,1 -> Moria,2 -> Elatomata,MOnadikos
        {
            set
            {
                if (_popupSelectedIndex != value)
                {
                    _popupSelectedIndex = value;
                    OnPropertyChanged("PopupSelectedIndex");
                }
            }

            get { return _popupSelectedIndex; }
        }

        #endregion //PopUp Window

        #endregion //LocSoilLayer

        #region PopUp Functions

        #region PopUpWindow

        public ICommand ExitPopupCommand
        {
            get
            {
                // The ?? operator builds the command only on the first read. Every later read
                // returns the same cached instance held in c_ExitPopup.
                return c_ExitPopup ?? (c_ExitPopup = new GetCommand<object>(ExitPopup));
            }
        }

        /// <summary>
        /// Cache for ExitPopupCommand. It stays null until that property is first read.
        /// </summary>
        protected GetCommand<object> c_ExitPopup;

        /// <summary>
        /// The command argument is ignored. The method works on the window field and expects
        /// ShowDataGrid to have set it. Clearing the field after Close makes the next ShowDataGrid
        /// build a fresh popup rather than reuse a closed one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ExitPopup(object view)
        {
            window.Close();
            window = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InitializePopUpWindow()
        {
            // A new popup is created on every call. Its DataContext is this same view model, so
            // the popup works on the same flags and PopupSelectedIndex that the caller sees.
            window = new GeoSoilDataBaseView();
            window.DataContext = this;

            // The owner is assigned only when OwnerWindow returns a window. Otherwise the popup
            // keeps no owner.
            if (OwnerWindow != null)
                window.Owner = OwnerWindow;

            // The index is reset after the window exists and its DataContext is set, so a change
            // notification raised here reaches that window too.
            PopupSelectedIndex = 0;
        }

        /// <summary>
        /// Set by InitializePopUpWindow and cleared by ExitPopup. Outside an open popup it may hold
        /// null or a previous window.
        /// </summary>
        protected GeoSoilDataBaseView window;

        public Window OwnerWindow
        {
            get
            {
                // Reads the application's main window on every access, so the value follows
                // whatever main window the application has at the moment. It yields null when no
                // main window is set.
                return System.Windows.Application.Current.MainWindow as Window;
            }
        }

        #endregion //PopUpWindow

        #region ColumnsFilter

        public ICommand ShowDataBaseCommand
        {
            get
            {
                // Same lazy caching as ExitPopupCommand. The command runs ShowDataGrid, which
                // builds and shows the popup.
                return c_ShowDataBase ?? (c_ShowDataBase = new GetCommand<object>(ShowDataGrid));
            }
        }

        public ICommand ShowFilterCommand
        {
            get { return c_ShowFilter ?? (c_ShowFilter = new GetCommand<object>(ShowColumnsFilter)); }
        }


        public ICommand ExitFilterCommand
        {
            get { return c_ExitFilter ?? (c_ExitFilter = new GetCommand<object>(ExitColumnsFilter)); }
        }

        /// <summary>
        /// The currently open filter dialog. ShowColumnsFilter sets it, and ExitColumnsFilter
        /// closes it and clears it again.
        /// </summary>
        protected DataGridColumnsFilter columnsFilter;
        protected GetCommand<object> c_ExitFilter;
        protected GetCommand<object> c_ShowDataBase;
        protected GetCommand<object> c_ShowFilter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ShowDataGrid(object test)
        {
            // Initialization comes first because ShowDialog needs the newly created window in the
            // field.
            InitializePopUpWindow();
            // ShowDialog blocks until the popup closes. ExitPopupCommand, bound through the
            // popup's DataContext, can run during this call and set window to null while it is
            // still waiting.
            window.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ShowColumnsFilter(object test)
        {
            // A new dialog is built on each call, with this view model as its DataContext. The
            // flags it reads are the same ones held here, so a change made in one dialog carries
            // over to later ones.
            columnsFilter = new DataGridColumnsFilter();
            columnsFilter.DataContext = this;
            columnsFilter.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ExitColumnsFilter(object test)
        {
            // Expects ShowColumnsFilter to have opened the dialog first. Clearing the field
            // afterwards means the next ShowColumnsFilter starts with a new instance.
            columnsFilter.Close();
            columnsFilter = null;
        }

        #endregion //ColumnsFilter

        #region ColorPicker

        /// <summary>
        /// A Windows Forms colour dialog, created once in the constructor and kept for the lifetime
        /// of the view model.
        /// </summary>
        protected ColorDialog colorPicker;

        #endregion //ColorPicker

        #endregion //PopUp Functions

        #region Handle Property Columns View
        //I bool g ennoei oti h stili einai visible
        #region G

        public bool GName //Column not hidden
        {
            // Each flag setter follows one pattern: compare, store, then notify. The string passed
            // to OnPropertyChanged must match the property name exactly, or listeners will not see
            // the change.
            set
            {
                if (gName != value)
                {
                    gName = value;
                    OnPropertyChanged("GName");
                }
            }

            get { return gName; }
        }

        public bool GColor //Column not hidden
        {
            set
            {
                if (gColor != value)
                {
                    gColor = value;
                    OnPropertyChanged("GColor");
                }
            }

            get { return gColor; }
        }

        public bool GSymbol //Column not hidden
        {
            set
            {
                if (gSymbol != value)
                {
                    gSymbol = value;
                    OnPropertyChanged("GSymbol");
                }
            }

            get { return gSymbol; }
        }

        public bool GIsCohesive //Column not hidden
        {
            set
            {
                if (gIsCohesive != value)
                {
                    gIsCohesive = value;
                    OnPropertyChanged("GIsCohesive");
                }
            }

            get { return gIsCohesive; }
        }

        /// <summary>
        /// Like every flag, GIDIL starts true. Setting it to false raises "GIDIL" once, and setting
        /// false again raises nothing.
        /// </summary>
        public bool GIDIL //Column not hidden
        {
            set
            {
                if (gIDIL != value)
                {
                    gIDIL = value;
                    OnPropertyChanged("GIDIL");
                }
            }

            get { return gIDIL; }
        }

        public bool GConsolid //Column not hidden
        {
            set
            {
                if (gConsolid != value)
                {
                    gConsolid = value;
                    OnPropertyChanged("GConsolid");
                }
            }

            get { return gConsolid; }
        }

        public bool GMoistureType //Column not hidden
        {
            set
            {
                if (gMoistureType != value)
                {
                    gMoistureType = value;
                    OnPropertyChanged("GMoistureType");
                }
            }

            get { return gMoistureType; }
        }

        public bool GNaturalMoisture //Column not hidden
        {
            set
            {
                if (gNaturalMoisture != value)
                {
                    gNaturalMoisture = value;
                    OnPropertyChanged("GNaturalMoisture");
                }
            }

            get { return gNaturalMoisture; }
        }

        public bool GGammaS //Column not hidden
        {
            set
            {
                if (gGammaS != value)
                {
                    gGammaS = value;
                    OnPropertyChanged("GGammaS");
                }
            }

            get { return gGammaS; }
        }

        public bool GGammaD //Column not hidden
        {
            set
            {
                if (gGammaD != value)
                {
                    gGammaD = value;
                    OnPropertyChanged("GGammaD");
                }
            }

            get { return gGammaD; }
        }

        public bool GFiU //Column not hidden
        {
            set
            {
                if (gFiU != value)
                {
                    gFiU = value;
                    OnPropertyChanged("GFiU");
                }
            }

            get { return gFiU; }
        }

        /// <summary>
        /// GM and GMo are separate flags with separate event names. Changing one does not notify
        /// the other.
        /// </summary>
        public bool GM //Column not hidden
        {
            set
            {
                if (gM != value)
                {
                    gM = value;
                    OnPropertyChanged("GM");
                }
            }

            get { return gM; }
        }

        public bool GMo //Column not hidden
        {
            set
            {
                if (gMo != value)
                {
                    gMo = value;
                    OnPropertyChanged("GMo");
                }
            }

            get { return gMo; }
        }

        public bool GE //Column not hidden
        {
            set
            {
                if (gE != value)
                {
                    gE = value;
                    OnPropertyChanged("GE");
                }
            }

            get { return gE; }
        }

        public bool GEo //Column not hidden
        {
            set
            {
                if (gEo != value)
                {
                    gEo = value;
                    OnPropertyChanged("GEo");
                }
            }

            get { return gEo; }
        }

        public bool GZc //Column not hidden
        {
            set
            {
                if (gZc != value)
                {
                    gZc = value;
                    OnPropertyChanged("GZc");
                }
            }

            get { return gZc; }
        }

        /// <summary>
        /// GCapacityQ and GCapacityT are toggled independently. Each notifies only under its own
        /// name.
        /// </summary>
        public bool GCapacityQ //Column not hidden
        {
            set
            {
                if (gCapacityQ != value)
                {
                    gCapacityQ = value;
                    OnPropertyChanged("GCapacityQ");
                }
            }

            get { return gCapacityQ; }
        }

        public bool GCapacityT //Column not hidden
        {
            set
            {
                if (gCapacityT != value)
                {
                    gCapacityT = value;
                    OnPropertyChanged("GCapacityT");
                }
            }

            get { return gCapacityT; }
        }

        public bool GCompSoil //Column not hidden
        {
            set
            {
                if (gCompSoil != value)
                {
                    gCompSoil = value;
                    OnPropertyChanged("GCompSoil");
                }
            }

            get { return gCompSoil; }
        }

        public bool GCu //Column not hidden
        {
            set
            {
                if (gCu != value)
                {
                    gCu = value;
                    OnPropertyChanged("GCu");
                }
            }

            get { return gCu; }
        }

        public bool GMi //Column not hidden
        {
            set
            {
                if (gMi != value)
                {
                    gMi = value;
                    OnPropertyChanged("GMi");
                }
            }

            get { return gMi; }
        }

        public bool GNi//Column not hidden
        {
            set
            {
                if (gNi != value)
                {
                    gNi = value;
                    OnPropertyChanged("GNi");
                }
            }

            get { return gNi; }
        }

        /// <summary>
        /// Last of the 23 flags. Adding a new flag means declaring its field, setting it in the
        /// constructor and adding a property that raises its own exact name.
        /// </summary>
        public bool GBeta //Column not hidden
        {
            set
            {
                if (gBeta != value)
                {
                    gBeta = value;
                    OnPropertyChanged("GBeta");
                }
            }

            get { return gBeta; }
        }
        #endregion //G
        #endregion //Handle Property Columns View
    }
}
