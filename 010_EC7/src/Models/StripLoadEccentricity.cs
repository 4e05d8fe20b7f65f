namespace EC7.Models
{
    /// <summary>
    /// Представляет загружение т. А с обобщёнными данными для 
    /// ленточного фундамента с размерами bxl (Vd + Md) 
    /// при учёте эксцентриситета eT.
    /// </summary>
    public class StripLoadEccentricity : LoadEccentricity
    {
        /// <summary>
        /// Суммарная площадь фундамента [м2].
        /// </summary>
        public override double A
        {
            get
            {
                // A is stored as given in m2 and is not derived from the strip width here.
                return _A;
            }
            set
            {
                _A = value;
            }
        }

        /// <summary>
        /// Эксцентриситет e [м].
        /// </summary>
        public override double eTx
        {
            get
            {
                // The strip eccentricity e is kept in _eTx. eTy still has its own field, so the
                // two are independent here, unlike on the circular kind.
                return _eTx;
            }
            set
            {
                _eTx = value;
            }
        }

        /// <summary>
        /// Эксцентриситет e [м].
        /// </summary>
        public override double eTy
        {
            get
            {
                // eTy is read from its own field and is not tied to eTx on the strip kind.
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
                // On the strip kind IsBaseReactionB shares the field of IsBaseReaction, so the two
                // always match.
                return _isBaseReaction;
            }
            set
            {
                // Assigning this flag also changes IsBaseReaction and IsBaseReactionL.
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
                // IsBaseReactionL mirrors IsBaseReaction through the shared field.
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
                // IsVeryBaseReaction keeps its own field and is not affected by the other flags.
                return _isVeryBaseReaction;
            }
            set
            {
                _isVeryBaseReaction = value;
            }
        }

        /// <summary>
        /// Суммарная вертикальная нагрузка [кН/м].
        /// </summary>
        public override double V
        {
            get
            {
                // For a strip footing V is a load per running metre (kN/m), not a total force, so
                // it must not be mixed with the V of the other kinds without converting it.
                return _V;
            }
            set
            {
                _V = value;
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public StripLoadEccentricity()
            : base()
        { }

    }
}
