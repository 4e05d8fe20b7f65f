namespace GeoSoilDatabase.DB {
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="GlobalSoilID")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class GlobalSoilID : EntityObject {
        /// <summary>
        /// Create a new GlobalSoilID object.
        /// </summary>
        /// <param name="globalSoilID1">Initial value of the GlobalSoilID1 property.</param>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static GlobalSoilID CreateGlobalSoilID(long globalSoilID1) {
            GlobalSoilID globalSoilID = new GlobalSoilID();
            globalSoilID.GlobalSoilID1 = globalSoilID1;
            return globalSoilID;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public long GlobalSoilID1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _GlobalSoilID1;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((_GlobalSoilID1 != value)) {
                    OnGlobalSoilID1Changing(value);
                    ReportPropertyChanging("GlobalSoilID1");
                    _GlobalSoilID1 = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GlobalSoilID1");
                    OnGlobalSoilID1Changed();
                }
            }
        }
        private long _GlobalSoilID1;
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnGlobalSoilID1Changing(long value);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnGlobalSoilID1Changed();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> CohesiveSoilID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _CohesiveSoilID;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                OnCohesiveSoilIDChanging(value);
                ReportPropertyChanging("CohesiveSoilID");
                _CohesiveSoilID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohesiveSoilID");
                OnCohesiveSoilIDChanged();
            }
        }
        private Nullable<long> _CohesiveSoilID;
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnCohesiveSoilIDChanging(Nullable<long> value);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnCohesiveSoilIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> NonCohesiveSoilID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _NonCohesiveSoilID;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                OnNonCohesiveSoilIDChanging(value);
                ReportPropertyChanging("NonCohesiveSoilID");
                _NonCohesiveSoilID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NonCohesiveSoilID");
                OnNonCohesiveSoilIDChanged();
            }
        }
        private Nullable<long> _NonCohesiveSoilID;
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnNonCohesiveSoilIDChanging(Nullable<long> value);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnNonCohesiveSoilIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<long> SpecialSoilID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _SpecialSoilID;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                OnSpecialSoilIDChanging(value);
                ReportPropertyChanging("SpecialSoilID");
                _SpecialSoilID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SpecialSoilID");
                OnSpecialSoilIDChanged();
            }
        }
        private Nullable<long> _SpecialSoilID;
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnSpecialSoilIDChanging(Nullable<long> value);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnSpecialSoilIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Enum {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _Enum;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                OnEnumChanging(value);
                ReportPropertyChanging("Enum");
                _Enum = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Enum");
                OnEnumChanged();
            }
        }
        private string _Enum;
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnEnumChanging(string value);
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        partial void OnEnumChanged();
    }
}
