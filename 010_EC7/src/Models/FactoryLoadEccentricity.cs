namespace EC7.Models
{
    /// <summary>
    /// Класс предоставляет возможность получать экземпляры
    /// устанавливаемых загружений в зависимости от типа сопряжения (Рис. 7.1 ОДМ218.2.033-2013).
    /// </summary>
    public class FactoryLoadEccentricity
    {
        /// <summary>
        /// Возвращает: PressureDistributer по установленному для фундамента типу нагрузки (EConnectionType.Strip, EConnectionType.Rectangular, EConnectionType.Circular).  
        /// </summary>
        /// <param name="type">Тип сопряжения.</param>
        /// <returns>Экземпляр соответствующего загружения.</returns>
        public LoadEccentricity GetLoadEccentricity(EConnectionType type)
        {
            // The result stays null for any EConnectionType value not listed below, so callers
            // must check the result before use.
            LoadEccentricity result = null;
            EConnectionType dcConnectionType = type;

            // Each call returns a new instance, so loads built for different footings never share
            // state.
            switch (dcConnectionType)
            {
                case EConnectionType.Circular:
                    // The circular kind ties eTy to eTx and ties the B and L flags to
                    // IsBaseReaction.
                    result = new CircularLoadEccentricity();
                    break;

                case EConnectionType.Rectangular:
                    result = new RectangularLoadEccentricity();
                    break;

                case EConnectionType.Strip:
                    result = new StripLoadEccentricity();
                    break;
            }

            // This may be null when no case matched; no exception is thrown.
            return result;
        }
    }
}
