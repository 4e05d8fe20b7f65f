using System.Collections.ObjectModel;
using BraveRex.Data;
using EC7;

namespace EC2.Data
{
    /// <summary>
    /// Map for table EnviromentClass1
    /// </summary>
    public class EnviromentClassMaterial : EnumToValueMap<CalculationData.EnviromentClass1>
    {

        /// <summary>
        /// Map entries for EnviromentClass1
        /// </summary>
        public override ObservableCollection<EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1>> Strings
        {
            // Only the entries stored under the "Material" key are exposed, not every entry the
            // base map holds.
            get
            {
                // The key has to match the name the map entries were stored under.
                return m_Strings["Material"];
            }
        }




        /// <summary>
        /// Creates get-only property Names for xaml purposes
        /// </summary>
        // CalculationData replaces the map when the construction standard changes.
        public static EnviromentClassMaterial Names = new EnviromentClassMaterial();

        public EnviromentClassMaterial() : this(BraveRex.Culture.CurrentNationalAnnex)
        {
        }

        public EnviromentClassMaterial(System.Globalization.CultureInfo culture) : base(EC7.Properties.Resources.ResourceManager, culture, "Material")
        {
        }



    }
}
