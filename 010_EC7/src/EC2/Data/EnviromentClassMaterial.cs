/*
 * Maps CalculationData.EnviromentClass1 values to value pairs and publishes one shared instance
 * through the inherited Names property.
 */
using System.Collections.ObjectModel;
using BraveRex.Data;

namespace EC2.Data
{
    public class EnviromentClassMaterial : EnumToValueMap<CalculationData.EnviromentClass1>
    {
        private static readonly string s_StringsKey;

        static EnviromentClassMaterial()
        {
            s_StringsKey = "";
            Names = new EnviromentClassMaterial();
        }

        /// <summary>
        /// Looks up the inherited m_Strings collection with the key fixed once in the static
        /// constructor.
        /// </summary>
        public override ObservableCollection<EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1>> Strings => m_Strings[s_StringsKey];
    }
}
