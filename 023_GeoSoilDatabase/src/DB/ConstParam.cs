/*
 * Maps one row of the GeoDBModel ConstParam entity onto an Entity Framework object whose key is
 * the double GammaMax, with optional GammaMin, DeltaGamma and GeoMethodType columns. The factory
 * fills only the key. Each setter stores its value through StructuralObject.SetValidValue between
 * ReportPropertyChanging and ReportPropertyChanged, so the change tracker sees both the old and
 * the new value.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
    [EdmEntityType(NamespaceName = "GeoDBModel", Name = "ConstParam")]
    [DataContract(IsReference = true)]
    [Serializable]
    public class ConstParam : System.Data.Objects.DataClasses.EntityObject
    {
        private double _GammaMax;
        private Nullable<double> _GammaMin;
        private Nullable<long> _DeltaGamma;
        private string _GeoMethodType;

        /// <summary>
        /// Sets only the non-nullable key; the nullable columns stay null until they are assigned.
        /// </summary>
        public static ConstParam CreateConstParam(double gammaMax)
        {
            ConstParam constParam = new ConstParam();
            constParam.GammaMax = gammaMax;
            return constParam;
        }

        #region 基元属性
    
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public double GammaMax
        {
            get
            {
                return _GammaMax;
            }
            set
            {
                // The comparison is exact floating-point equality. Reassigning the current key
                // skips both notifications, so an unchanged key is never reported to the tracker
                // as modified.
                if (_GammaMax != value)
                {
                    ReportPropertyChanging("GammaMax");
                    _GammaMax = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GammaMax");
                }
            }
        }
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<double> GammaMin
        {
            get
            {
                return _GammaMin;
            }
            set
            {
                // Unlike the key setter there is no equality check, so assigning the current value
                // still raises both notifications.
                ReportPropertyChanging("GammaMin");
                _GammaMin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GammaMin");
            }
        }
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<long> DeltaGamma
        {
            get
            {
                return _DeltaGamma;
            }
            set
            {
                ReportPropertyChanging("DeltaGamma");
                _DeltaGamma = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeltaGamma");
            }
        }
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string GeoMethodType
        {
            get
            {
                return _GeoMethodType;
            }
            set
            {
                ReportPropertyChanging("GeoMethodType");
                // The true flag lets the column hold null, matching IsNullable=true on the
                // attribute.
                _GeoMethodType = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GeoMethodType");
            }
        }

        #endregion
    }
}
