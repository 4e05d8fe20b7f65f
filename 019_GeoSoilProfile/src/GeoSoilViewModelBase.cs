/*
 * An abstract WPF view-model base that holds a popup index and a set of boolean properties, and
 * opens and closes two modal dialogs bound to it. Each property raises PropertyChanged only when
 * its value actually changes. Commands are created lazily, and they open either a
 * GeoSoilDataBaseView popup or a DataGridColumnsFilter. Each dialog gets this instance as its
 * DataContext, so its bindings read and write the same properties and commands. Each exit command
 * works only after its matching show command has run, because it dereferences the dialog field
 * that the show step stored.
 */
using System.ComponentModel;
using System.Windows.Input;
using System.Windows;
using GeoSoilDatabase;
using System.Windows.Forms;

namespace GeoSoilProfile
{
    public abstract class GeoSoilViewModelBase: INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at 0, and InitializePopUpWindow sets it back to 0 every time the database popup
        /// is opened.
        /// </summary>
        private int _popupSelectedIndex = 0;

        public int PopupSelectedIndex
        {
            get { return this._popupSelectedIndex; }
            set
            {
                // The equality guard stops a notification when a binding writes back the value it
                // already has, so bound controls are not refreshed for nothing.
                if (this._popupSelectedIndex != value)
                {
                    this._popupSelectedIndex = value;
                    // The property name is passed as a literal, so it must match the property name
                    // exactly. If the property is renamed and this string is not, bindings stop
                    // updating without any error.
                    this.OnPropertyChanged("PopupSelectedIndex");
                }
            }
        }
        /// <summary>
        /// This and every boolean property below start as true and use the same guarded setter,
        /// raising PropertyChanged with their own name only on a real change.
        /// </summary>
        private bool gName = true;
        public bool GName
        {
            get { return this.gName; }
            set
            {
                if (this.gName != value)
                {
                    this.gName = value;
                    this.OnPropertyChanged("GName");
                }
            }
        }

        private bool gColor = true;
        public bool GColor
        {
            get { return this.gColor; }
            set
            {
                if (this.gColor != value)
                {
                    this.gColor = value;
                    this.OnPropertyChanged("GColor");
                }
            }
        }

        private bool gSymbol = true;
        public bool GSymbol
        {
            get { return this.gSymbol; }
            set
            {
                if (this.gSymbol != value)
                {
                    this.gSymbol = value;
                    this.OnPropertyChanged("GSymbol");
                }
            }
        }

        private bool gIsCohesive = true;
        public bool GIsCohesive
        {
            get { return this.gIsCohesive; }
            set
            {
                if (this.gIsCohesive != value)
                {
                    this.gIsCohesive = value;
                    this.OnPropertyChanged("GIsCohesive");
                }
            }
        }

        private bool gIDIL = true;
        public bool GIDIL
        {
            get { return this.gIDIL; }
            set
            {
                if (this.gIDIL != value)
                {
                    this.gIDIL = value;
                    this.OnPropertyChanged("GIDIL");
                }
            }
        }

        private bool gConsolid = true;
        public bool GConsolid
        {
            get { return this.gConsolid; }
            set
            {
                if (this.gConsolid != value)
                {
                    this.gConsolid = value;
                    this.OnPropertyChanged("GConsolid");
                }
            }
        }

        private bool gMoistureType = true;
        public bool GMoistureType
        {
            get { return this.gMoistureType; }
            set
            {
                if (this.gMoistureType != value)
                {
                    this.gMoistureType = value;
                    this.OnPropertyChanged("GMoistureType");
                }
            }
        }

        private bool gNaturalMoisture = true;
        public bool GNaturalMoisture
        {
            get { return this.gNaturalMoisture; }
            set
            {
                if (this.gNaturalMoisture != value)
                {
                    this.gNaturalMoisture = value;
                    this.OnPropertyChanged("GNaturalMoisture");
                }
            }
        }

        private bool gGammaS = true;
        public bool GGammaS
        {
            get { return this.gGammaS; }
            set
            {
                if (this.gGammaS != value)
                {
                    this.gGammaS = value;
                    this.OnPropertyChanged("GGammaS");
                }
            }
        }

