using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;

namespace GeoSoilProfile
{
    /// <summary>
    /// Binds only the types a saved GeoDataService holds (the service, its layers and language, and
    /// the collections they sit in), so reading a profile whose bytes name any other type throws
    /// instead of building it. Names are resolved first, so files written by other versions still bind.
    /// </summary>
    public sealed class GeoDataServiceBinder : SerializationBinder
    {
        private static readonly Type[] allowedTypes =
        {
            typeof(GeoDataService), typeof(GeoSoilDataModel), typeof(LocalizationNameEnum),
            typeof(ObservableCollection<GeoSoilDataModel>), typeof(List<GeoSoilDataModel>), Monitor(typeof(GeoSoilDataModel)),
            typeof(ObservableCollection<int>), typeof(List<int>), Monitor(typeof(int)),
        };

        // An ObservableCollection is stored with its private reentrancy monitor.
        private static Type Monitor(Type item)
        {
            return typeof(ObservableCollection<>).GetNestedType("SimpleMonitor", BindingFlags.NonPublic).MakeGenericType(item);
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (Array.IndexOf(allowedTypes, type) < 0)
                throw new SerializationException("Type not allowed in soil profile data: " + typeName);
            return type;
        }
    }
}
