namespace EC7.Models
{
    /// <summary>
    /// Класс содержит ддя прямоугольного фундамента:                      
    /// конктактные давления q1, q2, q3, q4;        
    /// координаты центра загружения x1, x2, y1, y2;    
    /// а также вычисленные касающиеся эпюры;   
    /// </summary>
    public class RectangularStressesDistribution : StressesDistribution
    {
        /// <summary>
        /// Получает или задаёт                                            
        /// контактное давление q1 [кН/м2].            
        /// </summary>
        public override double q1
        {
            get
            {
                // Plain field access; any number, including a negative one, is returned as stored.
                return _q1;
            }
            set
            {
                // No range check, so a negative pressure is kept as given.
                _q1 = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                
        /// контактное давление q2 [кН/м2].           
        /// </summary>
        public override double q2
        {
            get
            {
                return _q2;
            }
            set
            {
                _q2 = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                
        /// контактное давление q3 [кН/м2].           
        /// </summary>
        public override double q3
        {
            get
            {
                return _q3;
            }
            set
            {
                _q3 = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                
        /// контактное давление q4 [кН/м2].           
        /// </summary>
        public override double q4
        {
            get
            {
                return _q4;
            }
            set
            {
                _q4 = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                            
        /// минимальное контактное давление q1, q2, q3, q4 [кН/м2].           
        /// </summary>
        public override double qmin
        {
            get
            {
                // qmin is not refreshed when q1..q4 change; whoever writes the corner pressures
                // must also write qmin.
                return _qmin;
            }
            set
            {
                _qmin = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                            
        /// максимальное контактное давление пр тр q1, q2, q3, q4  [кН/м2].
        /// </summary>
        public override double qmax
        {
            get
            {
                // Returns the stored maximum, which can go stale, as qmin can.
                return _qmax;
            }
            set
            {
                _qmax = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси x1 [м].      
        /// </summary>
        public override double x1
        {
            get
            {
                // Coordinates are stored in metres without ordering checks against x2.
                return _x1;
            }
            set
            {
                _x1 = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси x2 [м].      
        /// </summary>
        public override double x2
        {
            get
            {
                // Nothing requires x2 >= x1; the loaded width x2 - x1 can come out negative if the
                // caller swaps them.
                return _x2;
            }
            set
            {
                _x2 = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси y1 [м].      
        /// </summary>
        public override double y1
        {
            get
            {
                // Stored as given; no ordering check against y2.
                return _y1;
            }
            set
            {
                _y1 = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси y2 [м].      
        /// </summary>
        public override double y2
        {
            get
            {
                // Nothing requires y2 >= y1.
                return _y2;
            }
            set
            {
                _y2 = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// угол каку прямоугольникой зоны их фундамента [рад].      
        /// вычисленный на базе коориднат x1, x1, y1, y2.
        /// (только для rectangular).
        /// </summary>
        public override double alpha
        {
            get
            {
                // Stored, not calculated from x1..y2, so it must be updated together with them.
                return _alpha;
            }
            set
            {
                _alpha = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси y2 [м].      
        /// вычисленный на базе коориднат x1, x1, y1, y2.
        /// (только для rectangular).
        /// </summary>
        public override double beta
        {
            get
            {
                // Stored value, not calculated here.
                return _beta;
            }
            set
            {
                _beta = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                            
        /// признак расположения точки А в углу фундамента                       
        /// (Только для rectangular).      
        /// </summary>
        public override ECorners Corner
        {
            get
            {
                // The default value of ECorners applies until Corner is set.
                return _corner;
            }
            set
            {
                _corner = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// Суммарную площадь расчётного                                
        /// прямоугольного фундамента [м2]           
        /// (Только для rectangular).
        /// </summary>
        public override double A
        {
            get
            {
                // Area in m2 of the design rectangle; zero is accepted and would make any pressure
                // divided by it infinite.
                return _A;
            }
            set
            {
                _A = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                             
        /// контактное давление q1Original [кН/м2].           
        /// </summary>
        public override double q1Original
        {
            get
            {
                // Separate from _q1, so writing q1 leaves q1Original unchanged, and the reverse.
                return _q1Original;
            }
            set
            {
                _q1Original = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                            
        /// контактное давление q2Original [кН/м2].           
        /// </summary>
        public override double q2Original
        {
            get
            {
                return _q2Original;
            }
            set
            {
                _q2Original = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                            
        /// контактное давление q3Original [кН/м2].           
        /// </summary>
        public override double q3Original
        {
            get
            {
                return _q3Original;
            }
            set
            {
                _q3Original = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                            
        /// контактное давление q4Original [кН/м2].           
        /// </summary>
        public override double q4Original
        {
            get
            {
                return _q4Original;
            }
            set
            {
                _q4Original = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                            
        /// минимальное контактное давление q1Original, 
        /// q2Original, q3Original, q4Original [кН/м2].           
        /// </summary>
        public override double qminOriginal
        {
            get
            {
                // Not updated from q1Original..q4Original; set it explicitly.
                return _qminOriginal;
            }
            set
            {
                _qminOriginal = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                   
        /// максимальное контактное давление пр тр q1Original,      
        /// q2Original, q3Original, q4Original  [кН/м2].
        /// </summary>
        public override double qmaxOriginal
        {
            get
            {
                // Stored independently of the four Original pressures.
                return _qmaxOriginal;
            }
            set
            {
                _qmaxOriginal = value;
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public RectangularStressesDistribution()
            : base()
        { }
    }
}