        private bool gGammaD = true;
        public bool GGammaD
        {
            get { return this.gGammaD; }
            set
            {
                if (this.gGammaD != value)
                {
                    this.gGammaD = value;
                    this.OnPropertyChanged("GGammaD");
                }
            }
        }

        private bool gFiU = true;
        public bool GFiU
        {
            get { return this.gFiU; }
            set
            {
                if (this.gFiU != value)
                {
                    this.gFiU = value;
                    this.OnPropertyChanged("GFiU");
                }
            }
        }

        private bool gM = true;
        public bool GM
        {
            get { return this.gM; }
            set
            {
                if (this.gM != value)
                {
                    this.gM = value;
                    this.OnPropertyChanged("GM");
                }
            }
        }

        private bool gMo = true;
        public bool GMo
        {
            get { return this.gMo; }
            set
            {
                if (this.gMo != value)
                {
                    this.gMo = value;
                    this.OnPropertyChanged("GMo");
                }
            }
        }

        private bool gE = true;
        public bool GE
        {
            get { return this.gE; }
            set
            {
                if (this.gE != value)
                {
                    this.gE = value;
                    this.OnPropertyChanged("GE");
                }
            }
        }

        private bool gEo = true;
        public bool GEo
        {
            get { return this.gEo; }
            set
            {
                if (this.gEo != value)
                {
                    this.gEo = value;
                    this.OnPropertyChanged("GEo");
                }
            }
        }

        private bool gZc = true;
        public bool GZc
        {
            get { return this.gZc; }
            set
            {
                if (this.gZc != value)
                {
                    this.gZc = value;
                    this.OnPropertyChanged("GZc");
                }
            }
        }

        private bool gCapacityQ = true;
        public bool GCapacityQ
        {
            get { return this.gCapacityQ; }
            set
            {
                if (this.gCapacityQ != value)
                {
                    this.gCapacityQ = value;
                    this.OnPropertyChanged("GCapacityQ");
                }
            }
        }

        private bool gCapacityT = true;
        public bool GCapacityT
        {
            get { return this.gCapacityT; }
            set
            {
                if (this.gCapacityT != value)
                {
                    this.gCapacityT = value;
                    this.OnPropertyChanged("GCapacityT");
                }
            }
        }

        private bool gCompSoil = true;
        public bool GCompSoil
        {
            get { return this.gCompSoil; }
            set
            {
                if (this.gCompSoil != value)
                {
                    this.gCompSoil = value;
                    this.OnPropertyChanged("GCompSoil");
                }
            }
        }

        private bool gCu = true;
        public bool GCu
        {
            get { return this.gCu; }
            set
            {
                if (this.gCu != value)
                {
                    this.gCu = value;
                    this.OnPropertyChanged("GCu");
                }
            }
        }

        private bool gMi = true;
        public bool GMi
        {
            get { return this.gMi; }
            set
            {
                if (this.gMi != value)
                {
                    this.gMi = value;
                    this.OnPropertyChanged("GMi");
                }
            }
        }

        private bool gNi = true;
        public bool GNi
        {
            get { return this.gNi; }
            set
            {
                if (this.gNi != value)
                {
                    this.gNi = value;
                    this.OnPropertyChanged("GNi");
                }
            }
        }

        private bool gBeta = true;
        public bool GBeta
        {
            get { return this.gBeta; }
            set
            {
                if (this.gBeta != value)
                {
                    this.gBeta = value;
                    this.OnPropertyChanged("GBeta");
                }
            }
        }

