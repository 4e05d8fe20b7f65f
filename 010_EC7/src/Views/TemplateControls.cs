/*
 * Holds one shared instance of each view so that every caller gets the same object. The static
 * constructor builds all eleven views together the first time any member of the class is touched.
 */
using System.Windows.Controls;


namespace EC7.Views
{
  public static class TemplateControls
  {
    #region Properties
  
    /// <summary>
    /// The setters are private and only the static constructor assigns them, so each property keeps
    /// returning the same view object.
    /// </summary>
    public static SelectView SelectView { get; private set; }  
    public static DesignParametersView DesignParametersView { get; private set; }
    public static ReinforcementParametersView ReinforcementParametersView { get; private set; }
    public static GeometryView GeometryView { get; private set; }
    public static PileCapDataView PileCapDataView { get; private set; }
    public static LoadsView LoadsView { get; private set; }
    public static ReinforcmentView ReinforcmentView { get; private set; }    
    public static EC7View EC7View { get; private set; }

    public static SLSView SLSView { get; private set; }
    public static ULSView ULSView { get; private set; }

    public static SoilParametersView SoilParametersView { get; private set; }
    
    #endregion

    #region Constructors
    
    /// <summary>
    /// This runs once, on whichever thread first touches the class. WPF controls need an STA
    /// thread, so that first access should come from the UI thread.
    /// </summary>
    static TemplateControls()
    {
      SelectView = new SelectView();  
      DesignParametersView = new DesignParametersView() ;    
      ReinforcementParametersView = new ReinforcementParametersView();  
      GeometryView = new GeometryView() ;     
      PileCapDataView = new PileCapDataView();
      LoadsView = new LoadsView();
      ReinforcmentView = new ReinforcmentView();
      EC7View = new EC7View();
      SLSView = new SLSView();
      ULSView = new ULSView();
      SoilParametersView = new SoilParametersView();
    }
    
    #endregion



  }
}
