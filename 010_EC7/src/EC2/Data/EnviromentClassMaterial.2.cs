using System.Collections.ObjectModel;
using BraveRex.Data;
using EC7;
using CalculationData = GeoSoilSolver.Data;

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
        public readonly static EnviromentClassMaterial Names = new EnviromentClassMaterial();



    }
}
