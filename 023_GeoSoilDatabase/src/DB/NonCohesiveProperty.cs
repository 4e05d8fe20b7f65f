/*
 * Maps one row of the GeoDBModel entity named NonCohesiveProperty to an Entity Framework object.
 * The row is keyed by a string Group and holds ten optional double values: a density, a Poisson
 * value, a consolidation index and the coefficients of several curves. Every setter brackets its
 * field write with ReportPropertyChanging and ReportPropertyChanged so the tracking context
 * notices edits. Only the key setter skips unchanged values and rejects null.
 * CreateNonCohesiveProperty returns an instance with just the key set, leaving every numeric
 * column null until assigned.
 */
namespace GeoSoilDatabase.DB
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="NonCohesiveProperty")]
    public class NonCohesiveProperty : EntityObject
    {
        /// <summary>
        /// String key of the entity; IsNullable=false on the attribute means a row cannot be stored
        /// without it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Group
        {
            get
            {
                return _Group;
            }
            set
            {
                // String != compares contents, so assigning an equal string produces no
                // notifications. On a new object the field is null, so passing null also compares
                // equal. The setter then does nothing, and SetValidValue never sees the null.
                if (_Group != value)
                {
                    ReportPropertyChanging("Group");
                    // Passing false tells SetValidValue the value may not be null; when the
                    // equality check lets a null through, the call throws instead of storing it.
                    _Group = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Group");
                }
            }
        }
        private global::System.String _Group;
        
        /// <summary>
        /// Optional numeric column; null means no value recorded. Like the other numeric properties
        /// below, it reports a change on every assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> SoilSolidDensity
        {
            get
            {
                return _SoilSolidDensity;
            }
            set
            {
                ReportPropertyChanging("SoilSolidDensity");
                // For a nullable double, SetValidValue passes the value through unchanged,
                // including null.
                _SoilSolidDensity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SoilSolidDensity");
            }
        }
        private Nullable<global::System.Double> _SoilSolidDensity;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Poisson
        {
            get
            {
                return _Poisson;
            }
            set
            {
                ReportPropertyChanging("Poisson");
                _Poisson = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Poisson");
            }
        }
        /// <summary>
        /// Each numeric backing field defaults to null, which is how a freshly created object
        /// leaves it.
        /// </summary>
        private Nullable<global::System.Double> _Poisson;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ConsolidationIndex
        {
            get
            {
                return _ConsolidationIndex;
            }
            set
            {
                ReportPropertyChanging("ConsolidationIndex");
                _ConsolidationIndex = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConsolidationIndex");
            }
        }
        private Nullable<global::System.Double> _ConsolidationIndex;
        
        /// <summary>
        /// First of three coefficients read as a group (A, B, C). Each is stored and reported on
        /// its own; nothing here checks that all three are present together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> InitialYoungCurveCoefA
        {
            get
            {
                return _InitialYoungCurveCoefA;
            }
            set
            {
                ReportPropertyChanging("InitialYoungCurveCoefA");
                _InitialYoungCurveCoefA = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitialYoungCurveCoefA");
            }
        }
        private Nullable<global::System.Double> _InitialYoungCurveCoefA;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> InitialYoungCurveCoefB
        {
            get
            {
                return _InitialYoungCurveCoefB;
            }
            set
            {
                ReportPropertyChanging("InitialYoungCurveCoefB");
                _InitialYoungCurveCoefB = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitialYoungCurveCoefB");
            }
        }
        private Nullable<global::System.Double> _InitialYoungCurveCoefB;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> InitialYoungCurveCoefC
        {
            get
            {
                return _InitialYoungCurveCoefC;
            }
            set
            {
                ReportPropertyChanging("InitialYoungCurveCoefC");
                _InitialYoungCurveCoefC = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitialYoungCurveCoefC");
            }
        }
        private Nullable<global::System.Double> _InitialYoungCurveCoefC;
        
        /// <summary>
        /// Coefficients A and B of a second curve, kept as separate nullable columns like the three
        /// before them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ShearAngleCurveCoefA
        {
            get
            {
                return _ShearAngleCurveCoefA;
            }
            set
            {
                ReportPropertyChanging("ShearAngleCurveCoefA");
                _ShearAngleCurveCoefA = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShearAngleCurveCoefA");
            }
        }
        private Nullable<global::System.Double> _ShearAngleCurveCoefA;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ShearAngleCurveCoefB
        {
            get
            {
                return _ShearAngleCurveCoefB;
            }
            set
            {
                ReportPropertyChanging("ShearAngleCurveCoefB");
                _ShearAngleCurveCoefB = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShearAngleCurveCoefB");
            }
        }
        private Nullable<global::System.Double> _ShearAngleCurveCoefB;
        
        /// <summary>
        /// The friction coefficients A and B follow the same pattern. A null in either column is
        /// stored and returned as null, not as 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FrictionCoefA
        {
            get
            {
                return _FrictionCoefA;
            }
            set
            {
                ReportPropertyChanging("FrictionCoefA");
                _FrictionCoefA = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FrictionCoefA");
            }
        }
        private Nullable<global::System.Double> _FrictionCoefA;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FrictionCoefB
        {
            get
            {
                return _FrictionCoefB;
            }
            set
            {
                ReportPropertyChanging("FrictionCoefB");
                _FrictionCoefB = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FrictionCoefB");
            }
        }
        private Nullable<global::System.Double> _FrictionCoefB;

        /// <summary>
        /// 创建一个新的 NonCohesiveProperty 对象。
        /// </summary>
        /// <param name="group">Group 属性的初始值。</param>
        public static NonCohesiveProperty CreateNonCohesiveProperty(global::System.String group)
        {
            // The parameterless constructor leaves every numeric property null.
            NonCohesiveProperty nonCohesiveProperty = new NonCohesiveProperty();
            // Setting Group through the property runs the equality check and the null rule. A
            // non-null group is stored, while null on this new object matches the null field and
            // is left as is.
            nonCohesiveProperty.Group = group;
            return nonCohesiveProperty;
        }
    
    }
}
