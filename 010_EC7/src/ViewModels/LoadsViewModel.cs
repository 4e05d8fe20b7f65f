/*
 * Declares the private backing state for one part of a partial view model derived from
 * BaseViewModel: models, observable load and combination collections, a selected load, visibility
 * flags, display strings and delegate commands, with no logic in this part.
 */
using System.Collections.ObjectModel;
using System.Windows;
using EC7.Commands;

namespace EC7.ViewModels
{
    public partial class LoadsViewModel : BaseViewModel
    {
        #region Fields

        private Models.LoadsModel model;
        private Models.WorkModel _workModel;

        /// <summary>
        /// ObservableCollection notifies bound views when items are added, removed or replaced, but
        /// it does not report property changes inside an item.
        /// </summary>
        private ObservableCollection<Models.Load> _LoadList;
        private ObservableCollection<Models.Combination> _LoadCombinationList;
        private Models.DesignLoadsModel<Models.Load> _DesignLoads;
        private Models.Load _selectedLoad;

        private Models.NatureLoadsModel<Models.Load> _NatureLoads;
        /// <summary>
        /// _NatureDesignLoads and _DesignLoads are separate fields of the same
        /// DesignLoadsModel&lt;Load&gt; type, so each can hold its own set.
        /// </summary>
        private Models.DesignLoadsModel<Models.Load> _NatureDesignLoads;

        private bool _IsShowForceUpAchieved;
        /// <summary>
        /// An unassigned Visibility field defaults to Visible, because Visible is the enum's zero
        /// value; Collapsed or Hidden must be assigned explicitly.
        /// </summary>
        private Visibility _NLoad;
        private Visibility _LoadCombinationColumn;
        private Visibility _LoadGridVisibilityColumn;
        private Visibility _IsShowNotionStabilisateur;
        private Visibility _IsMoveSolValue;

        private Visibility _IsMoveSolBalochi;
        private Visibility _IsMoveSolHyperbolique;
        private bool _IsSelectedLineGrid;

        private string _LoadsTitle;
        private string _NatureOfLoads;
        private string _NatureResult;

        private string _NatureDeadLoads;

        private string _NatureLifeLoads;
        private string _NatureSnowLoads;
        private string _NatureWindLoads;
        private string _NatureOfUserLoadsCombination;
        private string _DesignLoadsTitle;

        private string _ColumnTypeCollectionLabel;
        private string _ColumnTypeCollectionTooltip;
        /// <summary>
        /// As an int field this starts at 0 until it is assigned.
        /// </summary>
        private int _SelectedIndex;

        private Style _StripXCaption;

        private Models.Load _originalLoad;
        private DelegateCommand _DefaultNatureLoadCommand;
        private DelegateCommand _InitialiseLoadCommand;
        private DelegateCommand _GoLoadCombinationCommand;
        private DelegateCommand _SwitchAFMCommand;
        private DelegateCommand _GoSoilEntryPointCommand;
        private DelegateCommand _GoInterfaceRNCUCommand;
        private DelegateCommand _NewLoadCommand;
        private DelegateCommand _DeleteLoadCommand;

        private ImportDesignLoadsFromARSAVM _importDesignLoadsFromARSAVM;

        private bool _IsDesignsLoadsChecked;
        private DelegateCommand _ImportDesignLoadsCommand;
        private DelegateCommand _ApplyDesignLoadsCommand;
        private DelegateCommand _ResetLoadCommand;

        private bool _FieldIsEnabled;

        private bool _Is2DZero;

        #endregion
    }
}
