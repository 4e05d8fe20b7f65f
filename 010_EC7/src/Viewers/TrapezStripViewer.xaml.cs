using System.Windows.Automation;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.CodeDom.Compiler;
using Microsoft.Win32;
using System.Windows.Automation.Peers;
using BraveRex.Controls;
using BraveRex.Controls.Dialogs;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
namespace EC7.Viewers
{
    /// <summary>
    /// Interaction logic for TrapezStripViewer.xaml
    /// </summary>
    public partial class TrapezStripViewer : ScalableUserControl
    {

        /// <summary>
        /// Constructor for the trapezoidal strip view; like the two-column pad view, its markup
        /// adds no child elements of its own.
        /// </summary>
        public TrapezStripViewer()
        {

            // Loads the XAML part of this control; named elements are only available after this
            // call.
            InitializeComponent();
        }
    }
}
