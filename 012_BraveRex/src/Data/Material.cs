/*
 * Material stores one material record's type, source database, name, description and six numeric
 * cells, and raises the inherited OnPropertyChanged notification from its setters. A group of
 * read-only properties derives tabulated values and strain limits from Type and Resistance by
 * walking ordered threshold chains, so the first band whose upper limit is not exceeded decides
 * the result. GetResistance and GetMaximum pick between the stored cell and a thick value. That
 * thick value is looked up by matching tag strings against Database and Name, or, when the
 * database tag is absent, by subtracting a fixed step from the stored value. IsEuroConcrete and
 * SteelType classify the record by parsing its Name.
 */
using System;
using System.Xml.Serialization;

namespace BraveRex.Data
{
    /// <summary>
    /// Marked serializable, with the derived read-only properties excluded from XML so only the
    /// stored fields travel.
    /// </summary>
    [Serializable]
    public class Material : BaseData
    {
        /// <summary>
        /// Public field holding a version object typed to this class, separate from the static
        /// CurrentVersion below.
        /// </summary>
        public ClassVersion<Material> _MaterialVersion;
        private MaterialType _Type;
        private string _Database;
        private string _Name;
        private string _Description;
        private DataCell _Young;
        private DataCell _Poissons;
        private DataCell _Kirchoffs;
        private DataCell _SelfWeight;
        private DataCell _Resistance;
        private DataCell _Maximum;
        /// <summary>
        /// These tags are compared by substring containment only: EurocodeTag against Database in
        /// IsEurocode, and the grade and qualifier tags against Name in the two thick lookups.
        /// </summary>
        private static readonly string EurocodeTag = "";
        private static readonly string GradeTagA = "";
        private static readonly string GradeTagB = "";
        private static readonly string GradeTagC = "";
        private static readonly string GradeTagD = "";
        private static readonly string GradeTagE = "";
        private static readonly string QualifierTagA = "";
        private static readonly string QualifierTagB = "";
        private static readonly string QualifierTagC = "";
        private static readonly string QualifierTagD = "";
        /// <summary>
        /// Single separator passed to Split in IsEuroConcrete, which expects exactly one occurrence
        /// in the name.
        /// </summary>
        private static char[] GradeSeparator = new char[] { '/' };
        /// <summary>
        /// Values start at 1, so a field left at its default of 0 matches none of the named members
        /// and falls into the non-concrete, non-steel branches below.
        /// </summary>
        public enum MaterialType { Steel = 1, Concrete = 2, Aluminium = 3, Wood = 4, Others = 5, Reinforcement = 6 }
        /// <summary>
        /// Always reports 1.
        /// </summary>
        public static uint CurrentVersion { get { return 1; } }

        /// <summary>
        /// Returns the name unchanged, so a material converted to text reads as its Name and yields
        /// null when no name has been set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return _Name;
        }

