using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using EC7.Commands;
using EC7.Models;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;

    /// <summary>
    /// The part of LoadsViewModel that the other parts read and write: the constructor, the values
    /// being entered, the load built from them and the fields behind the properties.
    /// </summary>
    public partial class LoadsViewModel : BaseViewModel
    {
        /// <summary>
        /// Values being entered: the forces and moments VA to MxB, qsur and XPos, YPos, ZPos, the
        /// point of application.
        /// </summary>
        private LoadData _loadEntry = new LoadData();
        /// <summary>
        /// The load built from the entered values; the add command puts it in the list.
        /// </summary>
        private Load _builtLoad;
        private CorrelationSafetyFactors _safetyFactors = new CorrelationSafetyFactors();
        private LoadViewModel LoadEdit = new LoadViewModel();
        private Load _selectedCase;
        private bool _canEditLoad;
        private bool ULshouldReUpdate = true;
        private bool _isARSAimportWindowActive;

        private DelegateCommand _editLoadCommand;
        private DelegateCommand _addLoadFromTableCommand;
        private DelegateCommand _correlationSafetyFactorsCommand;
        private DelegateCommand _deleteAllCommand;
        private ICommand _addBtnLoadClick;
        private ICommand _remBtnLoadClick;
        private ICommand _editDblClick;

        private bool _isDesignLoads;
        private bool _isLoadCasesImportFromARSA;
        private bool _isLoadCases;
        private bool _isOffActiveButtonLoads;
        private bool _isQsur;
        private string _userLoadsCombination;
        private string _limitState;
        private ELifeLoadsAct _lifeLoadsAct;
        private Visibility _isLoadCasesCombination;
        private Visibility _isLifeLoadsAct;
        private Visibility _isOnGridCombination;
        private Visibility _isOffGridCombination;
        private Visibility _isVisibilityAB;
        private Visibility _isOffStrip;
        private Visibility _isOnStrip;
        private Visibility _isOn2Column;
        private Visibility _isOff2Column;

        private string _toolTipNr;
        private string _toolTipName;
        private string _toolTipLimiteState;
        private string toolTipVA = Resources.AllVA;
        private string toolTipVB;
        private string toolTipHxA = Resources.AllHxA;
        private string toolTipHxB = Resources.AllHxB;
        private string toolTipMyA = Resources.AllMyA;
        private string toolTipMyB = Resources.AllMyB;
        private string toolTipQsur = Resources.AllQsur;
        private int isAnalysisImages;
        private Style isImageStyle;

        public LoadsViewModel(MainModel mainModel)
        {
            model = mainModel.LoadsModel;
            _workModel = new WorkModel(mainModel.ElementModel, mainModel.IssueModel, mainModel.GeneralModel);
            _importDesignLoadsFromARSAVM = new ImportDesignLoadsFromARSAVM();
            // The page keeps one import view model, so it listens to it once, whatever the number
            // of imports.
            _importDesignLoadsFromARSAVM.PutImportedLoadToTabel += OnLoadsImported;
            _importDesignLoadsFromARSAVM.ImportWindowClosed += (s, h) => OnImportLoadsFromARSAWindowClosed();

            // A new project holds its two load sets without lists yet.
            foreach (DesignLoadsModel<Load> loads in new DesignLoadsModel<Load>[] { model.DesignLoads, model.NatureLoads })
            {
                if (loads.UserLoadsCombination == null)
                    loads.UserLoadsCombination = new ObservableCollection<Load>();
                if (loads.CombinationCorrelation == null)
                    loads.CombinationCorrelation = new ObservableCollection<Combination>();
                if (loads.SafetyCorrelationCombination == null)
                    loads.SafetyCorrelationCombination = new CorrelationSafetyFactors();
            }

            IsDesignLoads = model.DesignCasesLoads;
            UpdatePair();
        }

        /// <summary>
        /// The load set the screen shows; changing it refreshes the lists bound to it.
        /// </summary>
        private DesignLoadsModel<Load> CurrentLoads
        {
            get { return _DesignLoads; }
            set
            {
                _DesignLoads = value;
                OnPropertyChanged("LoadList");
                OnPropertyChanged("CombinationList");
            }
        }

        /// <summary>
        /// Builds a new load from the entered values, so a load already in a list never changes
        /// with later entries, and refreshes the add button. A load the page adds is in use, as an
        /// imported one is.
        /// </summary>
        private void UpdatePair()
        {
            LoadData entry = _loadEntry;
            Load load = new Load();
            load.IsUse = true;
            load.CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads(), new ColumnLoads() };
            load.TypeCollectionColumnLoads = _workModel.FoundationModel.eColumnType == EColumnType.Two;
            load.Name = entry.Name;
            load.LimiteState = entry.LimitStateNature;
            load.VA = entry.VA;
            load.VB = entry.VB;
            load.HxA = entry.HxA;
            load.HxB = entry.HxB;
            load.HyA = entry.HyA;
            load.HyB = entry.HyB;
            load.MyA = entry.MyA;
            load.MyB = entry.MyB;
            load.MxA = entry.MxA;
            load.MxB = entry.MxB;
            load.qsur = entry.qsur;
            _builtLoad = load;
            OnPropertyChanged("IsVisibilityAB");
        }

        private object getIsToolTipNr()
        {
            return Resources.Nr;
        }

        private object getIsToolTipName()
        {
            return Resources.AllName;
        }

        private object getIsToolTipLimiteState()
        {
            return Resources.LimitState;
        }

        private double NormalizeValue(double value)
        {
            // The pasted values stay in the units the entry boxes show, as typed.
            return value;
        }

        private double GetUnitsPragClass(double value)
        {
            // Lengths are kept and shown in metres.
            return value;
        }

        /// <summary>
        /// Whether removing a load also renumbers the other load table; no setting of this
        /// program turns it on.
        /// </summary>
        private static class StrRegulations
        {
            public static bool ExpToFD;
        }

        #region Load groups the reset command clears

        // propResetLoad clears these groups of another program's loads screen (surcharges, slopes,
        // soil nails, earthquake); nothing in this program fills CALoads, so it stays null.
        private int ResetLoadFlagIndex;
        private ResetLoadGroups CALoads;
        private EarthquakeEdit EditEQ = new EarthquakeEdit();

        private enum LoadNames { External_Surchage, Ground_Slope, Surcharge_Slope, WallFriction_Slope, Soil_Nail_1, Soil_Nail_2, Soil_Nail_3, Soil_Nail_4, Soil_Nail_5, Soil_Nail_6, Soil_Nail_7, Soil_Nail_8, Earthquake }
        private enum ManagementClass { I, II, III }
        private enum SoilClass { Class_A, Class_B, Class_C, Class_D, Class_E }
        private static class Eurocode8InputData
        {
            public enum DesignSpectrum { Actual, Elastic }
        }

        private class EarthquakeEdit
        {
            public double CollFactorN, OriCollFactorN;
        }

        private class ResetLoadGroups
        {
            public double CAddUniformLoad, CAddUniformLoad_Vert, CAddUniformLoad_Hor, CAddContLoadConstant, CAddContLoadConstant_Vert, CAddContLoadConstant_Hor;
            public double CAddContLoadTriangleStart, CAddContLoadTriangleEnd, OAddContLoadTriangleStart, OAddContLoadTriangleEnd;
            public double CAddContLoadTriangleStart_Vert, CAddContLoadTriangleStart_Hor, CAddContLoadTriangleEnd_Vert, CAddContLoadTriangleEnd_Hor;
            public double CAddContLoadTrapezoidStart, CAddContLoadTrapezoidEnd, OAddContLoadTrapezoidStart, OAddContLoadTrapezoidEnd;
            public double CAddContLoadTrapezoidStart_Vert, CAddContLoadTrapezoidStart_Hor, CAddContLoadTrapezoidEnd_Vert, CAddContLoadTrapezoidEnd_Hor;
            public double CAddContLoadDiagStart, CAddContLoadDiagEnd, OAddContLoadDiagStart, OAddContLoadDiagEnd;
            public double CAddContLoadDiagStart_Vert, CAddContLoadDiagStart_Hor, CAddContLoadDiagEnd_Vert, CAddContLoadDiagEnd_Hor;
            public double Slope, SlopeHalf, Hazard, LDivision, Amplification;
            public double SpecificForceN1, SpecificForceN2, SpecificForceN3, SpecificForceN4, SpecificForceN5, SpecificForceN6, SpecificForceN7, SpecificForceN8;
            public ManagementClass Management;
            public SoilClass SoilClass;
            public Eurocode8InputData.DesignSpectrum MyDesignSpectrum;
        }

        #endregion
    }
}
