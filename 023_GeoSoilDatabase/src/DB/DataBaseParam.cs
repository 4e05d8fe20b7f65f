/*
 * Maps the GeoDBModel DataBaseParam entity, keyed by the string Code with an optional Version,
 * onto an Entity Framework object whose setters report each change to the tracker.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
    [EdmEntityType(NamespaceName = "GeoDBModel", Name = "DataBaseParam")]
    [DataContract(IsReference = true)]
    [Serializable]
    public class DataBaseParam : System.Data.Objects.DataClasses.EntityObject
    {
        private string _Code;
        private string _Version;

        /// <summary>
        /// The code is stored through the Code setter. Passing null to a fresh object leaves Code
        /// null, because the setter's equality guard skips the store entirely.
        /// </summary>
        public static DataBaseParam CreateDataBaseParam(string code)
        {
            DataBaseParam dataBaseParam = new DataBaseParam();
            dataBaseParam.Code = code;
            return dataBaseParam;
        }

        #region 基元属性
    
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                if (_Code != value)
                {
                    ReportPropertyChanging("Code");
                    // The false flag makes SetValidValue reject null, so a null key can only get
                    // past the guard when Code is already null.
                    _Code = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Code");
                }
            }
        }
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                // Version accepts null and is reported on every assignment.
                ReportPropertyChanging("Version");
                _Version = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Version");
            }
        }

        #endregion
    }
}
