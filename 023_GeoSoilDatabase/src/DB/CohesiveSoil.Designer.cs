namespace GeoSoilDatabase.DB {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// There are no comments for GeoSoilDatabase.DB.CohesiveSoil in the schema.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="CohesiveSoil")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CohesiveSoil : EntityObject {
        /// <summary>
        /// Create a new CohesiveSoil object.
        /// </summary>
        /// <param name="soilID">Initial value of the SoilID property.</param>
        public static CohesiveSoil CreateCohesiveSoil(global::System.Int64 soilID) {
            CohesiveSoil cohesiveSoil = new CohesiveSoil();
            cohesiveSoil.SoilID = soilID;
            return cohesiveSoil;
        }
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property SoilID in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 SoilID {
            get {
                return _SoilID;
            }
            set {
                if (_SoilID != value) {
                    OnSoilIDChanging(value);
                    ReportPropertyChanging("SoilID");
                    _SoilID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SoilID");
                    OnSoilIDChanged();
                }
            }
        }
        private global::System.Int64 _SoilID;
        partial void OnSoilIDChanging(global::System.Int64 value);
        partial void OnSoilIDChanged();
    
        /// <summary>
        /// There are no comments for Property Type in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type {
            get {
                return _Type;
            }
            set {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.String _Type;
        partial void OnTypeChanging(global::System.String value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// There are no comments for Property SoilSymbol in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoilSymbol {
            get {
                return _SoilSymbol;
            }
            set {
                OnSoilSymbolChanging(value);
                ReportPropertyChanging("SoilSymbol");
                _SoilSymbol = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SoilSymbol");
                OnSoilSymbolChanged();
            }
        }
        private global::System.String _SoilSymbol;
        partial void OnSoilSymbolChanging(global::System.String value);
        partial void OnSoilSymbolChanged();
    
        /// <summary>
        /// There are no comments for Property SoilSolidDensity in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> SoilSolidDensity {
            get {
                return _SoilSolidDensity;
            }
            set {
                OnSoilSolidDensityChanging(value);
                ReportPropertyChanging("SoilSolidDensity");
                _SoilSolidDensity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SoilSolidDensity");
                OnSoilSolidDensityChanged();
            }
        }
        private Nullable<global::System.Double> _SoilSolidDensity;
        partial void OnSoilSolidDensityChanging(Nullable<global::System.Double> value);
        partial void OnSoilSolidDensityChanged();
    
        /// <summary>
        /// There are no comments for Property PileEndCapacity_L_0 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity_L_0 {
            get {
                return _PileEndCapacity_L_0;
            }
            set {
                OnPileEndCapacity_L_0Changing(value);
                ReportPropertyChanging("PileEndCapacity_L_0");
                _PileEndCapacity_L_0 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity_L_0");
                OnPileEndCapacity_L_0Changed();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity_L_0;
        partial void OnPileEndCapacity_L_0Changing(Nullable<global::System.Double> value);
        partial void OnPileEndCapacity_L_0Changed();
    
        /// <summary>
        /// There are no comments for Property PileEndCapacity000 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity000 {
            get {
                return _PileEndCapacity000;
            }
            set {
                OnPileEndCapacity000Changing(value);
                ReportPropertyChanging("PileEndCapacity000");
                _PileEndCapacity000 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity000");
                OnPileEndCapacity000Changed();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity000;
        partial void OnPileEndCapacity000Changing(Nullable<global::System.Double> value);
        partial void OnPileEndCapacity000Changed();
    
        /// <summary>
        /// There are no comments for Property PileEndCapacity050 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity050 {
            get {
                return _PileEndCapacity050;
            }
            set {
                OnPileEndCapacity050Changing(value);
                ReportPropertyChanging("PileEndCapacity050");
                _PileEndCapacity050 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity050");
                OnPileEndCapacity050Changed();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity050;
        partial void OnPileEndCapacity050Changing(Nullable<global::System.Double> value);
        partial void OnPileEndCapacity050Changed();
    
        /// <summary>
        /// There are no comments for Property PileEndCapacity075 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity075 {
            get {
                return _PileEndCapacity075;
            }
            set {
                OnPileEndCapacity075Changing(value);
                ReportPropertyChanging("PileEndCapacity075");
                _PileEndCapacity075 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity075");
                OnPileEndCapacity075Changed();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity075;
        partial void OnPileEndCapacity075Changing(Nullable<global::System.Double> value);
        partial void OnPileEndCapacity075Changed();
    
        /// <summary>
        /// There are no comments for Property PileSurfCapacity_L_0 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity_L_0 {
            get {
                return _PileSurfCapacity_L_0;
            }
            set {
                OnPileSurfCapacity_L_0Changing(value);
                ReportPropertyChanging("PileSurfCapacity_L_0");
                _PileSurfCapacity_L_0 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity_L_0");
                OnPileSurfCapacity_L_0Changed();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity_L_0;
        partial void OnPileSurfCapacity_L_0Changing(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacity_L_0Changed();
    
        /// <summary>
        /// There are no comments for Property PileSurfCapacity000 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity000 {
            get {
                return _PileSurfCapacity000;
            }
            set {
                OnPileSurfCapacity000Changing(value);
                ReportPropertyChanging("PileSurfCapacity000");
                _PileSurfCapacity000 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity000");
                OnPileSurfCapacity000Changed();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity000;
        partial void OnPileSurfCapacity000Changing(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacity000Changed();
    
        /// <summary>
        /// There are no comments for Property PileSurfCapacity050 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity050 {
            get {
                return _PileSurfCapacity050;
            }
            set {
                OnPileSurfCapacity050Changing(value);
                ReportPropertyChanging("PileSurfCapacity050");
                _PileSurfCapacity050 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity050");
                OnPileSurfCapacity050Changed();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity050;
        partial void OnPileSurfCapacity050Changing(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacity050Changed();
    
        /// <summary>
        /// There are no comments for Property PileSurfCapacity075 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity075 {
            get {
                return _PileSurfCapacity075;
            }
            set {
                OnPileSurfCapacity075Changing(value);
                ReportPropertyChanging("PileSurfCapacity075");
                _PileSurfCapacity075 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity075");
                OnPileSurfCapacity075Changed();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity075;
        partial void OnPileSurfCapacity075Changing(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacity075Changed();
    
        /// <summary>
        /// There are no comments for Property FrictionCoefA in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FrictionCoefA {
            get {
                return _FrictionCoefA;
            }
            set {
                OnFrictionCoefAChanging(value);
                ReportPropertyChanging("FrictionCoefA");
                _FrictionCoefA = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FrictionCoefA");
                OnFrictionCoefAChanged();
            }
        }
        private Nullable<global::System.Double> _FrictionCoefA;
        partial void OnFrictionCoefAChanging(Nullable<global::System.Double> value);
        partial void OnFrictionCoefAChanged();
    
        /// <summary>
        /// There are no comments for Property FrictionCoefB in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FrictionCoefB {
            get {
                return _FrictionCoefB;
            }
            set {
                OnFrictionCoefBChanging(value);
                ReportPropertyChanging("FrictionCoefB");
                _FrictionCoefB = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FrictionCoefB");
                OnFrictionCoefBChanged();
            }
        }
        private Nullable<global::System.Double> _FrictionCoefB;
        partial void OnFrictionCoefBChanging(Nullable<global::System.Double> value);
        partial void OnFrictionCoefBChanged();
    
        /// <summary>
        /// There are no comments for Property FfiltrationCoef in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FfiltrationCoef {
            get {
                return _FfiltrationCoef;
            }
            set {
                OnFfiltrationCoefChanging(value);
                ReportPropertyChanging("FfiltrationCoef");
                _FfiltrationCoef = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FfiltrationCoef");
                OnFfiltrationCoefChanged();
            }
        }
        private Nullable<global::System.Double> _FfiltrationCoef;
        partial void OnFfiltrationCoefChanging(Nullable<global::System.Double> value);
        partial void OnFfiltrationCoefChanged();

        #endregion
    
    }
}
