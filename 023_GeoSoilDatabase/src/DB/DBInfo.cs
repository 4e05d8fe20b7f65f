/*
 * Maps the GeoDBModel DBInfo entity, a row keyed by a long Id with optional Name and Version
 * strings, onto an Entity Framework object. Every setter wraps a SetValidValue call in change
 * notifications, so the change tracker records each assignment.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
    [EdmEntityType(NamespaceName = "GeoDBModel", Name = "DBInfo")]
    [DataContract(IsReference = true)]
    [Serializable]
    public class DBInfo : System.Data.Objects.DataClasses.EntityObject
    {
        private long _Id;
        private string _Name;
        private string _Version;

        /// <summary>
        /// Only Id is required; Name and Version start as null.
        /// </summary>
        public static DBInfo CreateDBInfo(long id)
        {
            DBInfo dbInfo = new DBInfo();
            dbInfo.Id = id;
            return dbInfo;
        }

        #region 基元属性
    
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public long Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Because of this guard, setting Id to its current value raises no notification,
                // while any other value is reported as a key change.
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // This is reported even when the value is unchanged; the true flag lets Name be
                // null.
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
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
                ReportPropertyChanging("Version");
                _Version = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Version");
            }
        }

        #endregion
    }
}
