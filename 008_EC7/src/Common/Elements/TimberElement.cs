using System;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using EC7.Common.Resources;
using EC7.Enums;

namespace EC7.Common.Elements
{
    /// <summary>
    /// Serializable, so every field added here must be serializable too.
    /// </summary>
    [Serializable]
    public class TimberElement : BaseTimberElement
    {
        public TimberElement(string elementIndex)
            : base(elementIndex)
        {
        }
        /// <summary>
        /// Wood Type
        /// </summary>
        private WoodMaterialThermEnum _woodType;
        public WoodMaterialThermEnum WoodType
        {
            get { return _woodType; }
            // Each setter raises a change notification for its own property so WPF bindings
            // refresh. The value is stored even when it is unchanged.
            set { _woodType = value; NotifyPropertyChanged(nameof(WoodType)); }
        }

        /// <summary>
        /// Factor, that mulitplied by characteristic stiffness of timber, gives the rolling shear modulus
        /// </summary>
        private double _kyEl;
        public double Kh
        {
            get { return _kyEl; }
            set { _kyEl = value; NotifyPropertyChanged(nameof(Kh)); }
        }

        /// <summary>
        /// Factor that describes inclination of grains in the material
        /// </summary>
        private double _w;
        public double W
        {
            get { return _w; }
            set { _w = value; NotifyPropertyChanged(nameof(W));}
        }

        private bool _kyAvailable;
        public bool KhAvailable
        {
            get { return _kyAvailable; }
            set { _kyAvailable = value; NotifyPropertyChanged(nameof(KhAvailable)); }
        }

        private bool _kyEnabled;
        /// <summary>
        /// Kept separate from KhAvailable, so Kh can be shown and still be read-only.
        /// </summary>
        public bool KhEnabled
        {
            get { return _kyEnabled; }
            set { _kyEnabled = value; NotifyPropertyChanged(nameof(KhEnabled)); }
        }

        /// <summary>
        /// Gives the display name of the chosen wood type. Any value other than C or D gets the
        /// generic user-defined name.
        /// </summary>
        public string GetWoodMaterial()
        {
            switch (_woodType)
            {
                case WoodMaterialThermEnum.C:
                    return CommonStrings.UserDefinedMaterial_C;

                case WoodMaterialThermEnum.D:
                    return CommonStrings.UserDefinedMaterial_D;

                default:
                    return CommonStrings.UserDefinedMaterial;
            }
        }
        #region IReport

        /// <summary>
        /// Sets default values of the element
        /// </summary>
        public override void SetDefaultValues()
        {
        }

        /// <summary>
        /// Prepare report parameters.
        /// Initialize all fields corresponding to the object fields with the object values.
        /// This method is called during creating report.
        /// </summary>
        /// <param name="parser">Parser creating report</param>
        /// <param name="paramer">Report parameters</param>
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Base parameters are filled first, so keys written below with the same name replace
            // the base values.
            base.PrepareReportParameters(parser, paramer);
            // Kh is written as a unitless display value. The key is prefixed with the element
            // index so several elements can share one report.
            parser[this._elementIndex + CommonStrings.Kh] = this.Kh.GetDisplay(S.NoUnit).ToString();
            // The material entry reads KlasaDrewna from the base class, not GetWoodMaterial().
            parser[this._elementIndex + CommonStrings.WoodMaterial] = this.KlasaDrewna;
        }
        #endregion
       
    }
}
