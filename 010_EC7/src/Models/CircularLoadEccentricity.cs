namespace EC7.Models
{
    /// <summary>
    /// Представляет загружение с обобщёнными данными для 
    /// кругового фундамента с размерами bxl (Vd + Md) 
    /// при учёте эксцентриситета eT.
    /// </summary>
    public class CircularLoadEccentricity : LoadEccentricity
    {
        /// <summary>
        /// Backing field for M. It exists only on the circular kind, so code holding the base
        /// LoadEccentricity type cannot reach it without a cast.
        /// </summary>
        protected double _M;

        /// <summary>
        /// Суммарный момент от нагрузок на фундамент [кН*м].
        /// </summary>
        public double M
        {
            get
            {
                // M is stored as given in kN*m; it is not recomputed from V and the eccentricity,
                // so the two can disagree if only one is set.
                return _M;
            }
            set
            {
                _M = value;
            }
        }

        /// <summary>
        /// Суммарная вертикальная нагрузка [кН].
        /// </summary>
        public override double V
        {
            get
            {
                // The total vertical load is stored unchanged, with no check for zero or a
                // negative value.
                return _V;
            }
            set
            {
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
                // The area is not derived from a diameter here; the caller supplies it in m2.
                return _A;
            }
            set
            {
                _A = value;
            }
        }

        /// <summary>
        /// Эксцентриситет eT [м].
        /// </summary>
        public override double eTx
        {
            get
            {
                // For a circular footing there is a single eccentricity eT, kept in the _eTx
                // field.
                return _eTx;
            }
            set
            {
                _eTx = value;
            }
        }

        /// <summary>
        /// Эксцентриситет eT [м].
        /// </summary>
        public override double eTy
        {
            get
            {
                // eTy reads the same field as eTx, so both return the same value. For example,
                // after eTx = 0.3, eTy also returns 0.3.
                return _eTx;
            }
            set
            {
                // Writing eTy overwrites eTx, so whichever of the two is assigned last wins for
                // both.
                _eTx = value;
            }
        }

        /// <summary>
        /// Признак того, что загружение является результатом действия соответствующего базового сочетания [bool].
        /// </summary>
        public override bool IsBaseReaction
        {
            get
            {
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
                // IsBaseReactionB shares the field of IsBaseReaction, so both always return the
                // same value on the circular kind.
                return _isBaseReaction;
            }
            set
            {
                // Setting this flag also changes IsBaseReaction and IsBaseReactionL, since all
                // three use one field.
                _isBaseReaction = value;
            }
        }
        /// <summary>
        /// Признак того, что загружение является результатом действия соответствующего базового сочетания L [bool].
        /// </summary>
        public override bool IsBaseReactionL
        {
            get
            {
                // IsBaseReactionL also mirrors IsBaseReaction here; the circular kind keeps no
                // separate B and L flags.
                return _isBaseReaction;
            }
            set
            {
                _isBaseReaction = value;
            }
        }
        /// <summary>
        /// Признак того, что загружение является результатом действия соответствующего базового сочетания с очень базовыми данными  [bool].
        /// </summary>
        public override bool IsVeryBaseReaction
        {
            get
            {
                // This is the only reaction flag with its own field on the circular kind besides
                // the shared one.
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
        public CircularLoadEccentricity()
            : base()
        { }

        /// <summary>The single eccentricity eT of the load on the circle.</summary>
        public double e { get { return eTx; } }
    }
}
