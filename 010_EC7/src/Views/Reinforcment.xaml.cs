/*
 * Code-behind for the reinforcement view, which builds its XAML content and keeps a
 * RobotUnitSettings instance for the lifetime of each view.
 */
using System.Media;
using System.Windows;
using System.Windows.Controls;
using BIMCommonUtils.Converters.Units;

namespace EC7.Views
{
    /// <summary>
    /// Interaction logic for Reinforcment.xaml
    /// </summary>
    public partial class ReinforcmentView : UserControl
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this instance exists before
        /// InitializeComponent is called.
        /// </summary>
        RobotUnitSettings robotUnitSettings = new RobotUnitSettings();
        public ReinforcmentView()
        {
            InitializeComponent();

        }

    }
}
