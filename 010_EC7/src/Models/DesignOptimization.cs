namespace EC7.Models
{
    using System.Runtime.CompilerServices;
    using System.Windows;

    /// <summary>
    /// Класс параметров оптимизации заглубления ШПС
    /// </summary>
    public class DesignOptimization
    {
        /// <summary>
        /// Оптимизировать расчет ШПС ДА или НЕТ
        /// </summary>
        bool _ConsiderOptimization;
        /// <summary>
        /// Ограничение только в одном направлении
        /// </summary>
        bool _RestrictionInOneWay;
        /// <summary>
        /// Постоянный объем грунта или постоянное заглубление
        /// </summary>
        bool _ConstantVolume;
        /// <summary>
        /// Шаг увеличения заглубления, м
        /// </summary>
        double _IncresementStep;
        /// <summary>
        /// Видимость столбца объема грунта
        /// </summary>
        Visibility _VisibleVolume;

        /// <summary>
        /// Оптимизировать расчет ШПС ДА или НЕТ
        /// </summary>
        public bool ConsiderOptimization { get => _ConsiderOptimization; set => _ConsiderOptimization = value; }
        /// <summary>
        /// Ограничение только в одном направлении
        /// </summary>
        public bool RestrictionInOneWay { get => _RestrictionInOneWay; set => _RestrictionInOneWay = value; }
        /// <summary>
        /// Постоянный объем грунта или постоянное заглубление
        /// </summary>
        public bool ConstantVolume { get => _ConstantVolume; set => _ConstantVolume = value; }
        /// <summary>
        /// Шаг увеличения заглубления, м
        /// </summary>
        public double IncresementStep { get => _IncresementStep; set => _IncresementStep = value; }
        /// <summary>Whether the optimisation may grow the cantilevers (B, L) of the pad.</summary>
        public bool ConsiderCantilever { get; set; }
        /// <summary>
        /// Видимость столбца объема грунта
        /// </summary>
        public Visibility VisibleVolume { get => _VisibleVolume; set => _VisibleVolume = value; }

        /// <summary>
        /// Конструктор класса параметров оптимизации
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DesignOptimization()
        {
            // Defaults are set here and nowhere else, so a new instance always starts with
            // optimisation on and a 0.5 m step; any other field keeps the language default (false,
            // or the default Visibility value) until a caller sets it.
            DefaultClass();
        }

        /// <summary>
        /// Инициализировать класс по умолчанию
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DefaultClass()
        {
            // Optimisation is enabled by default, so callers that want a plain check must turn it
            // off explicitly after construction.
            this.ConsiderOptimization = true;
            // Depth grows by 0.5 m per step; for example, starting at 3.0 m, the third increase
            // reaches 4.5 m. Zero or a negative value would leave the depth fixed or shrinking,
            // and nothing here rejects such a value.
            this.IncresementStep = 0.5;
        }
    }
}
