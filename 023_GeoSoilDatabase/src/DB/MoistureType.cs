/*
 * Maps one row of the GeoDBModel entity named MoistureType to an Entity Framework object with a
 * 64-bit key and two nullable text columns. Each setter wraps its field write in
 * ReportPropertyChanging and ReportPropertyChanged so the owning context can record the change.
 * CreateMoistureType builds an instance with only the key filled in.
 */
namespace GeoSoilDatabase.DB
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="MoistureType")]
    public class MoistureType : EntityObject
    {
        /// <summary>
        /// Key column, so it cannot be null. The setter skips the whole notify-and-write sequence
        /// when the value is unchanged. For example, assigning 0 to a new object, whose field
        /// already holds 0, raises no notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 MoistureID
        {
            get
            {
                return _MoistureID;
            }
            set
            {
                if (_MoistureID != value)
                {
                    ReportPropertyChanging("MoistureID");
                    _MoistureID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("MoistureID");
                }
            }
        }
        /// <summary>
        /// Backing field for the key; it starts at 0 until the setter runs.
        /// </summary>
        private global::System.Int64 _MoistureID;
        
        /// <summary>
        /// Optional text column exposed under the name MoistureType1. Unlike the key, there is no
        /// equality check, so every assignment reports a change, even one that repeats the current
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MoistureType1
        {
            get
            {
                return _MoistureType1;
            }
            set
            {
                ReportPropertyChanging("MoistureType1");
                // The true argument lets SetValidValue accept null for this nullable column.
                _MoistureType1 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MoistureType1");
            }
        }
        private global::System.String _MoistureType1;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MoistureEnum
        {
            get
            {
                return _MoistureEnum;
            }
            set
            {
                ReportPropertyChanging("MoistureEnum");
                // Null is allowed here too, matching IsNullable=true on the attribute.
                _MoistureEnum = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MoistureEnum");
            }
        }
        private global::System.String _MoistureEnum;


        /// <summary>
        /// 创建一个新的 MoistureType 对象。
        /// </summary>
        /// <param name="moistureID">MoistureID 属性的初始值。</param>
        public static MoistureType CreateMoistureType(global::System.Int64 moistureID)
        {
            MoistureType moistureType = new MoistureType();
            // Assigning through the property rather than the field sends the key through the
            // equality check and the notifications.
            moistureType.MoistureID = moistureID;
            return moistureType;
        }
    
    }
}
