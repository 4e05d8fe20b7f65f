/*
 * Handles the choice of a foundation shape in a WPF view: a top-level category (pad, strip or pile
 * cap) and a specific shape within it. The category is read and written directly on the
 * GeometryModel passed in. Setting it forces the model's SelectionType into that category and
 * pushes the result through Type. Type stores the shape and calls the select callback with false,
 * while the double-click command calls it with true for the current shape. Three visibility
 * properties are derived from the category, and each shape command is created on first read and
 * only assigns Type.
 */
using System;
using BraveRex.ViewModels;
using EC7.Commands;
using EC7.Models;
using System.Windows;
using System.Windows.Input;

namespace EC7.ViewModels
{
	/// <summary>
	/// Keeps no category field of its own, so SuperiorSelection always reflects whatever the shared
	/// GeometryModel currently holds.
	/// </summary>
	public class SelectViewModel : ValidatingViewModel
	{
        public SuperiorSelection SuperiorSelection
        {
            get
            {
                return _geometryModel.SuperiorSelection;
            }
            set
            {
                _geometryModel.SuperiorSelection = value;
                // Keeps the shape consistent with the new category. For example, switching to
                // StripFoundation while SelectionType is PadTwo sets SelectionType to Strip, then
                // Type to Strip, which calls the callback with (Strip, false). A category value
                // matching no case leaves Type and SelectionType untouched.
                switch (_geometryModel.SuperiorSelection)
                {
                    case SuperiorSelection.PileCap:
                        if (_geometryModel.SelectionType == SelectionTypes.PileCapSimple
                            || _geometryModel.SelectionType == SelectionTypes.PileCapPermuted
                            || _geometryModel.SelectionType == SelectionTypes.PileCap3)
                        {
                            // The shape already fits, but reassigning it still runs the Type
                            // setter, so the callback fires and Type is raised even though nothing
                            // changed.
                            Type = _geometryModel.SelectionType;
                        }
                        else
                        {
                            // The model is updated here because the Type setter never writes the
                            // model; without this line _type and the model's SelectionType would
                            // disagree.
                            _geometryModel.SelectionType = SelectionTypes.PileCapSimple;
                            Type = SelectionTypes.PileCapSimple;
                        }
                        break;
                    case SuperiorSelection.PadFoundation:
                        // Seven shapes count as pad shapes; any other value, such as a strip or
                        // pile cap shape left over from an earlier category, falls back to PadOne.
                        if (_geometryModel.SelectionType == SelectionTypes.PadOne
                            || _geometryModel.SelectionType == SelectionTypes.PadTwo
                            || _geometryModel.SelectionType == SelectionTypes.CircPadOne
                            || _geometryModel.SelectionType == SelectionTypes.TrapezPadOne
                            || _geometryModel.SelectionType == SelectionTypes.TrapezPadTwo
                            || _geometryModel.SelectionType == SelectionTypes.StepPadOne
                            || _geometryModel.SelectionType == SelectionTypes.StepPadTwo)
                        {
                            Type = _geometryModel.SelectionType;
                        }
                        else
                        {
                            _geometryModel.SelectionType = SelectionTypes.PadOne;
                            Type = SelectionTypes.PadOne;
                        }
                        break;
                    case SuperiorSelection.StripFoundation:
                        // Only these three shapes belong to the strip category; anything else
                        // falls back to Strip in the model and in Type.
                        if (_geometryModel.SelectionType == SelectionTypes.Strip
                            || _geometryModel.SelectionType == SelectionTypes.TrapezStrip
                            || _geometryModel.SelectionType == SelectionTypes.StepStrip)
                        {
                            Type = _geometryModel.SelectionType;
                        }
                        else
                        {
                            _geometryModel.SelectionType = SelectionTypes.Strip;
                            Type = SelectionTypes.Strip;
                        }
                        break;
                }
                // All three visibility getters depend on SuperiorSelection, so each is raised here
                // to make bindings re-read them after a category change.
                RaisePropertyChanged("SuperiorSelection");
                RaisePropertyChanged("isVisibility_PadFoundation");
                RaisePropertyChanged("isVisibility_StripFoundation");
                RaisePropertyChanged("isVisibility_PileCap");
            }
        }

        /// <summary>
        /// The getter derives the value from SuperiorSelection on every read, replacing whatever
        /// the setter stored. The setter's main effect is to raise the change.
        /// </summary>
        public Visibility isVisibility_PadFoundation
        {
            get
            {
                _padFoundationVisibility = SuperiorSelection == SuperiorSelection.PadFoundation ? Visibility.Visible : Visibility.Collapsed;
                return _padFoundationVisibility;
            }
            set
            {
                _padFoundationVisibility = value;
                RaisePropertyChanged("isVisibility_PadFoundation");
            }
        }

