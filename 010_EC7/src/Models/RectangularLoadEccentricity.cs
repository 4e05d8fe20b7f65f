namespace EC7.Models
{
    /// <summary>
    /// Представляет загружение с обобщёнными данными для 
    /// прямоугольного фундамента с размерами bxl (Vd + Ad) 
    /// при учёте эксцентриситетов eTx, eTy.
    /// </summary>
    public class RectangularLoadEccentricity : LoadEccentricity
    {
        /// <summary>
        /// Суммарная вертикальная нагрузка [кН].
        /// </summary>
        public override double V
        {
            get
            {
                // V is stored unchanged; sign and magnitude are not checked here, so any pressure
                // derived from V and A depends on the caller passing consistent units (kN).
                return _V;
            }
            set
            {
                // No validation on assignment; a zero or negative total load is accepted and kept
                // as is.
                _V = value;
            }
        }

        /// <summary>
        /// Суммарная площадь фундамента [м2].
        /// </summary>
        public override double A
        {
            get
            {
                // A is the base area in m2 and is not derived from the footing sizes here, so it
                // must be set by the caller before V and A are used together.
                return _A;
            }
            set
            {
                // Zero is accepted. Any later division V / A will then give an infinite or NaN
                // pressure rather than an exception, because these are doubles.
                _A = value;
            }
        }

        /// <summary>
        /// Эксцентриситет eTx [м].
        /// </summary>
        public override double eTx
        {
            get
            {
                // eTx has its own backing field, separate from eTy, so the two eccentricities can
                // differ for a rectangular footing.
                return _eTx;
            }
            set
            {
                // The value is kept exactly as given; the sign is preserved, so a negative
                // eccentricity stays on the opposite side of the centre.
                _eTx = value;
            }
        }

        /// <summary>
        /// Эксцентриситет eTy [м].
        /// </summary>
        public override double eTy
        {
            get
            {
                // eTy is read from its own field, unlike the circular kind, where both
                // eccentricities share one field.
                return _eTy;
            }
            set
            {
                _eTy = value;
            }
        }

        /// <summary>
        /// Признак того, что загружение является результатом действия соответствующего базового сочетания [bool].
        /// </summary>
        public override bool IsBaseReaction
        {
            get
            {
                // Each of the four reaction flags below has its own field in this class, so
                // setting one never changes another.
                return _isBaseReaction;
            }
            set
            {
                _isBaseReaction = value;
            }
        }

        /// <summary>
        /// Признак того, что загружение является результатом действия соответствующего базового сочетания B [bool].
        /// </summary>
        public override bool IsBaseReactionB
        {
            get
            {
                // This flag is independent of IsBaseReaction here; the circular and strip kinds
                // tie them together.
                return _isBaseReactionB;
            }
            set
            {
                _isBaseReactionB = value;
            }
        }
        /// <summary>
        /// Признак того, что загружение является результатом действия соответствующего базового сочетания L [bool].
        /// </summary>
        public override bool IsBaseReactionL
        {
            get
            {
                // This flag has its own field and can differ from IsBaseReactionB for a
                // rectangular load.
                return _isBaseReactionL;
            }
            set
            {
                _isBaseReactionL = value;
            }
        }

        /// <summary>
        /// Признак того, что загружение является результатом действия соответствующего базового сочетания с очень базовыми данными  [bool].
        /// </summary>
        public override bool IsVeryBaseReaction
        {
            get
            {
                // This flag is stored separately from the other three reaction flags.
                return _isVeryBaseReaction;
            }
            set
            {
                _isVeryBaseReaction = value;
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public RectangularLoadEccentricity()
            : base()
        { }

    }
}
