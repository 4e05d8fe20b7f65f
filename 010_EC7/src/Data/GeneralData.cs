using System.Windows;
using BraveRex.Data;
using BraveRex.Database;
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
      // A fresh model is created so GeneralModel is never null unless a caller sets it so. Its
      // concrete and reinforcement are those of the materials table.
      _generalModel = new EC7.Models.GeneralModel();
      _generalModel.ConcreteMaterials = ReadMaterials(Material.MaterialType.Concrete);
      _generalModel.SteelMaterials = ReadMaterials(Material.MaterialType.Reinforcement);
    }

    private static MaterialList ReadMaterials(Material.MaterialType type)
    {
      MaterialDatabase database = new MaterialDatabase();
      database.SelectedType = type;
      MaterialList materials = new MaterialList();
      foreach (Material material in database.DatabaseMaterials.Items)
        materials.Items.Add(material);
      database.Finish();
      return materials;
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