        /// <summary>
        /// Visible only while the category is StripFoundation; otherwise the getter returns
        /// Collapsed.
        /// </summary>
        public Visibility isVisibility_StripFoundation
        {
            get
            {
                _stripFoundationVisibility = SuperiorSelection == SuperiorSelection.StripFoundation ? Visibility.Visible : Visibility.Collapsed;
                return _stripFoundationVisibility;
            }
            set
            {
                _stripFoundationVisibility = value;
                RaisePropertyChanged("isVisibility_StripFoundation");
            }
        }

        /// <summary>
        /// Visible only while the category is PileCap. Together with the other two getters, at most
        /// one of the three is Visible at any time.
        /// </summary>
        public Visibility isVisibility_PileCap
        {
            get
            {
                _pileCapVisibility = SuperiorSelection == SuperiorSelection.PileCap ? Visibility.Visible : Visibility.Collapsed;
                return _pileCapVisibility;
            }
            set
            {
                _pileCapVisibility = value;
                RaisePropertyChanged("isVisibility_PileCap");
            }
        }

        /// <summary>
        /// Callback that receives a shape and a flag: the Type setter passes false and
        /// DblClick_OnExecute passes true.
        /// </summary>
        private Action<SelectionTypes, bool> _select;
        /// <summary>
        /// Current shape as seen by this view model. Only the category switch in SuperiorSelection
        /// also writes the model's SelectionType.
        /// </summary>
        private SelectionTypes _type;
        private GeometryModel _geometryModel;
        private Visibility _padFoundationVisibility;
        private Visibility _stripFoundationVisibility;
        private Visibility _pileCapVisibility;

        /// <summary>
        /// The starting shape is copied from the model without calling _select, so the host gets no
        /// report at construction. No category check runs until SuperiorSelection is assigned. The
        /// visibility fields set here never reach bindings, because the getters recompute them.
        /// </summary>
        public SelectViewModel(Action<SelectionTypes, bool> select, GeometryModel geometryModel)
        {
            _stripFoundationVisibility = Visibility.Collapsed;
            _pileCapVisibility = Visibility.Collapsed;
            _type = geometryModel.SelectionType;
            _select = select;
            _geometryModel = geometryModel;
        }

