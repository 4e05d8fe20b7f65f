using System;

namespace GeoSoilDatabase.DB
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="CohesiveProperty")]
    [global::System.Serializable()]
    public partial class CohesiveProperty : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CohesiveProperty object.
        /// </summary>
        /// <param name="typeID">Initial value of the TypeID property.</param>
        public static CohesiveProperty CreateCohesiveProperty(global::System.Int64 typeID)
        {
            CohesiveProperty cohesiveProperty = new CohesiveProperty();
            cohesiveProperty.TypeID = typeID;
            return cohesiveProperty;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int64 TypeID
        {
            get
            {
                return _TypeID;
            }
            set
            {
                if (_TypeID != value)
                {
                    OnTypeIDChanging(value);
                    ReportPropertyChanging("TypeID");
                    _TypeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TypeID");
                    OnTypeIDChanged();
                }
            }
        }
        private global::System.Int64 _TypeID;
        partial void OnTypeIDChanging(global::System.Int64 value);
        partial void OnTypeIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ConsolidatonEnum
        {
            get
            {
                return _ConsolidatonEnum;
            }
            set
            {
                OnConsolidatonEnumChanging(value);
                ReportPropertyChanging("ConsolidatonEnum");
                _ConsolidatonEnum = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ConsolidatonEnum");
                OnConsolidatonEnumChanged();
            }
        }
        private global::System.String _ConsolidatonEnum;
        partial void OnConsolidatonEnumChanging(global::System.String value);
        partial void OnConsolidatonEnumChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ConsolidationType
        {
            get
            {
                return _ConsolidationType;
            }
            set
            {
                OnConsolidationTypeChanging(value);
                ReportPropertyChanging("ConsolidationType");
                _ConsolidationType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ConsolidationType");
                OnConsolidationTypeChanged();
            }
        }
        private global::System.String _ConsolidationType;
        partial void OnConsolidationTypeChanging(global::System.String value);
        partial void OnConsolidationTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Poisson
        {
            get
            {
                return _Poisson;
            }
            set
            {
                OnPoissonChanging(value);
                ReportPropertyChanging("Poisson");
                _Poisson = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Poisson");
                OnPoissonChanged();
            }
        }
        private Nullable<global::System.Double> _Poisson;
        partial void OnPoissonChanging(Nullable<global::System.Double> value);
        partial void OnPoissonChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> ConsolidationIndex
        {
            get
            {
                return _ConsolidationIndex;
            }
            set
            {
                OnConsolidationIndexChanging(value);
                ReportPropertyChanging("ConsolidationIndex");
                _ConsolidationIndex = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConsolidationIndex");
                OnConsolidationIndexChanged();
            }
        }
        private Nullable<global::System.Double> _ConsolidationIndex;
        partial void OnConsolidationIndexChanging(Nullable<global::System.Double> value);
        partial void OnConsolidationIndexChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> InitialYoungCurveCoefA
        {
            get
            {
                return _InitialYoungCurveCoefA;
            }
            set
            {
                OnInitialYoungCurveCoefAChanging(value);
                ReportPropertyChanging("InitialYoungCurveCoefA");
                _InitialYoungCurveCoefA = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitialYoungCurveCoefA");
                OnInitialYoungCurveCoefAChanged();
            }
        }
        private Nullable<global::System.Double> _InitialYoungCurveCoefA;
        partial void OnInitialYoungCurveCoefAChanging(Nullable<global::System.Double> value);
        partial void OnInitialYoungCurveCoefAChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> InitialYoungCurveCoefB
        {
            get
            {
                return _InitialYoungCurveCoefB;
            }
            set
            {
                OnInitialYoungCurveCoefBChanging(value);
                ReportPropertyChanging("InitialYoungCurveCoefB");
                _InitialYoungCurveCoefB = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitialYoungCurveCoefB");
                OnInitialYoungCurveCoefBChanged();
            }
        }
        private Nullable<global::System.Double> _InitialYoungCurveCoefB;
        partial void OnInitialYoungCurveCoefBChanging(Nullable<global::System.Double> value);
        partial void OnInitialYoungCurveCoefBChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> InitialYoungCurveCoefC
        {
            get
            {
                return _InitialYoungCurveCoefC;
            }
            set
            {
                OnInitialYoungCurveCoefCChanging(value);
                ReportPropertyChanging("InitialYoungCurveCoefC");
                _InitialYoungCurveCoefC = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitialYoungCurveCoefC");
                OnInitialYoungCurveCoefCChanged();
            }
        }
        private Nullable<global::System.Double> _InitialYoungCurveCoefC;
        partial void OnInitialYoungCurveCoefCChanging(Nullable<global::System.Double> value);
        partial void OnInitialYoungCurveCoefCChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> ShearAngleCurveCoefA
        {
            get
            {
                return _ShearAngleCurveCoefA;
            }
            set
            {
                OnShearAngleCurveCoefAChanging(value);
                ReportPropertyChanging("ShearAngleCurveCoefA");
                _ShearAngleCurveCoefA = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShearAngleCurveCoefA");
                OnShearAngleCurveCoefAChanged();
            }
        }
        private Nullable<global::System.Double> _ShearAngleCurveCoefA;
        partial void OnShearAngleCurveCoefAChanging(Nullable<global::System.Double> value);
        partial void OnShearAngleCurveCoefAChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> ShearAngleCurveCoefB
        {
            get
            {
                return _ShearAngleCurveCoefB;
            }
            set
            {
                OnShearAngleCurveCoefBChanging(value);
                ReportPropertyChanging("ShearAngleCurveCoefB");
                _ShearAngleCurveCoefB = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShearAngleCurveCoefB");
                OnShearAngleCurveCoefBChanged();
            }
        }
        private Nullable<global::System.Double> _ShearAngleCurveCoefB;
        partial void OnShearAngleCurveCoefBChanging(Nullable<global::System.Double> value);
        partial void OnShearAngleCurveCoefBChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> CohesionCurveCoefA
        {
            get
            {
                return _CohesionCurveCoefA;
            }
            set
            {
                OnCohesionCurveCoefAChanging(value);
                ReportPropertyChanging("CohesionCurveCoefA");
                _CohesionCurveCoefA = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohesionCurveCoefA");
                OnCohesionCurveCoefAChanged();
            }
        }
        private Nullable<global::System.Double> _CohesionCurveCoefA;
        partial void OnCohesionCurveCoefAChanging(Nullable<global::System.Double> value);
        partial void OnCohesionCurveCoefAChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> CohesionCurveCoefB
        {
            get
            {
                return _CohesionCurveCoefB;
            }
            set
            {
                OnCohesionCurveCoefBChanging(value);
                ReportPropertyChanging("CohesionCurveCoefB");
                _CohesionCurveCoefB = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohesionCurveCoefB");
                OnCohesionCurveCoefBChanged();
            }
        }
        private Nullable<global::System.Double> _CohesionCurveCoefB;
        partial void OnCohesionCurveCoefBChanging(Nullable<global::System.Double> value);
        partial void OnCohesionCurveCoefBChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> CohesionCurveCoefC
        {
            get
            {
                return _CohesionCurveCoefC;
            }
            set
            {
                OnCohesionCurveCoefCChanging(value);
                ReportPropertyChanging("CohesionCurveCoefC");
                _CohesionCurveCoefC = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohesionCurveCoefC");
                OnCohesionCurveCoefCChanged();
            }
        }
        private Nullable<global::System.Double> _CohesionCurveCoefC;
        partial void OnCohesionCurveCoefCChanging(Nullable<global::System.Double> value);
        partial void OnCohesionCurveCoefCChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> CohesionCurveCoefD
        {
            get
            {
                return _CohesionCurveCoefD;
            }
            set
            {
                OnCohesionCurveCoefDChanging(value);
                ReportPropertyChanging("CohesionCurveCoefD");
                _CohesionCurveCoefD = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohesionCurveCoefD");
                OnCohesionCurveCoefDChanged();
            }
        }
        private Nullable<global::System.Double> _CohesionCurveCoefD;
        partial void OnCohesionCurveCoefDChanging(Nullable<global::System.Double> value);
        partial void OnCohesionCurveCoefDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> CohesionCurveCoefE
        {
            get
            {
                return _CohesionCurveCoefE;
            }
            set
            {
                OnCohesionCurveCoefEChanging(value);
                ReportPropertyChanging("CohesionCurveCoefE");
                _CohesionCurveCoefE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohesionCurveCoefE");
                OnCohesionCurveCoefEChanged();
            }
        }
        private Nullable<global::System.Double> _CohesionCurveCoefE;
        partial void OnCohesionCurveCoefEChanging(Nullable<global::System.Double> value);
        partial void OnCohesionCurveCoefEChanged();

        #endregion
    
    }

    #endregion
    
}
