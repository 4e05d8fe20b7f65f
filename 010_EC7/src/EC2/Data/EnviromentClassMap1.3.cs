/*
 * Gives environment class 1 a resource-backed list of pairs whose default collection view hides
 * the XD3 entry, except when Create got a culture whose name does not start with
 * Resources.LanguageAcronyme.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using BraveRex;
using BraveRex.Data;
using EC7.Properties;
using System.Windows.Data;

namespace EC2.Data
{
  /// <summary>
  /// Maps codes for environment class 1 to strings from resources.
  /// </summary>
  public class EnviromentClassMap1 : BraveRex.Data.EnumToValueMap<EnviromentClass1>
  {
    private CultureInfo m_CurrentCulture;

    /// <summary>
    /// The culture is stored before the filter is attached because the filter reads it for every
    /// item the view tests.
    /// </summary>
    protected override void Create(System.Collections.ObjectModel.ObservableCollection<BraveRex.Data.EnumToValueMap<
      EnviromentClass1>.EnumValuePair<EnviromentClass1>> strings, ResourceManager manager, CultureInfo culture)
    {
      base.Create(strings, manager, culture);
      m_CurrentCulture = culture;
      ICollectionView view = CollectionViewSource.GetDefaultView(strings);
      view.Filter = CultureFilter;
    }

    public bool CultureFilter(object pair)
    {
      // IndexOf returning 0 means the name starts with the acronym; any other result, including -1
      // for not found, shows all pairs.
      if (m_CurrentCulture != null && m_CurrentCulture.Name.IndexOf(Resources.LanguageAcronyme) != 0)
      {
        return true;
      }
      if (pair != null)
      {
        var enumValue = pair as EnumValuePair<EnviromentClass1>;
        return !(enumValue.Key == EnviromentClass1.XD3);
      }
      // A null item is excluded.
      return false;
    }
    
    static EnviromentClassMap1() { Names = new EnviromentClassMap1(); }
  }
}
