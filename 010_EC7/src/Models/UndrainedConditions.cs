namespace EC7.Models
{
    /// <summary>
    /// Holds the undrained-condition bearing check values; like the drained set, all numbers start
    /// at zero and qultCondition starts false.
    /// </summary>
    public class UndrainedConditions
    {
        public double _bc; //поправка на наклон основания
        public double _Sc; //формфактор
        public double _ic; //наклон нагрузки

        public double _H; //горизонтальная нагрузка 
        public double _alpha; //угол наклона плиты α
        public double _qi; //наклонная нагрузка
        public double _qultUD; //предельная нагрузка по грунту
        public double _qultProportion; // отношение предельной нагрузки к данной нагрузке
        /// <summary>
        /// Each property only wraps the public field above it, so writing either the field or the
        /// property changes the same value.
        /// </summary>
        public double bc { get { return _bc; } set { _bc = value; } }
        public double Sc { get { return _Sc; } set { _Sc = value; } }
        public double ic { get { return _ic; } set { _ic = value; } }
        public double H { get { return _H; } set { _H = value; } }
        public double alpha { get { return _alpha; } set { _alpha = value; } }
        public double qi { get { return _qi; } set { _qi = value; } }
        public double qultUD { get { return _qultUD; } set { _qultUD = value; } }
        public double qultProportion { get { return _qultProportion; } set { _qultProportion = value; } }
        /// <summary>
        /// Auto-property with no backing field listed above, unlike the other members.
        /// </summary>
        public bool qultCondition { get; set; }

        // Values the calculation stores here for the checks and the report.
        public double Alpha { get { return alpha; } set { alpha = value; } }
        public double CoeffSafety { get { return qultProportion; } set { qultProportion = value; } }
        public double qultD { get { return qultUD; } set { qultUD = value; } }
    }
}
