using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class GeoDBEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new GeoDBEntities object using the connection string found in the 'GeoDBEntities' section of the application configuration file.
        /// </summary>
        public GeoDBEntities() :
                base("name=GeoDBEntities", "GeoDBEntities")
        {
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new GeoDBEntities object.
        /// </summary>
        public GeoDBEntities(string connectionString) :
                base(connectionString, "GeoDBEntities")
        {
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new GeoDBEntities object.
        /// </summary>
        public GeoDBEntities(EntityConnection connection) :

            base(connection, "GeoDBEntities")
        {
            OnContextCreated();
        }
    
        #endregion

        #region ObjectSet Properties 
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Unit> Units
        {
            get
            {
                if ((_Units == null))
                {
                    _Units = base.CreateObjectSet<Unit>("Units");
                }
                return _Units;
            }
        }
        private ObjectSet<Unit> _Units;

        #endregion

    #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Units EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUnits(Unit unit)
        {
            base.AddObject("Units", unit);
        }

        #endregion

    }
    
    #endregion
    
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="Unit")]
    [Serializable()]
    public partial class Unit : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Unit object.
        /// </summary>
        /// <param name="nAME">Initial value of the NAME property.</param>
        public static Unit CreateUnit(global::System.String nAME)
        {
            Unit unit = new Unit();
            unit.NAME = nAME;
            return unit;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NAME
        {
            get
            {
                return _NAME;
            }
            set
            {
                if (_NAME != value)
                {
                    OnNAMEChanging(value);
                    ReportPropertyChanging("NAME");
                    _NAME = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("NAME");
                    OnNAMEChanged();
                }
            }
        }
        private global::System.String _NAME;
        partial void OnNAMEChanging(global::System.String value);
        partial void OnNAMEChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LENGTH
        {
            get
            {
                return _LENGTH;
            }
            set
            {
                OnLENGTHChanging(value);
                ReportPropertyChanging("LENGTH");
                _LENGTH = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LENGTH");
                OnLENGTHChanged();
            }
        }
        private global::System.String _LENGTH;
        partial void OnLENGTHChanging(global::System.String value);
        partial void OnLENGTHChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FORCE
        {
            get
            {
                return _FORCE;
            }
            set
            {
                OnFORCEChanging(value);
                ReportPropertyChanging("FORCE");
                _FORCE = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FORCE");
                OnFORCEChanged();
            }
        }
        private global::System.String _FORCE;
        partial void OnFORCEChanging(global::System.String value);
        partial void OnFORCEChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> COUNTRY
        {
            get
            {
                return _COUNTRY;
            }
            set
            {
                OnCOUNTRYChanging(value);
                ReportPropertyChanging("COUNTRY");
                _COUNTRY = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COUNTRY");
                OnCOUNTRYChanged();
            }
        }
        private Nullable<global::System.Int64> _COUNTRY;
        partial void OnCOUNTRYChanging(Nullable<global::System.Int64> value);
        partial void OnCOUNTRYChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DESCRIPTION
        {
            get
            {
                return _DESCRIPTION;
            }
            set
            {
                OnDESCRIPTIONChanging(value);
                ReportPropertyChanging("DESCRIPTION");
                _DESCRIPTION = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DESCRIPTION");
                OnDESCRIPTIONChanged();
            }
        }
        private global::System.String _DESCRIPTION;
        partial void OnDESCRIPTIONChanging(global::System.String value);
        partial void OnDESCRIPTIONChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ANGLE
        {
            get
            {
                return _ANGLE;
            }
            set
            {
                OnANGLEChanging(value);
                ReportPropertyChanging("ANGLE");
                _ANGLE = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ANGLE");
                OnANGLEChanged();
            }
        }
        private global::System.String _ANGLE;
        partial void OnANGLEChanging(global::System.String value);
        partial void OnANGLEChanged();
    
        #endregion

    }

    #endregion

    
}
