/*
 * Holds the material data of a timber element: a material category, a partial factor Ym derived
 * from that category, characteristic strengths Ftk, Fc90k and Fvk, a Kl factor with its
 * availability and enabled flags, and an LVLS value. Setting MaterialCategory recomputes Ym
 * through the overridable CalculateYm. The checked numeric setters raise a value-changed notice
 * only when ComplexEq finds the new value different, and raise a property-changed notice on every
 * set. All these values are written out for serialization and formatted into report parameters
 * keyed by element index and a caller-given suffix.
 */
using System;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;

namespace EC7.Common.Elements
{
    [Serializable]
    public class BaseTimberElement : Element
    {
        public BaseTimberElement(string elementName) : base(elementName)
        {
        }

        /// <summary>
        /// Ym and LVLS are reset through their backing fields, so no change notices fire for them,
        /// while Kl goes through its setter and notifies. MaterialCategory is not reset here, so Ym
        /// stays 1.3 until a category is assigned.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _ym = 1.3;
            _lvlS = 0;
            Kl = 1;
        }

        #region Properties
        private EC7.Enums.TimberMaterialEnum _materialCategory;

        public EC7.Enums.TimberMaterialEnum MaterialCategory
        {
            get { return _materialCategory; }
            set
            {
                _materialCategory = value;
                NotifyPropertyChanged(nameof(MaterialCategory));
                // The category is stored first so that CalculateYm reads the new value when it
                // switches on MaterialCategory.
                CalculateYm();
            }
        }

        /// <summary>
        /// Only the listed categories assign Ym; any other category leaves Ym at its previous
        /// value. For example, switching from OSB (Ym 1.2) to an unlisted category keeps 1.2.
        /// </summary>
        protected virtual void CalculateYm()
        {
            switch (MaterialCategory)
            {
                case EC7.Enums.TimberMaterialEnum.particleboard:
                case EC7.Enums.TimberMaterialEnum.MBH:
                case EC7.Enums.TimberMaterialEnum.HB:
                case EC7.Enums.TimberMaterialEnum.MDF:
                    Ym = 1.3;
                    break;
                case EC7.Enums.TimberMaterialEnum.LVL:
                case EC7.Enums.TimberMaterialEnum.plywood:
                case EC7.Enums.TimberMaterialEnum.OSB:
                    Ym = 1.2;
                    break;
            }
        }

        private double _kl ;

        public double Kl
        {
            get { return _kl; }
            set
            {
                _kl = value;
                NotifyPropertyChanged(nameof(Kl));
            }
        }

        private bool _klAvailable;

        public bool KlAvailable
        {
            get { return _klAvailable; }
            set
            {
                _klAvailable = value;
                NotifyPropertyChanged(nameof(KlAvailable));
            }
        }

        private bool _klEnabled;

        public bool KlEnabled
        {
            get { return _klEnabled; }
            set
            {
                _klEnabled = value;
                NotifyPropertyChanged(nameof(KlEnabled));
            }
        }

        private double _ym;
        public double Ym
        {
            get { return _ym; }
            set {
                // The comparison uses the old value, so it must run before the assignment.
                // Assigning an equal value still raises the property-changed notice but not the
                // value-changed one.
                if (!ValueConversionUtils.ComplexEq(_ym, value))
                {
                    NotifyOnValueChanged(nameof(Ym));
                }
                _ym = value;

                NotifyPropertyChanged(nameof(Ym));
            }
        }

        private double _ftk;

        public double Ftk
        {
            get { return _ftk; }
            set {
                if (!ValueConversionUtils.ComplexEq(_ftk, value))
                {
                    NotifyOnValueChanged(nameof(Ftk));
                }
                _ftk = value;

                 NotifyPropertyChanged(nameof(Ftk)); }
        }

        private double _fc90k;

        public double Fc90k
        {
            get { return _fc90k; }
            set {
                if (!ValueConversionUtils.ComplexEq(_fc90k, value))
                {
                    NotifyOnValueChanged(nameof(Fc90k));
                }
                _fc90k = value;

                NotifyPropertyChanged(nameof(Fc90k));
            }
        }

        private double _fvk;

        public double Fvk
        {
            get { return _fvk; }
            set {
                if (!ValueConversionUtils.ComplexEq(_fvk, value))
                {
                    NotifyOnValueChanged(nameof(Fvk));
                }
                _fvk = value;

                NotifyPropertyChanged(nameof(Fvk));
            }
        }

        private double _lvlS;

        public double LVLS
        {
            get { return _lvlS; }
            set {
                if (!ValueConversionUtils.ComplexEq(_lvlS, value))
                {
                    // The notice name carries the element index (index 2 gives "LVLS2") so
                    // listeners can tell elements apart. The plain "LVLS" name is raised as well
                    // after the assignment.
                    NotifyOnValueChanged($"{nameof(LVLS)}{ElementIndex}");
                }
                _lvlS = value;

                NotifyPropertyChanged($"{nameof(LVLS)}{ElementIndex}");
                NotifyPropertyChanged(nameof(LVLS));
            }
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Each value is added after the base data under a key equal to its property name.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("MaterialCategory", MaterialCategory);
            info.AddValue("Ym", Ym);
            info.AddValue("LVLS", LVLS);
            info.AddValue("Ftk", Ftk);
            info.AddValue("Fc90k", Fc90k);
            info.AddValue("Fvk", Fvk);
            info.AddValue("Kl", Kl);
            info.AddValue("KlAvailable", KlAvailable);
            info.AddValue("KlEnabled", KlEnabled);
        }

        #endregion
        public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // Keys join a parameter name, the element index and the suffix; index 1 with suffix
            // "A" gives "Ym1A". Ym, Kl and LVLS are formatted with NoUnit and the strengths with
            // StressUnit. Ftk is published under the key "ft0k".
            parser[$"Ym{_elementIndex}{paramer}"] = Ym.GetDisplay(Settings.Instance.NoUnit).ToString();
            parser[$"Kl{_elementIndex}{paramer}"] = Kl.GetDisplay(Settings.Instance.NoUnit).ToString();
            parser[$"fc90k{_elementIndex}{paramer}"] = Fc90k.GetDisplay(Settings.Instance.StressUnit).ToString();
            parser[$"ft0k{_elementIndex}{paramer}"] = Ftk.GetDisplay(Settings.Instance.StressUnit).ToString();
            parser[$"fvk{_elementIndex}{paramer}"] = Fvk.GetDisplay(Settings.Instance.StressUnit).ToString();
            parser[$"lvls{_elementIndex}{paramer}"] = LVLS.GetDisplay(Settings.Instance.NoUnit).ToString();
        }
    }
}