        /// <summary>
        /// The setter stores the value before calling _select, so a callback that reads Type sees
        /// the new shape. The change is raised only after the callback returns. Equal values are
        /// not skipped, so every assignment calls the callback.
        /// </summary>
        public SelectionTypes Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                _select(_type, arg2: false);
                RaisePropertyChanged("Type");
            }
        }

        private DelegateCommand _dblClickCommand;

        /// <summary>
        /// Created on the first read and cached, so every later read and binding gets the same
        /// command instance.
        /// </summary>
        public ICommand DblClick
        {
            get
            {
                if (_dblClickCommand == null)
                {
                    _dblClickCommand = new DelegateCommand(DblClick_OnExecute);
                }
                return _dblClickCommand;
            }
        }

        /// <summary>
        /// Bypasses the Type setter, so _type is unchanged and no property change is raised; only
        /// the flag differs from the setter's call.
        /// </summary>
        private void DblClick_OnExecute()
        {
            // Reports the last shape assigned through Type (each shape command below assigns it) or
            // loaded at construction.
            _select(_type, arg2: true);
        }

        private DelegateCommand _padOneCommand;

        public ICommand PadOne
        {
            get
            {
                if (_padOneCommand == null)
                {
                    // Like the other shape commands, this assigns its shape through Type, which
                    // reports it to the host.
                    _padOneCommand = new DelegateCommand(This_PadOne);
                }
                return _padOneCommand;
            }
        }

        /// <summary>
        /// Nothing here checks the shape against the current SuperiorSelection, so a shape command
        /// can set a shape from another category.
        /// </summary>
        private void This_PadOne()
        {
            Type = SelectionTypes.PadOne;
        }

        private DelegateCommand _stepPadOneCommand;

        public ICommand StepPadOne
        {
            get
            {
                if (_stepPadOneCommand == null)
                {
                    _stepPadOneCommand = new DelegateCommand(This_StepPadOne);
                }
                return _stepPadOneCommand;
            }
        }

        /// <summary>
        /// Assigns the stepped variant of the first pad shape; the category is not changed.
        /// </summary>
        private void This_StepPadOne()
        {
            Type = SelectionTypes.StepPadOne;
        }

        private DelegateCommand _trapezPadOneCommand;

        public ICommand TrapezPadOne
        {
            get
            {
                if (_trapezPadOneCommand == null)
                {
                    _trapezPadOneCommand = new DelegateCommand(TrapezPadOne_OnExecute);
                }
                return _trapezPadOneCommand;
            }
        }

        /// <summary>
        /// Uses a different handler naming pattern from the This_ handlers but works the same way,
        /// through Type.
        /// </summary>
        private void TrapezPadOne_OnExecute()
        {
            Type = SelectionTypes.TrapezPadOne;
        }

        private DelegateCommand _padTwoCommand;

        public ICommand PadTwo
        {
            get
            {
                if (_padTwoCommand == null)
                {
                    _padTwoCommand = new DelegateCommand(This_PadTwo);
                }
                return _padTwoCommand;
            }
        }

        /// <summary>
        /// Sets PadTwo, which the category switch also accepts as a pad shape.
        /// </summary>
        private void This_PadTwo()
        {
            Type = SelectionTypes.PadTwo;
        }

        private DelegateCommand _stepPadTwoCommand;

        public ICommand StepPadTwo
        {
            get
            {
                if (_stepPadTwoCommand == null)
                {
                    _stepPadTwoCommand = new DelegateCommand(This_StepPadTwo);
                }
                return _stepPadTwoCommand;
            }
        }

        /// <summary>
        /// Sets StepPadTwo through Type, so the callback runs with false.
        /// </summary>
        private void This_StepPadTwo()
        {
            Type = SelectionTypes.StepPadTwo;
        }

        private DelegateCommand _trapezPadTwoCommand;

        public ICommand TrapezPadTwo
        {
            get
            {
                if (_trapezPadTwoCommand == null)
                {
                    _trapezPadTwoCommand = new DelegateCommand(This_TrapezPadTwo);
                }
                return _trapezPadTwoCommand;
            }
        }

        /// <summary>
        /// Sets TrapezPadTwo through Type, so the callback runs with false.
        /// </summary>
        private void This_TrapezPadTwo()
        {
            Type = SelectionTypes.TrapezPadTwo;
        }

        private DelegateCommand _circPadOneCommand;

        public ICommand CircPadOne
        {
            get
            {
                if (_circPadOneCommand == null)
                {
                    _circPadOneCommand = new DelegateCommand(This_CircPadOne);
                }
                return _circPadOneCommand;
            }
        }

        /// <summary>
        /// Sets CircPadOne, the only circular shape among the pad shapes accepted by the category
        /// switch.
        /// </summary>
        private void This_CircPadOne()
        {
            Type = SelectionTypes.CircPadOne;
        }

        private DelegateCommand _stripCommand;

        public ICommand Strip
        {
            get
            {
                if (_stripCommand == null)
                {
                    _stripCommand = new DelegateCommand(This_Strip);
                }
                return _stripCommand;
            }
        }

        /// <summary>
        /// Sets Strip, the same shape the strip category falls back to.
        /// </summary>
        private void This_Strip()
        {
            Type = SelectionTypes.Strip;
        }

        private DelegateCommand _stepStripCommand;

        public ICommand StepStrip
        {
            get
            {
                if (_stepStripCommand == null)
                {
                    _stepStripCommand = new DelegateCommand(This_StepStrip);
                }
                return _stepStripCommand;
            }
        }

        /// <summary>
        /// Sets StepStrip through Type, so the callback runs with false.
        /// </summary>
        private void This_StepStrip()
        {
            Type = SelectionTypes.StepStrip;
        }

        private DelegateCommand _trapezStripCommand;

        public ICommand TrapezStrip
        {
            get
            {
                if (_trapezStripCommand == null)
                {
                    _trapezStripCommand = new DelegateCommand(This_TrapezStrip);
                }
                return _trapezStripCommand;
            }
        }

        /// <summary>
        /// Sets TrapezStrip through Type, so the callback runs with false.
        /// </summary>
        private void This_TrapezStrip()
        {
            Type = SelectionTypes.TrapezStrip;
        }

        private DelegateCommand _pileCap1Command;

        /// <summary>
        /// The command name does not match the shape it sets: PileCap1 assigns PileCapSimple.
        /// </summary>
        public ICommand PileCap1
        {
            get
            {
                if (_pileCap1Command == null)
                {
                    _pileCap1Command = new DelegateCommand(This_PileCap1);
                }
                return _pileCap1Command;
            }
        }

        private void This_PileCap1()
        {
            Type = SelectionTypes.PileCapSimple;
        }

        private DelegateCommand _pileCap2Command;

        /// <summary>
        /// PileCap2 assigns PileCapPermuted. No command in this class assigns PileCap3, although
        /// the category switch accepts it when the model already holds it.
        /// </summary>
        public ICommand PileCap2
        {
            get
            {
                if (_pileCap2Command == null)
                {
                    _pileCap2Command = new DelegateCommand(This_PileCap2);
                }
                return _pileCap2Command;
            }
        }

        /// <summary>
        /// Sets PileCapPermuted through Type, so the callback runs with false.
        /// </summary>
        private void This_PileCap2()
        {
            Type = SelectionTypes.PileCapPermuted;
        }
    }
}
