/*
 * Window code-behind that creates its view model with a reference to itself and exposes that view
 * model's pile results, either directly or as a new copy.
 */
using System.Windows;

using RobotGeo.ViewModel;

namespace RobotGeo.View
{
    /// <summary>
    /// Pop-up window with the options for sending pile data to Robot.
    /// </summary>
    public partial class SendOptionsForRobotPopUp : Window
    {
        private SendOptionsForRobotPopUpViewModel viewModel;

        //Constructor
        public SendOptionsForRobotPopUp()
        {
            this.InitializeComponent();

            // The same view model instance is both kept in the field and bound as DataContext, so
            // Results reads what the bindings edited.
            this.DataContext = this.viewModel = new SendOptionsForRobotPopUpViewModel(this);
        }

        //Properties
        public bool IsEnable_ThirdBorder
        {
            // Write-only; in WPF, disabling the border also disables every control nested inside
            // it.
            set { this.borderThird.IsEnabled = value; }
        }

        public RobotPileK Results
        {
            get { return this.viewModel.Results; }
        }

        //Methods
        public RobotPileK ResultsClone()
        {
            RobotPileK obj = this.viewModel.Results;
            return new RobotPileK(obj.kx, obj.kt, obj.kp, obj.kb, obj.kr, obj.isSetAllPileData, obj.isPullPileEnabled, obj.ReplaceDirXonY);
        }
    }
}
