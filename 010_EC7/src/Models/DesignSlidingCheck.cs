namespace EC7.Models
{
    using static EC7.Calculation.Calc;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Класс данных для расчета ШПС по устойчивости положения
    /// </summary>
    public class DesignSlidingCheck : IDesignParameters
    {
        /// <summary>
        /// Отметка верха расчетной части конструкции
        /// </summary>
        double _Htop;
        /// <summary>
        /// Высота расчетной части конструкции
        /// </summary>
        double _hcrit;
        /// <summary>
        /// Вышина расположения эпюры пассивного давления грунта на внешней стороне стены
        /// </summary>
        double _hLVL_TF;
        /// <summary>
        /// Вышина расположения эпюры пассивного давления грунта на внешней стороне стены
        /// </summary>
        double _pLVL_TF;
        /// <summary>
        /// Вышина расположения эпюры пассивного давления грунта на внутренней стороне стены
        /// </summary>
        double _hLVL_FL;
        /// <summary>
        /// Вышина расположения эпюры пассивного давления грунта на внутренней стороне стены
        /// </summary>
        double _pLVL_FL;
        /// <summary>
        /// Бокове давление грунта
        /// </summary>
        double _q;
        /// <summary>
        /// Расчетное сопротивление грунтов основания в горизонтальном направлении
        /// </summary>
        double _Rpxd;
        /// <summary>
        /// Расчетное сопротивление грунтов основания в вертикальном направлении
        /// </summary>
        double _Rpyd;
        /// <summary>
        /// Доп. угол расчета сопротивления грунтов основания
        /// </summary>
        double _Rdadd;
        /// <summary>
        /// Коэффициент сопротивления грунтов основания
        /// </summary>
        double _Kp;

        /// <summary>
        /// Метод расчета коэффициентов
        /// </summary>
        /// <param name="model">Исходный документ</param>
        /// <returns>Результирующий набор коэффициентов</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<double> K(WorkModel model)
        {
            // The coefficients come from the engine's passive branch, so this check depends on the
            // whole work model rather than on the fields of this object. The list is returned as
            // the engine gives it: its length, its order and what an empty result means are set by
            // the engine, so code reading the result should not assume a fixed count. Nothing here
            // stores the list into Kp, so that property keeps whatever a caller last assigned, or
            // zero by default. A null model is passed through without a check, so any null
            // handling belongs to the engine. Keep this branch on the passive side; switching it
            // to the active one would silently feed sliding stability the wrong kind of earth
            // pressure.
            return CalcDesignParamModel.Kp(model);
        }

        /// <summary>
        /// Отметка верха расчетной части конструкции
        /// </summary>
        public double Htop { get => _Htop; set => _Htop = value; }
        /// <summary>
        /// Высота расчетной части конструкции
        /// </summary>
        public double hcrit { get => _hcrit; set => _hcrit = value; }
        /// <summary>
        /// Вышина расположения эпюры пассивного давления грунта на внешней стороне стены
        /// </summary>
        public double hLVL_TF { get => _hLVL_TF; set => _hLVL_TF = value; }
        /// <summary>
        /// Вышина расположения эпюры пассивного давления грунта на внешней стороне стены
        /// </summary>
        public double pLVL_TF { get => _pLVL_TF; set => _pLVL_TF = value; }
        /// <summary>
        /// Вышина расположения эпюры пассивного давления грунта на внутренней стороне стены
        /// </summary>
        public double hLVL_FL { get => _hLVL_FL; set => _hLVL_FL = value; }
        /// <summary>
        /// Вышина расположения эпюры пассивного давления грунта на внутренней стороне стены
        /// </summary>
        public double pLVL_FL { get => _pLVL_FL; set => _pLVL_FL = value; }
        /// <summary>
        /// Бокове давление грунта
        /// </summary>
        public double q { get => _q; set => _q = value; }
        /// <summary>
        /// Расчетное сопротивление грунтов основания в горизонтальном направлении
        /// </summary>
        public double Rpxd { get => _Rpxd; set => _Rpxd = value; }
        /// <summary>
        /// Расчетное сопротивление грунтов основания в вертикальном направлении
        /// </summary>
        public double Rpyd { get => _Rpyd; set => _Rpyd = value; }
        /// <summary>
        /// Доп. угол расчета сопротивления грунтов основания
        /// </summary>
        public double Rdadd { get => _Rdadd; set => _Rdadd = value; }
        /// <summary>
        /// Коэффициент сопротивления грунтов основания
        /// </summary>
        public double Kp { get => _Kp; set => _Kp = value; }

        /// <summary>
        /// Конструктор класса данных для расчета ШПС по устойчивости положения
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DesignSlidingCheck()
        {
        }

        // Values the calculation stores here for the checks and the report.
        public double D { get; set; }
        public double EpB { get; set; }
        public double EpL { get; set; }
        public double EpMin { get; set; }
        public double Htot { get; set; }
        public double Joint { get; set; }
        public double Zp { get; set; }
        public double k { get; set; }
        public double pB { get; set; }
    }
}
