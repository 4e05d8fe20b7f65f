/*
 * Hosts the send-options dialog and hands the window to its view model. It exposes that view
 * model's RobotPileK result to callers, either as the object it holds or as a new instance built
 * from eight of its members.
 */
using System.Windows;
using System.Windows.Controls;
using RobotGeo.ViewModel;

namespace RobotGeo.View
{
    /// <summary>
    /// Interaction logic for SendOptionsForRobotPopUp.xaml
    /// </summary>
    public partial class SendOptionsForRobotPopUp : Window
    {
        private SendOptionsForRobotPopUpViewModel _sendOptionsForRobotPopUpViewModel;

        public SendOptionsForRobotPopUp()
        {
            InitializeComponent();

            _sendOptionsForRobotPopUpViewModel = new SendOptionsForRobotPopUpViewModel(this);
            this.DataContext = _sendOptionsForRobotPopUpViewModel;
        }

        #region Properties

        /// <summary>
        /// This property is write-only. It switches the borderThird section and the controls inside
        /// it on or off together.
        /// </summary>
        public bool IsEnable_ThirdBorder { set { borderThird.IsEnabled = value; } }

        public RobotPileK Results { get { return _sendOptionsForRobotPopUpViewModel.Results; } }

        public RobotPileK ResultsClone()
        {
            var results = _sendOptionsForRobotPopUpViewModel.Results;
            // Reads Results once and passes these eight members to the constructor in this order.
            // Any member added to RobotPileK must also be added here, or the copy will lack it.
            return new RobotPileK(
                results.kx,
                results.kt,
                results.kp,
                results.kb,
                results.kr,
                results.isSetAllPileData,
                results.isPullPileEnabled,
                results.ReplaceDirXonY);
        }
        #endregion Properties
    }
}
