/*
 * Declares the backing fields of a view model that derives from ValidatingViewModel, with no logic
 * of its own. The fields fall into groups: references to several model objects and a material
 * selector, a parameterless callback, double values, bool flags, WPF tooltips, WPF visibility
 * values and a command. Their initial values set the starting state until something assigns them.
 */
namespace EC7.ViewModels
{
    public partial class GeometryDataViewModel : BraveRex.ViewModels.ValidatingViewModel
    {
        /// <summary>
        /// Fields only; selection starts as PadOne (the plain box pad) until set otherwise.
        /// </summary>
        private SelectionTypes selectionType = SelectionTypes.PadOne;

        /// <summary>
        /// Reference-type fields with no initializer, such as this model and those below it, start
        /// null until assigned.
        /// </summary>
        private EC7.Models.GeometryModel geometryModel;

        private EC7.Models.GeneralModel generalModel;

        private EC7.Models.ReinforcementParamModel reinforcementParamModel;

        /// <summary>
        /// Takes no arguments and returns nothing; it is null until a delegate is assigned.
        /// </summary>
        private System.Action changedCallback;

        private EC7.Models.DesignOptimization designOptimization;

        private BraveRex.Data.MaterialSelector materialSelector;

        /// <summary>
        /// default(double) is 0.0, so every double here starts at zero, the same value _L2 and _l2
        /// get from their explicit 0.0 initializers.
        /// </summary>
        private double _B = default(double);

        private double _B1 = default(double);

        private double _b1 = default(double);

        private double _B2 = default(double);

        private double _b2 = default(double);

        private double _e2 = default(double);

        private double _ex1 = default(double);

        private double _ex2 = default(double);

        private double _ey = default(double);

        private double _L = default(double);

        private double _L1 = default(double);

        private double _l1 = default(double);

        private double _L2 = 0.0;

        private double _l2 = 0.0;

        private double _h = default(double);

        private double _h1 = default(double);

        private double _h2 = default(double);

        private double _R = default(double);

        private double _r1 = default(double);

        private double _De = default(double);

        private double _Bu = default(double);

        private double _Bb = default(double);

        private double _Ll = default(double);

        private double _Lp = default(double);

        /// <summary>
        /// Only _reactionClassValueMaximum and _isFixR start true; the rest start false, either
        /// explicitly or by the bool default.
        /// </summary>
        private bool _reactionClassValueMaximum = true;

        private bool _reactionClassValueAverage = false;

        private bool _isCircCol = false;

        private bool _isFixDe = false;

        private bool _isFixR = true;

        /// <summary>
        /// Each ToolTip field starts null, so no tooltip object exists until one is assigned.
        /// </summary>
        private System.Windows.Controls.ToolTip _BToolTip;

        private System.Windows.Controls.ToolTip _LToolTip;

        private System.Windows.Controls.ToolTip _hToolTip;

        private System.Windows.Controls.ToolTip _RToolTip;

        private System.Windows.Controls.ToolTip _DeToolTip;

        /// <summary>
        /// With no initializer, _isFixh and _isFixL start false, matching _isFixBu and _isFixB,
        /// which are set false explicitly.
        /// </summary>
        private bool _isFixh;

        private bool _isFixBu = false;

        private bool _isFixB = false;

        private bool _isFixL;

        private System.Windows.Controls.ToolTip helpToolTip6;

        /// <summary>
        /// optionFlag10 starts false by the bool default, like optionFlag11 to optionFlag13, which
        /// are set false explicitly.
        /// </summary>
        private bool optionFlag10;

        private System.Windows.Controls.ToolTip helpToolTip7;

        private bool optionFlag11 = false;

        private System.Windows.Controls.ToolTip helpToolTip8;

        private bool optionFlag12 = false;

        private System.Windows.Controls.ToolTip helpToolTip9;

        private bool optionFlag13 = false;

        /// <summary>
        /// All eight visibility fields start Collapsed, which in WPF hides an element and gives it
        /// no layout space, unlike Hidden.
        /// </summary>
        private System.Windows.Visibility sectionVisibility1 = System.Windows.Visibility.Collapsed;

        private System.Windows.Visibility sectionVisibility2 = System.Windows.Visibility.Collapsed;

        private System.Windows.Visibility sectionVisibility3 = System.Windows.Visibility.Collapsed;

        private System.Windows.Visibility sectionVisibility4 = System.Windows.Visibility.Collapsed;

        private System.Windows.Visibility sectionVisibility5 = System.Windows.Visibility.Collapsed;

        private System.Windows.Visibility sectionVisibility6 = System.Windows.Visibility.Collapsed;

        private System.Windows.Visibility sectionVisibility7 = System.Windows.Visibility.Collapsed;

        private System.Windows.Visibility sectionVisibility8 = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// Starts null, so a command object must be assigned before it can be bound or executed.
        /// </summary>
        private EC7.Commands.DelegateCommand geometryCommand;
    }
}