        /// <summary>
        /// Reads Application.Current.MainWindow on every access instead of caching it, so it
        /// reflects the main window at the moment of the call. It may be null when no main window
        /// is set, which InitializePopUpWindow checks before using it.
        /// </summary>
        public Window OwnerWindow
        {
            get{return System.Windows.Application.Current.MainWindow;}
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When the caller omits the argument, CallerMemberName fills in the calling member's name.
        /// The event is raised only if there are subscribers and the name is not null, so a null
        /// name never produces an all-properties notification here.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                if (propertyName != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Created on first access to ExitPopupCommand and reused afterwards, so every binding gets
        /// the same command instance.
        /// </summary>
        protected GetCommand<object> c_ExitPopup;

        public ICommand ExitPopupCommand
        {
            get
            {
                if (c_ExitPopup == null)
                {
                    c_ExitPopup = new GetCommand<object>(ExitPopup);
                }
                // Returns the cached command.
                return c_ExitPopup; ;
            }
        }

        /// <summary>
        /// Holds the database popup that is currently open. InitializePopUpWindow sets it and
        /// ExitPopup clears it.
        /// </summary>
        protected GeoSoilDataBaseView window;
        /// <summary>
        /// The parameter is ignored. The window is closed and the field is nulled, so the next
        /// ShowDataGrid builds a new window. This requires the popup to be open; if the field is
        /// null, Close throws a NullReferenceException.
        /// </summary>
        protected void ExitPopup(object view)
        {
            this.window.Close();
            this.window = null;
        }

        /// <summary>
        /// The order matters. The window is created first. The owner is attached only when a main
        /// window exists. The index is reset to 0 so each opening starts from the same selection.
        /// DataContext is assigned last, so the bindings attach to this instance after the index is
        /// already reset.
        /// </summary>
        protected void InitializePopUpWindow()
        {
            this.window = new GeoSoilDataBaseView();
            if (this.OwnerWindow != null)
                this.window.Owner = this.OwnerWindow;
            this.PopupSelectedIndex = 0;
            this.window.DataContext = this;
        }

        /// <summary>
        /// Lazily created like ExitPopupCommand; the first access builds the command and later
        /// accesses return the same object.
        /// </summary>
        public ICommand ShowDataBaseCommand
        {
            get
            {
                if (c_ShowDataBase == null)
                {
                    c_ShowDataBase = new GetCommand<object>(ShowDataGrid);
                }
                return c_ShowDataBase;
            }
        }
        /// <summary>
        /// Lazily creates the command that opens the columns filter dialog, reusing it on later
        /// accesses.
        /// </summary>
        public ICommand ShowFilterCommand
        {
            get
            {
                if (c_ShowFilter == null)
                {
                    c_ShowFilter = new GetCommand<object>(ShowColumnsFilter);
                }
                return c_ShowFilter;
            }
        }
        /// <summary>
        /// Lazily creates the command that closes the columns filter dialog; it is meaningful only
        /// while that dialog is open.
        /// </summary>
        public ICommand ExitFilterCommand
        {
            get
            {
                if (c_ExitFilter == null)
                {
                    c_ExitFilter = new GetCommand<object>(ExitColumnsFilter);
                }
                return c_ExitFilter;
            }
        }
        /// <summary>
        /// The filter dialog that is currently open. ShowColumnsFilter sets it and
        /// ExitColumnsFilter clears it.
        /// </summary>
        protected DataGridColumnsFilter columnsFilter;
        protected GetCommand<object> c_ExitFilter;
        protected GetCommand<object> c_ShowDataBase;
        protected GetCommand<object> c_ShowFilter;
        /// <summary>
        /// The parameter is ignored. ShowDialog blocks until the popup closes, so ExitPopup runs
        /// while this call is still on the stack, inside the dialog's nested message loop. If the
        /// user closes the window some other way, the field keeps the old window until the next
        /// call replaces it.
        /// </summary>
        protected void ShowDataGrid(object test)
        {
            this.InitializePopUpWindow();
            window.ShowDialog();
        }
        protected ColorDialog colorPicker = new ColorDialog();
        /// <summary>
        /// Each call builds a new filter dialog and, unlike the database popup, sets no Owner.
        /// Using this instance as its DataContext lets the dialog bind directly to the boolean
        /// properties above. ShowDialog blocks until ExitColumnsFilter or the user closes it.
        /// </summary>
        protected void ShowColumnsFilter(object test)
        {
            this.columnsFilter = new DataGridColumnsFilter();
            this.columnsFilter.DataContext = this;
            this.columnsFilter.ShowDialog();
        }

        /// <summary>
        /// This mirrors ExitPopup. It closes the open filter dialog and clears the field so the
        /// next show creates a new one. Calling it when no filter dialog has been shown throws,
        /// because the field is null.
        /// </summary>
        protected void ExitColumnsFilter(object test)
        {
            this.columnsFilter.Close();
            this.columnsFilter = null;
        }
    }
}
