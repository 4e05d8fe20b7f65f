using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="NonCohesiveSoil")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NonCohesiveSoil : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new NonCohesiveSoil object.
        /// </summary>
        /// <param name="soilID">Initial value of the SoilID property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NonCohesiveSoil CreateNonCohesiveSoil(global::System.Int64 soilID)
        {
            NonCohesiveSoil nonCohesiveSoil = new NonCohesiveSoil();
            nonCohesiveSoil.SoilID = soilID;
            return nonCohesiveSoil;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 SoilID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SoilID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_SoilID != value)
                {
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
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Group
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Group;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnGroupChanging(value);
                ReportPropertyChanging("Group");
                _Group = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Group");
                OnGroupChanged();
            }
        }
        private global::System.String _Group;
        partial void OnGroupChanging(global::System.String value);
        partial void OnGroupChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Type;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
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
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoilSymbol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SoilSymbol;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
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
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity100
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PileEndCapacity100;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnPileEndCapacity100Changing(value);
                ReportPropertyChanging("PileEndCapacity100");
                _PileEndCapacity100 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity100");
                OnPileEndCapacity100Changed();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity100;
        partial void OnPileEndCapacity100Changing(Nullable<global::System.Double> value);
        partial void OnPileEndCapacity100Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity067
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PileEndCapacity067;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnPileEndCapacity067Changing(value);
                ReportPropertyChanging("PileEndCapacity067");
                _PileEndCapacity067 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity067");
                OnPileEndCapacity067Changed();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity067;
        partial void OnPileEndCapacity067Changing(Nullable<global::System.Double> value);
        partial void OnPileEndCapacity067Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity033
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PileEndCapacity033;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnPileEndCapacity033Changing(value);
                ReportPropertyChanging("PileEndCapacity033");
                _PileEndCapacity033 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity033");
                OnPileEndCapacity033Changed();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity033;
        partial void OnPileEndCapacity033Changing(Nullable<global::System.Double> value);
        partial void OnPileEndCapacity033Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity020
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PileEndCapacity020;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnPileEndCapacity020Changing(value);
                ReportPropertyChanging("PileEndCapacity020");
                _PileEndCapacity020 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity020");
                OnPileEndCapacity020Changed();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity020;
        partial void OnPileEndCapacity020Changing(Nullable<global::System.Double> value);
        partial void OnPileEndCapacity020Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity100
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PileSurfCapacity100;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnPileSurfCapacity100Changing(value);
                ReportPropertyChanging("PileSurfCapacity100");
                _PileSurfCapacity100 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity100");
                OnPileSurfCapacity100Changed();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity100;
        partial void OnPileSurfCapacity100Changing(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacity100Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity067
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PileSurfCapacity067;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnPileSurfCapacity067Changing(value);
                ReportPropertyChanging("PileSurfCapacity067");
                _PileSurfCapacity067 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity067");
                OnPileSurfCapacity067Changed();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity067;
        partial void OnPileSurfCapacity067Changing(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacity067Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity033
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PileSurfCapacity033;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnPileSurfCapacity033Changing(value);
                ReportPropertyChanging("PileSurfCapacity033");
                _PileSurfCapacity033 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity033");
                OnPileSurfCapacity033Changed();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity033;
        partial void OnPileSurfCapacity033Changing(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacity033Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity020
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PileSurfCapacity020;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnPileSurfCapacity020Changing(value);
                ReportPropertyChanging("PileSurfCapacity020");
                _PileSurfCapacity020 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity020");
                OnPileSurfCapacity020Changed();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity020;
        partial void OnPileSurfCapacity020Changing(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacity020Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FfiltrationCoef
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _FfiltrationCoef;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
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

        #region ComplexProperties
        
        #endregion
    
    }

    #endregion

    #region Function Imports
    #endregion

}
