namespace EC7.Models
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Классу параметров эпюры давления грунта
    /// </summary>
    public class SoilPressure
    {
        /// <summary>
        /// Горизонтальная составляющая пассивного давления грунта
        /// </summary>
        double _Ep;
        /// <summary>
        /// Вышина расположения эпюры пассивного давления
        /// </summary>
        double _Zp;
        /// <summary>
        /// Боковое давление грунта на уровне подошвы расчетной части конструкции
        /// </summary>
        double _pB;
        /// <summary>
        /// Боковое давление грунта на уровне верха расчетной части конструкции
        /// </summary>
        double _pT;
        /// <summary>
        /// Коэффициент надежности
        /// </summary>
        double _K;

        /// <summary>
        /// Горизонтальная составляющая пассивного давления грунта
        /// </summary>
        public double Ep { get => _Ep; set => _Ep = value; }
        /// <summary>
        /// Вышина расположения эпюры пассивного давления
        /// </summary>
        public double Zp { get => _Zp; set => _Zp = value; }
        /// <summary>
        /// Боковое давление грунта на уровне подошвы расчетной части конструкции
        /// </summary>
        public double pB { get => _pB; set => _pB = value; }
        /// <summary>
        /// Боковое давление грунта на уровне верха расчетной части конструкции
        /// </summary>
        public double pT { get => _pT; set => _pT = value; }
        /// <summary>
        /// Коэффициент надежности
        /// </summary>
        public double K { get => _K; set => _K = value; }

        /// <summary>
        /// Конструктор класса параметров грунта
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoilPressure()
        {
        }

        // Values the calculation stores here for the checks and the report.
        public double N { get; set; }
        public double BaseCentrX { get; set; }
    }
}
