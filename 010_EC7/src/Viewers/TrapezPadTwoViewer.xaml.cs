using System.Windows.Media.Media3D;
using System.Linq.Expressions;
using System.Windows;
using System.CodeDom.Compiler;
using System.Windows.Ink;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using BraveRex.Controls;
using BraveRex.Controls.Dialogs;
namespace EC7.Viewers
{
    /// <summary>
    /// Interaction logic for TrapezPadTwoViewer.xaml
    /// </summary>
    public partial class TrapezPadTwoViewer : ScalableUserControl
    {

        /// <summary>
        /// Constructor for the trapezoidal two-column pad view; its markup defines no content, so
        /// anything it shows comes from the ScalableUserControl base or from code outside this
        /// file.
        /// </summary>
        public TrapezPadTwoViewer()
        {

            // Loads the XAML part of this control, so it must run before any named element is
            // used.
            InitializeComponent();
        }
    }
}
