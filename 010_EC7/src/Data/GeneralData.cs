using System.Windows;
using BraveRex.Data;
using EC7.Data;
using EC7.Models;

namespace EC7.Data
{
  /// <summary>
  /// Project-wide settings holder that exposes its GeneralModel.
  /// </summary>
  public class GeneralData : GeneralBase<ProjectData, GeneralData, ElementData, IssueData>
  {
    private GeneralModel _generalModel;

    public GeneralData()
      : base()
    {
      // A fresh model is created so GeneralModel is never null unless a caller sets it so.
      _generalModel = new EC7.Models.GeneralModel();
    }

    public GeneralModel GeneralModel
    {
      get
      {
        return _generalModel;
      }
      set
      {
        _generalModel = value;
      }
    }
  }
}
