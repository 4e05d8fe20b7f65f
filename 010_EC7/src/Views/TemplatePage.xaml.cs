using System.Windows.Controls;


namespace EC7.Views
{
  /// <summary>
  /// Interaction logic for TemplatePage.xaml
  /// </summary>
  public partial class TemplatePage: Page
  {
    /// <summary>
    /// Loads the empty grid defined in TemplatePage.xaml; the page carries no logic of its own.
    /// </summary>
    public TemplatePage()
    {
      InitializeComponent();
    }
  }



}
