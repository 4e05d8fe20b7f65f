namespace EC7.Models
{
    using static EC7.Calculation.Calc;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Класс данных для расчета ШПС на большие эксцентриситеты обратной засыпки
    /// </summary>
    public class DesignLargeLoadEccentricity : IDesignParameters
    {
        /// <summary>
        /// Отметка верха расчетной части конструкции
        /// </summary>
        double _Htop;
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
        /// Горизонтальная составляющая результирующего давления грунта на внешнюю стену
        /// </summary>
        double _Rxa;
        /// <summary>
        /// Вертикальная составляющая результирующего давления грунта на внешнюю стену
        /// </summary>
        double _Rya;
        /// <summary>
        /// Высота расположения точки приложения Rа
        /// </summary>
        double _hRa;
        /// <summary>
        /// Грунтовый момент вращения вдоль оси y
        /// </summary>
        double _MyOsoil;
        /// <summary>
        /// Грунтовый момент вращения вдоль оси x
        /// </summary>
        double _MxOsoil;
        /// <summary>
        /// Коэффициент активного давления
        /// </summary>
        double _Ka;

        /// <summary>
        /// Метод расчета коэффициентов
        /// </summary>
        /// <param name="model">Исходный документ</param>
        /// <returns>Результирующий набор коэффициентов</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<double> K(WorkModel model)
        {
            // This check takes the active-pressure coefficients from the engine, unlike the
            // sliding check, which uses the passive ones; both go through the same interface, so a
            // caller working with the interface gets different kinds of coefficient depending on
            // the concrete class. The engine receives the whole work model, so the result does not
            // depend on the fields held here, and a null model reaches the engine unchecked. The
            // returned list is neither cached nor copied into Ka: that property stays at zero
            // until some caller assigns it, and each call asks the engine again. The number and
            // order of the entries, and what an empty list means, are decided by the engine, so
            // code using them should not assume a fixed layout. Changing this to the passive
            // branch would make the eccentricity check work from resisting pressure instead of the
            // driving pressure of the backfill.
            return CalcDesignParamModel.Ka(model);
        }

        /// <summary>
        /// Отметка верха расчетной части конструкции
        /// </summary>
        public double Htop { get => _Htop; set => _Htop = value; }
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
        /// Горизонтальная составляющая результирующего давления грунта на внешнюю стену
        /// </summary>
        public double Rxa { get => _Rxa; set => _Rxa = value; }
        /// <summary>
        /// Вертикальная составляющая результирующего давления грунта на внешнюю стену
        /// </summary>
        public double Rya { get => _Rya; set => _Rya = value; }
        /// <summary>
        /// Высота расположения точки приложения Rа
        /// </summary>
        public double hRa { get => _hRa; set => _hRa = value; }
        /// <summary>
        /// Грунтовый момент вращения вдоль оси y
        /// </summary>
        public double MyOsoil { get => _MyOsoil; set => _MyOsoil = value; }
        /// <summary>
        /// Грунтовый момент вращения вдоль оси x
        /// </summary>
        public double MxOsoil { get => _MxOsoil; set => _MxOsoil = value; }
        /// <summary>
        /// Коэффициент активного давления
        /// </summary>
        public double Ka { get => _Ka; set => _Ka = value; }

        /// <summary>
        /// Конструктор класса данных для расчета ШПС на большие эксцентриситеты обратной засыпки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DesignLargeLoadEccentricity()
        {
        }

        // Values the calculation stores here for the checks and the report.
        public double BaseCentrX { get; set; }
        public double MoSoil { get; set; }
        public double zLVL_FL { get; set; }
        public double zLVL_GL { get; set; }
        public double zLVL_TF { get; set; }
    }
}
