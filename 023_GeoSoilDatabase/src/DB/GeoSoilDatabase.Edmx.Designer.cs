namespace GeoSoilDatabase.DB {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserSoil044")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class UserSoil044 : EntityObject, IUserSoil {
        private global::System.Int64 _UserSoilID;
        private global::System.String _Name;
        private global::System.Nullable<global::System.Double> _WetDensity;
        private global::System.Nullable<global::System.Double> _Poisson;
        private global::System.Nullable<global::System.Double> _ConsolidometerModulus;
        private global::System.Nullable<global::System.Double> _InitialConsolidometerModulus;
        private global::System.Nullable<global::System.Double> _ConsolidationIndex;
        private global::System.Nullable<global::System.Double> _Young;
        private global::System.Nullable<global::System.Double> _InitialYoung;
        private global::System.Nullable<global::System.Double> _ShearAngle;
        private global::System.Nullable<global::System.Double> _Cohesion;
        private global::System.Nullable<global::System.Double> _PileEndCapacity;
        private global::System.Nullable<global::System.Double> _PileSurfCapacity;
        private global::System.String _SoilSymbol;
        private global::System.Nullable<global::System.Boolean> _Active;
        private global::System.Nullable<global::System.Int64> _ColourR;
        private global::System.Nullable<global::System.Int64> _ColourG;
        private global::System.Nullable<global::System.Int64> _ColourB;
        private global::System.Nullable<global::System.Double> _FrictionCoef;
        private global::System.Nullable<global::System.Double> _SoilStrength;
        private global::System.Nullable<global::System.Boolean> _CohesiveSoil;
        private global::System.Nullable<global::System.Double> _SoilSolidDensity;
        private global::System.Nullable<global::System.Double> _Moisture;
        private global::System.Nullable<global::System.Double> _IL_S_ID;
        private global::System.Nullable<global::System.Int64> _GlobalTypeID;
        private global::System.String _SoilState;
        private global::System.String _ConsolidationType;
        private global::System.Nullable<global::System.Double> _GammaMin;
        private global::System.Nullable<global::System.Double> _GammaMax;
        private global::System.String _GeoMethodType;
        private global::System.String _MoistureType;
        private global::System.Nullable<global::System.Double> _FfiltrationCoef;
        private global::System.Nullable<global::System.Double> _DeltaGamma;
        private global::System.String _Type;
        private global::System.Nullable<global::System.Double> _CohesionNonDrain;
        private global::System.Nullable<global::System.Double> _CriticalDepth;
        /// <summary>
        /// Create a new UserSoil044 object.
        /// </summary>
        /// <param name="userSoilID">Initial value of the UserSoilID property.</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static UserSoil044 CreateUserSoil044(global::System.Int64 userSoilID) {
            UserSoil044 userSoil044 = new UserSoil044();
            userSoil044.UserSoilID = userSoilID;
            return userSoil044;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 UserSoilID {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._UserSoilID;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if (this._UserSoilID != value) {
                    this.ReportPropertyChanging("UserSoilID");
                    this._UserSoilID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("UserSoilID");
                }
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Name;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("Name");
                this._Name = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Name");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> WetDensity {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._WetDensity;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("WetDensity");
                this._WetDensity = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("WetDensity");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> Poisson {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Poisson;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("Poisson");
                this._Poisson = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Poisson");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> ConsolidometerModulus {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._ConsolidometerModulus;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("ConsolidometerModulus");
                this._ConsolidometerModulus = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ConsolidometerModulus");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> InitialConsolidometerModulus {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._InitialConsolidometerModulus;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("InitialConsolidometerModulus");
                this._InitialConsolidometerModulus = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("InitialConsolidometerModulus");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> ConsolidationIndex {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._ConsolidationIndex;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("ConsolidationIndex");
                this._ConsolidationIndex = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ConsolidationIndex");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> Young {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Young;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("Young");
                this._Young = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Young");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> InitialYoung {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._InitialYoung;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("InitialYoung");
                this._InitialYoung = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("InitialYoung");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> ShearAngle {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._ShearAngle;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("ShearAngle");
                this._ShearAngle = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShearAngle");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> Cohesion {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Cohesion;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("Cohesion");
                this._Cohesion = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Cohesion");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> PileEndCapacity {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._PileEndCapacity;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("PileEndCapacity");
                this._PileEndCapacity = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PileEndCapacity");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> PileSurfCapacity {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._PileSurfCapacity;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("PileSurfCapacity");
                this._PileSurfCapacity = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PileSurfCapacity");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoilSymbol {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._SoilSymbol;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("SoilSymbol");
                this._SoilSymbol = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SoilSymbol");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> Active {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Active;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("Active");
                this._Active = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Active");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> ColourR {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._ColourR;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("ColourR");
                this._ColourR = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ColourR");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> ColourG {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._ColourG;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("ColourG");
                this._ColourG = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ColourG");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> ColourB {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._ColourB;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("ColourB");
                this._ColourB = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ColourB");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> FrictionCoef {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._FrictionCoef;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("FrictionCoef");
                this._FrictionCoef = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FrictionCoef");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> SoilStrength {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._SoilStrength;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("SoilStrength");
                this._SoilStrength = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SoilStrength");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> CohesiveSoil {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._CohesiveSoil;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("CohesiveSoil");
                this._CohesiveSoil = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CohesiveSoil");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> SoilSolidDensity {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._SoilSolidDensity;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("SoilSolidDensity");
                this._SoilSolidDensity = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SoilSolidDensity");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> Moisture {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Moisture;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("Moisture");
                this._Moisture = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Moisture");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> IL_S_ID {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._IL_S_ID;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("IL_S_ID");
                this._IL_S_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IL_S_ID");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> GlobalTypeID {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._GlobalTypeID;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("GlobalTypeID");
                this._GlobalTypeID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GlobalTypeID");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoilState {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._SoilState;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("SoilState");
                this._SoilState = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SoilState");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ConsolidationType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._ConsolidationType;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("ConsolidationType");
                this._ConsolidationType = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ConsolidationType");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> GammaMin {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._GammaMin;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("GammaMin");
                this._GammaMin = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GammaMin");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> GammaMax {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._GammaMax;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("GammaMax");
                this._GammaMax = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GammaMax");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GeoMethodType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._GeoMethodType;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("GeoMethodType");
                this._GeoMethodType = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("GeoMethodType");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MoistureType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._MoistureType;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("MoistureType");
                this._MoistureType = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("MoistureType");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> FfiltrationCoef {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._FfiltrationCoef;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("FfiltrationCoef");
                this._FfiltrationCoef = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FfiltrationCoef");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> DeltaGamma {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._DeltaGamma;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("DeltaGamma");
                this._DeltaGamma = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DeltaGamma");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._Type;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("Type");
                this._Type = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Type");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> CohesionNonDrain {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._CohesionNonDrain;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("CohesionNonDrain");
                this._CohesionNonDrain = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CohesionNonDrain");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> CriticalDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._CriticalDepth;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.ReportPropertyChanging("CriticalDepth");
                this._CriticalDepth = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CriticalDepth");
            }
        }
    }
}
