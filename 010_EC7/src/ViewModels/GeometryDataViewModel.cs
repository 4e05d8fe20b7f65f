namespace EC7.ViewModels
{
    public partial class GeometryDataViewModel : BraveRex.ViewModels.ValidatingViewModel
    {
        /// <summary>
        /// Fields only; selection starts as PadOne (the plain box pad) until set otherwise.
        /// </summary>
        private SelectionTypes selectionType = SelectionTypes.PadOne;

        private EC7.Models.GeometryModel geometryModel;

        private EC7.Models.GeneralModel generalModel;

        private EC7.Models.ReinforcementParamModel reinforcementParamModel;

        /// <summary>
        /// Stored delegate for reporting changes; it may be null if none was supplied, so check
        /// before invoking.
        /// </summary>
        private System.Action changedCallback;

        private EC7.Models.DesignOptimization designOptimization;

        private BraveRex.Data.MaterialSelector materialSelector;

        /// <summary>
        /// Dimensions start at zero through default(double); downstream code should treat zero as
        /// "not yet entered" rather than as a valid size.
        /// </summary>
        private double geometryValue1 = default(double);

        private double geometryValue2 = default(double);

        private double geometryValue3 = default(double);

        private double geometryValue4 = default(double);

        private double geometryValue5 = default(double);

        private double geometryValue6 = default(double);

        private double geometryValue7 = default(double);

        private double geometryValue8 = default(double);

        private double geometryValue9 = default(double);

        private double geometryValue10 = default(double);

        private double geometryValue11 = default(double);

        private double geometryValue12 = default(double);

        /// <summary>
        /// These two are written as 0.0 instead of default(double), but the value is the same zero.
        /// </summary>
        private double geometryValue13 = 0.0;

        private double geometryValue14 = 0.0;

        private double geometryValue15 = default(double);

        private double geometryValue16 = default(double);

        private double geometryValue17 = default(double);

        private double geometryValue18 = default(double);

        private double geometryValue19 = default(double);

        private double geometryValue20 = default(double);

        private double geometryValue21 = default(double);

        private double geometryValue22 = default(double);

        private double geometryValue23 = default(double);

        private double geometryValue24 = default(double);

        /// <summary>
        /// Only flags 1 and 5 start true; the rest start false, either explicitly or by the bool
        /// default.
        /// </summary>
        private bool optionFlag1 = true;

        private bool optionFlag2 = false;

        private bool optionFlag3 = false;

        private bool optionFlag4 = false;

        private bool optionFlag5 = true;

        /// <summary>
        /// Tooltip fields start null until assigned, so bindings show no help text before then.
        /// </summary>
        private System.Windows.Controls.ToolTip helpToolTip1;

        private System.Windows.Controls.ToolTip helpToolTip2;

        private System.Windows.Controls.ToolTip helpToolTip3;

        private System.Windows.Controls.ToolTip helpToolTip4;

        private System.Windows.Controls.ToolTip helpToolTip5;

        private bool optionFlag6;

        private bool optionFlag7 = false;

        private bool optionFlag8 = false;

        private bool optionFlag9;

        private System.Windows.Controls.ToolTip helpToolTip6;

        private bool optionFlag10;

        private System.Windows.Controls.ToolTip helpToolTip7;

        private bool optionFlag11 = false;

        private System.Windows.Controls.ToolTip helpToolTip8;

        private bool optionFlag12 = false;

        private System.Windows.Controls.ToolTip helpToolTip9;

        private bool optionFlag13 = false;

        /// <summary>
        /// Every section starts collapsed, so nothing appears in these regions until its visibility
        /// is set to Visible.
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
        /// The command is null until assigned; a binding to it stays inactive until then.
        /// </summary>
        private EC7.Commands.DelegateCommand geometryCommand;
    }
}
