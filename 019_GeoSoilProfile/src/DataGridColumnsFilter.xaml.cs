/*
 * Code-behind for a WPF window that adds no behavior beyond what its XAML declares.
 */
using System.Windows;
using System.Windows.Controls;

namespace GeoSoilProfile
{
  /// <summary>
  /// Interaction logic for DataGridColumnsFilter.xaml
  /// </summary>
  public partial class DataGridColumnsFilter : Window
  {
    #region Constructor

    public DataGridColumnsFilter()
    {
      // Builds the controls declared in XAML; named elements exist only after this call.
      InitializeComponent();
    }

    #endregion
  }
}
