/*
 * User control that only loads its XAML layout and holds no state or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for RemainingDaysControl.xaml
    /// </summary>
    public partial class RemainingDaysControl : UserControl
    {
        public RemainingDaysControl()
        {
            InitializeComponent();
        }
    }
}
