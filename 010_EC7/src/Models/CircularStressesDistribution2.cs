namespace EC7.Models
{
    /// <summary>
    /// This type does not derive from StressesDistribution, so it cannot be used where the abstract
    /// type is expected; it has its own fUB/fUT fields instead of q1..q4.
    /// </summary>
    public class CircularStressesDistribution2
    {
        double _fUB; //увеличение напряжений, полученное от нагрузки, 
                     //при действии которой сила отрыва от основания отсутствует [кН/м2];
        double _fUT; //погашение напряжений, полученное от нагрузки, 
                     //при действии которой возможен отрыв от основания   [кН/м2];
        double _x; //координата центра загружения [м];
        /// <summary>
        /// x and y hold a single centre point for the circle, in contrast to the x1..y2 bounds of
        /// the rectangular kind.
        /// </summary>
        double _y; //координата центра загружения [м];
        /// <summary>
        /// Area of the base in m2, stored as given; zero is not rejected.
        /// </summary>
        double _Ar; //площадь подошвы фундамента.
        /// <summary>
        /// The Original values are a separate pair that keep their own state, next to fUB and fUT.
        /// </summary>
        double _fUBOriginal; //увеличение напряжений, полученное от нагрузки, 
                     //при действии которой сила отрыва от основания отсутствует [кН/м2];
        double _fUTOriginal; //погашение напряжений, полученное от нагрузки, 
                     //при действии которой возможен отрыв от основания   [кН/м2];

        /// <summary>
        /// Получает или задаёт                                            
        /// увеличение напряжений, полученное от нагрузки, [кН/м2].     
        /// при действии которой сила отрыва от основания отсутствует           
        /// </summary>        
        public double fUB
        {
            get
            {
                // Returned as stored; no sign or range is enforced.
                return _fUB;
            }
            set
            {
                _fUB = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                             
        /// погашение напряжений, полученное от нагрузки, [кН/м2].     
        /// при действии которой возможен отрыв от основания            
        /// </summary>        
        public double fUT
        {
            get
            {
                // Stored separately from fUB; the two are not kept in any fixed relation here.
                return _fUT;
            }
            set
            {
                _fUT = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси x [м].      
        /// </summary>        
        public double x
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                
        /// координату центра загружения по оси y [м].      
        /// </summary>        
        public double y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                      
        /// площадь подошвы фундамента [м2].      
        /// </summary>        
        public double Ar
        {
            get
            {
                // Not derived from a radius; the caller must set it.
                return _Ar;
            }
            set
            {
                _Ar = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                             
        /// увеличение напряжений, полученное от нагрузки, [кН/м2].     
        /// при действии которой сила отрыва от основания отсутствует           
        /// </summary>        
        public double fUBOriginal
        {
            get
            {
                // Writing fUB does not change fUBOriginal.
                return _fUBOriginal;
            }
            set
            {
                _fUBOriginal = value;
            }
        }

        /// <summary>
        /// Получает или задаёт                                             
        /// погашение напряжений, полученное от нагрузки, [кН/м2].     
        /// при действии которой возможен отрыв от основания            
        /// </summary>        
        public double fUTOriginal
        {
            get
            {
                // Independent of fUT; both must be set by the caller.
                return _fUTOriginal;
            }
            set
            {
                _fUTOriginal = value;
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CircularStressesDistribution2()
            : base()
        { }
    }
}