        #region CovariantProperties
        /// <summary>
        /// The equality guard means assigning the current type raises no notification; only a real
        /// change does.
        /// </summary>
        public MaterialType Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]            
            get { return _Type; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                if (_Type == value)
                    return;
                _Type = value;
                OnPropertyChanged("Type");
            }
        }



        /// <summary>
        /// Change notification is raised only when the new string differs by value.
        /// </summary>
        public string Database
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Database; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (_Database != value)
                {
                    _Database = value;
                    OnPropertyChanged("Database");
                }
            }
        }

        public string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Name; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (_Name == value)
                    return;
                _Name = value;
                OnPropertyChanged("Name");
            }
        }


        public string Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Description; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                if (_Description != value)
                {
                    _Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }


        /// <summary>
        /// Negative values are never stored: the condition keeps the old value when value is below
        /// zero or equal to the current one, yet the notification below runs on every call
        /// regardless of whether the field changed.
        /// </summary>
        public DataCell Young
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Young; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The comparisons rely on DataCell supporting != against another cell and >=
                // against the integer 0.
                if (_Young != value && value >= 0)
                    _Young = value;
                OnPropertyChanged("Young");
            }
        }


        /// <summary>
        /// Same store rule as Young: a negative or unchanged value is not stored, and the
        /// notification still follows.
        /// </summary>
        public DataCell Poissons
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Poissons; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (_Poissons != value && value >= 0)
                    _Poissons = value;
                OnPropertyChanged("Poissons");
            }
        }

        /// <summary>
        /// Same rule as Young; only non-negative, different values replace the field.
        /// </summary>
        public DataCell Kirchoffs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Kirchoffs; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (_Kirchoffs != value && value >= 0)
                    _Kirchoffs = value;
                OnPropertyChanged("Kirchoffs");
            }
        }


        /// <summary>
        /// Same rule as Young for the self-weight cell.
        /// </summary>
        public DataCell SelfWeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _SelfWeight; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (_SelfWeight != value && value >= 0)
                    _SelfWeight = value;
                OnPropertyChanged("SelfWeight");
            }
        }



        /// <summary>
        /// Same rule as Young; Resistance also drives every derived property in the XmlIgnore
        /// region and the non-tagged branches of GetThickResistance.
        /// </summary>
        public DataCell Resistance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Resistance; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (_Resistance != value && value >= 0)
                    _Resistance = value;
                OnPropertyChanged("Resistance");
            }
        }

        /// <summary>
        /// Same rule as Young; GetMaximum returns this value unless the thickness test selects
        /// GetThickMaximum.
        /// </summary>
        public DataCell Maximum
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Maximum; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (_Maximum != value && value >= 0)
                    _Maximum = value;
                OnPropertyChanged("Maximum");
            }
        }
        #endregion




        #region XmlIgnoreProperties

        /// <summary>
        /// Recomputed on each read from Type, Resistance and Young; concrete uses a fixed table by
        /// Resistance band, every other type uses the piecewise formula below.
        /// </summary>
        [XmlIgnore]
        public DataCell MaxAllowableStrain1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (Type == MaterialType.Concrete)
                {
                    // Bands are inclusive at the top: Resistance 50e6 still returns -0.0035, while
                    // 50.1e6 falls to the next band and gives -0.0032.
                    if (Resistance <= 50e6)
                        return -0.0035;
                    if (Resistance <= 69e6)
                        return -0.0032;
                    if (Resistance <= 89e6)
                        return -0.0030;
                    return -0.0029;
                }
                // For any non-concrete type a Resistance up to 550e6 gives zero.
                if (Resistance <= 550e6)
                    return 0;
                // Worked case: Resistance 600e6 and Young 200e9 give -0.0009 - 0.00275 = -0.00365.
                if (Resistance <= 740e6)
                    return -0.0009 - 550.0e6 / Young;
                if (Resistance <= 840e6)
                    return -0.0003 - 740.0e6 / Young;
                // Above 840e6 the numerator grows by 8% of the excess; for Resistance 900e6 and
                // Young 200e9 it is 740e6 + 4.8e6 = 744.8e6, giving -0.0003 - 0.003724 =
                // -0.004024.
                return -0.0003 - (740.0e6 + 0.08 * (Resistance - 840e6)) / Young;

            }
        }

        /// <summary>
        /// Same structure as MaxAllowableStrain1; only the concrete table differs, and the
        /// non-concrete formula is identical.
        /// </summary>
        [XmlIgnore]
        public DataCell MaxAllowableStrain2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (Type == MaterialType.Concrete)
                {
                    // This table grows in magnitude with Resistance, from -0.002 up to -0.0029,
                    // while MaxAllowableStrain1 shrinks from -0.0035.
                    if (Resistance <= 50e6)
                        return -0.002;
                    if (Resistance <= 69e6)
                        return -0.0026;
                    if (Resistance <= 89e6)
                        return -0.0028;
                    return -0.0029;
                }
                if (Resistance <= 550e6)
                    return 0;
                if (Resistance <= 740e6)
                    return -0.0009 - 550.0e6 / Young;
                if (Resistance <= 840e6)
                    return -0.0003 - 740.0e6 / Young;
                return -0.0003 - (740.0e6 + 0.08 * (Resistance - 840e6)) / Young;

            }
        }

        /// <summary>
        /// Same layout again, with its own concrete table and the shared non-concrete formula.
        /// </summary>
        [XmlIgnore]
        public DataCell StrainInConcrete2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // For concrete up to 50e6 this returns -0.0035, the same value as
                // MaxAllowableStrain1 gives in that band.
                if (Type == MaterialType.Concrete)
                {
                    if (Resistance <= 50e6)
                        return -0.0035;
                    if (Resistance <= 69e6)
                        return -0.0031;
                    if (Resistance <= 89e6)
                        return -0.0027;
                    return -0.0026;
                }
                if (Resistance <= 550e6)
                    return 0;
                if (Resistance <= 740e6)
                    return -0.0009 - 550.0e6 / Young;
                if (Resistance <= 840e6)
                    return -0.0003 - 740.0e6 / Young;
                return -0.0003 - (740.0e6 + 0.08 * (Resistance - 840e6)) / Young;

            }
        }

        /// <summary>
        /// Returns a stepped table value for concrete, one fixed value for steel and zero for every
        /// other type, including Reinforcement.
        /// </summary>
        [XmlIgnore]
        public DataCell E_cm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (Type == MaterialType.Concrete)
                {
                    // Example: Resistance 32e6 passes the 30e6 test and stops at the 35e6 test,
                    // returning 34e9; anything above 90e6 returns 45e9.
                    if (Resistance <= 15e+6)
                        return 29e9;
                    if (Resistance <= 20e+6)
                        return 30e9;
                    if (Resistance <= 25e+6)
                        return 31e9;
                    if (Resistance <= 30e+6)
                        return 33e9;
                    if (Resistance <= 35e+6)
                        return 34e9;
                    if (Resistance <= 40e+6)
                        return 35e9;
                    if (Resistance <= 45e+6)
                        return 36e9;
                    if (Resistance <= 50e+6)
                        return 37e9;
                    if (Resistance <= 55e+6)
                        return 38e9;
                    if (Resistance <= 60e+6)
                        return 39e9;
                    if (Resistance <= 70e+6)
                        return 41e9;
                    if (Resistance <= 80e+6)
                        return 42e9;
                    if (Resistance <= 90e+6)
                        return 44e9;
                    return 45e9;
                }
                else if(Type == MaterialType.Steel)
                {
                    // Constant for steel, independent of Resistance.
                    return 210e+9;
                }
                else
                {
                    // Aluminium, Wood, Others, Reinforcement and an unset type all land here.
                    return 0;                    
                }
            }
        }

        /// <summary>
        /// Concrete-only table keyed on Resistance; all other types return zero.
        /// </summary>
        [XmlIgnore]
        public DataCell f_ctm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (Type == MaterialType.Concrete)
                {
                    if (Resistance <= 20e+6)
                        return 2.2e+6;
                    if (Resistance <= 25e+6)
                        return 2.6e+6;
                    if (Resistance <= 30e+6)
                        return 2.9e+6;
                    if (Resistance <= 35e+6)
                        return 3.2e+6;
                    if (Resistance <= 40e+6)
                        return 3.5e+6;
                    if (Resistance <= 45e+6)
                        return 3.8e+6;
                    if (Resistance <= 50e+6)
                        return 4.1e+6;
                    if (Resistance <= 55e+6)
                        return 4.2e+6;
                    if (Resistance <= 60e+6)
                        return 4.4e+6;
                    if (Resistance <= 70e+6)
                        return 4.6e+6;
                    if (Resistance <= 80e+6)
                        return 4.8e+6;
                    // The last two steps both return 5.0e6, so the value stops changing above
                    // 80e6.
                    if (Resistance <= 90e+6)
                        return 5.0e+6;
                    return 5.0e+6;
                }
                else
                {
                    return 0;
                }
            }
        }

        [XmlIgnore]
        public DataCell f_cm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (Type == MaterialType.Concrete)
                {
                    // Each step returns the upper band limit plus 8e6, e.g. Resistance 30e6 gives
                    // 38e6; anything above 90e6 stays at 98e6.
                    if (Resistance <= 15e+6)
                        return 23e+6;
                    if (Resistance <= 20e+6)
                        return 28e+6;
                    if (Resistance <= 25e+6)
                        return 33e+6;
                    if (Resistance <= 30e+6)
                        return 38e+6;
                    if (Resistance <= 35e+6)
                        return 43e+6;
                    if (Resistance <= 40e+6)
                        return 48e+6;
                    if (Resistance <= 45e+6)
                        return 53e+6;
                    if (Resistance <= 50e+6)
                        return 58e+6;
                    if (Resistance <= 55e+6)
                        return 63e+6;
                    if (Resistance <= 60e+6)
                        return 68e+6;
                    if (Resistance <= 70e+6)
                        return 78e+6;
                    if (Resistance <= 80e+6)
                        return 88e+6;
                    if (Resistance <= 90e+6)
                        return 98e+6;
                    return 98e+6;
                }
                else
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// Concrete-only table with the same band limits as f_ctm, lower values, and zero for any
        /// other type.
        /// </summary>
        [XmlIgnore]
        public DataCell f_ctk005
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (Type == MaterialType.Concrete)
                {
                    if (Resistance <= 20e+6)
                        return 1.5e+6;
                    if (Resistance <= 25e+6)
                        return 1.8e+6;
                    if (Resistance <= 30e+6)
                        return 2.0e+6;
                    if (Resistance <= 35e+6)
                        return 2.2e+6;
                    if (Resistance <= 40e+6)
                        return 2.5e+6;
                    if (Resistance <= 45e+6)
                        return 2.7e+6;
                    if (Resistance <= 50e+6)
                        return 2.9e+6;
                    if (Resistance <= 55e+6)
                        return 3.0e+6;
                    if (Resistance <= 60e+6)
                        return 3.1e+6;
                    if (Resistance <= 70e+6)
                        return 3.2e+6;
                    if (Resistance <= 80e+6)
                        return 3.4e+6;
                    // As in f_ctm, the final band and the fallback return the same value, so
                    // Resistance above 80e6 always yields 3.5e6.
                    if (Resistance <= 90e+6)
                        return 3.5e+6;
                    return 3.5e+6;
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Reads _Database directly, so Database must be set before this or either thick lookup
        /// runs.
        /// </summary>
        public bool IsEurocode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (_Database.Contains(EurocodeTag)); }
        }

        /// <summary>
        /// A section counts as thick when either its ES or its EA exceeds 0.04; only then is the
        /// tagged or reduced value used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetResistance(Section section)
        {
            return section.ES > 0.04 || section.EA > 0.04 ? GetThickResistance() : _Resistance.Value;
        }

        /// <summary>
        /// Unlike the Section overload, this uses a closed window: only thicknesses strictly
        /// between 0.04 and 0.063 get the thick value, so 0.05 does while 0.04 and 0.07 keep the
        /// stored Resistance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetResistance(double thickeness)
        {
            return thickeness > 0.04 && thickeness < 0.063 ? GetThickResistance() : _Resistance.Value;
        }

        /// <summary>
        /// Called only from the two GetResistance overloads once they have decided the material is
        /// thick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetThickResistance()
        {
            //Thick means >40mm

            double res;

            // The non-database branch reduces the stored value by a step that depends on its size:
            // 355e6 becomes 335e6, while 460e6 becomes 430e6 because it is above 400e6.
            if (IsEurocode)
            {
                // Order matters: the chain stops at the first match, so grade-and-qualifier pairs
                // are tested before the single grade tags, and a name matching none of the tags
                // keeps the stored Resistance.
                if (_Name.Contains(GradeTagB) && _Name.Contains(QualifierTagB))
                    res = 255e6;
                else if (_Name.Contains(GradeTagC) && _Name.Contains(QualifierTagB))
                    res = 335e6;
                else if (_Name.Contains(GradeTagD) && _Name.Contains(QualifierTagB))
                    res = 390e6;
                else if (_Name.Contains(GradeTagE) && _Name.Contains(QualifierTagB))
                    res = 430e6;
                else if (_Name.Contains(GradeTagB) && _Name.Contains(QualifierTagA))
                    res = 255e6;
                else if (_Name.Contains(GradeTagC) && _Name.Contains(QualifierTagA))
                    res = 335e6;
                else if (_Name.Contains(GradeTagD) && _Name.Contains(QualifierTagA))
                    res = 390e6;
                else if (_Name.Contains(GradeTagE) && _Name.Contains(QualifierTagA))
                    res = 430e6;
                else if (_Name.Contains(GradeTagE) && _Name.Contains(QualifierTagC))
                    res = 440e6;
                else if (_Name.Contains(GradeTagA) && _Name.Contains(QualifierTagD))
                    res = 215e6;
                else if (_Name.Contains(GradeTagC) && _Name.Contains(QualifierTagD))
                    res = 335e6;
                else if (_Name.Contains(GradeTagA))
                    res = 215e6;
                else if (_Name.Contains(GradeTagB))
                    res = 255e6;
                else if (_Name.Contains(GradeTagC))
                    res = 335e6;
                else
                    res = _Resistance.Value;
            }
            else
                res = _Resistance.Value - (_Resistance.Value <= 400e6 ? 20e6 : 30e6);

            return res;
        }

        /// <summary>
        /// Only ES is tested here; unlike GetResistance(Section), EA plays no part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetMaximum(Section section)
        {
            // ES above 0.04 returns the thick value, and ES of 0.04 or less the stored Maximum.
            return section.ES > 0.04 ? GetThickMaximum() : _Maximum.Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetMaximum(double thickeness)
        {
            // Same rule as the Section overload: thicknesses above 0.04 get GetThickMaximum,
            // thinner ones keep Maximum.
            return thickeness > 0.04 ? GetThickMaximum() : _Maximum.Value;
        }

        /// <summary>
        /// Public, unlike GetThickResistance, so callers can read the thick value without passing a
        /// thickness.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetThickMaximum()
        {
            double res;


            // The tag chain mirrors GetThickResistance in the same order but returns its own
            // values. Without the database tag the stored Maximum is lowered by a flat 20e6, so
            // 510e6 becomes 490e6.
            if (IsEurocode)
            {
                if (_Name.Contains(GradeTagB) && _Name.Contains(QualifierTagB))
                    res = 370e6;
                else if (_Name.Contains(GradeTagC) && _Name.Contains(QualifierTagB))
                    res = 470e6;
                else if (_Name.Contains(GradeTagD) && _Name.Contains(QualifierTagB))
                    res = 520e6;
                else if (_Name.Contains(GradeTagE) && _Name.Contains(QualifierTagB))
                    res = 550e6;
                else if (_Name.Contains(GradeTagB) && _Name.Contains(QualifierTagA))
                    res = 360e6;
                else if (_Name.Contains(GradeTagC) && _Name.Contains(QualifierTagA))
                    res = 450e6;
                else if (_Name.Contains(GradeTagD) && _Name.Contains(QualifierTagA))
                    res = 500e6;
                else if (_Name.Contains(GradeTagE) && _Name.Contains(QualifierTagA))
                    res = 530e6;
                else if (_Name.Contains(GradeTagE) && _Name.Contains(QualifierTagC))
                    res = 550e6;
                else if (_Name.Contains(GradeTagA) && _Name.Contains(QualifierTagD))
                    res = 340e6;
                else if (_Name.Contains(GradeTagC) && _Name.Contains(QualifierTagD))
                    res = 490e6;
                else if (_Name.Contains(GradeTagA))
                    res = 340e6;
                else if (_Name.Contains(GradeTagB))
                    res = 410e6;
                else if (_Name.Contains(GradeTagC))
                    res = 490e6;
                else
                    res = _Maximum.Value;
            }
            else
                res = _Maximum.Value - 20e6;
            
            return res;
        }

        /// <summary>
        /// True only for a concrete record whose name has a one-character prefix, an integer, the
        /// separator and a second integer not smaller than the first.
        /// </summary>
        public bool IsEuroConcrete
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (_Type != MaterialType.Concrete)
                    return false;
                else
                {
                    // Name must be non-null here, since Split is called on it directly.
                    string[] values = _Name.Split(GradeSeparator);
                    // Names without the separator or with more than one give a length other than
                    // two, and a first part of one character has nothing left after the prefix is
                    // dropped.
                    if (values.Length != 2 || values[0].Length < 2)
                        return false;
                    else
                    {
                        // The first character is dropped unchecked, so whatever it is, only the
                        // rest must parse.
                        string value = values[0].Substring(1);
                        int vmin, vmax;
                        // Example: a name such as X25/30 splits into X25 and 30, parses to 25 and
                        // 30, and passes because 30 >= 25; X30/25 fails the ordering test.
                        return int.TryParse(value, out vmin) && int.TryParse(values[1], out vmax) && vmax >= vmin;
                    }
                }
            }
        }

        /// <summary>
        /// Classifies reinforcement only; every other type, and a null or empty name, gives
        /// Unknown.
        /// </summary>
        public SteelClass SteelType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (Type != MaterialType.Reinforcement || string.IsNullOrEmpty(_Name))
                    return SteelClass.Unknown;
                else
                {
                    // Only the final character of the name is read, and the match is
                    // case-sensitive, so a name ending in lowercase b returns Unknown.
                    switch (_Name[_Name.Length - 1])
                    {
                        case 'A':
                            return SteelClass.A;
                        case 'B':
                            return SteelClass.B;
                        case 'C':
                            return SteelClass.C;
                    }
                    return SteelClass.Unknown;
                }
            }
        }


        /// <summary>
        /// Unknown is 0, so a default-initialized value of this enum reads as Unknown.
        /// </summary>
        public enum SteelClass
        {
            Unknown = 0,
            A = 1,
            B = 2,
            C = 3
        }
        #endregion

    }
}
