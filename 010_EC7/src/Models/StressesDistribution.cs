namespace EC7.Models
{
    /// <summary>
    /// Абстрактный класс с обобщёнными данными для
    /// прямоугольного фундамента, на которые распространяется
    /// действия нагрузок.
    /// </summary>
    public abstract class StressesDistribution
    {
        #region Fields

        /// <summary>
        /// Внутреннее поле для свойства q1.
        /// </summary>
        protected double _q1;

        /// <summary>
        /// Внутренее поле для свойства q2.
        /// </summary>
        protected double _q2;

        /// <summary>
        /// Внутренее поле для свойства q3.
        /// </summary>
        protected double _q3;

        /// <summary>
        /// Внутренее поле для свойства q4.
        /// </summary>
        protected double _q4;

        /// <summary>
        /// Внутренее поле для свойства qmin.
        /// </summary>
        protected double _qmin;

        /// <summary>
        /// Внутренее поле для свойства qmax.
        /// </summary>
        protected double _qmax;

        /// <summary>
        /// Внутренее поле для свойства x1.
        /// </summary>
        protected double _x1;

        /// <summary>
        /// Внутренее поле для свойства x2.
        /// </summary>
        protected double _x2;

        /// <summary>
        /// Внутренее поле для свойства y1.
        /// </summary>
        protected double _y1;

        /// <summary>
        /// Внутренее поле для свойства y2.
        /// </summary>
        protected double _y2;

        /// <summary>
        /// Внутренее поле для свойства alpha.
        /// </summary>
        protected double _alpha;

        /// <summary>
        /// Внутренее поле для свойства beta.
        /// </summary>
        protected double _beta;

        /// <summary>
        /// Внутренее поле для свойства Corner.
        /// </summary>
        protected ECorners _corner;

        /// <summary>
        /// Внутренее поле для свойства A.
        /// </summary>
        protected double _A;

        /// <summary>
        /// Внутренее поле для свойства q1Original.
        /// </summary>
        protected double _q1Original;

        /// <summary>
        /// Внутренее поле для свойства q2Original.
        /// </summary>
        protected double _q2Original;

        /// <summary>
        /// Внутренее поле для свойства q3Original.
        /// </summary>
        protected double _q3Original;

        /// <summary>
        /// Внутренее поле для свойства q4Original.
        /// </summary>
        protected double _q4Original;

        /// <summary>
        /// Внутренее поле для свойства qminOriginal.
        /// </summary>
        protected double _qminOriginal;

        /// <summary>
        /// Внутренее поле для свойства qmaxOriginal.
        /// </summary>
        protected double _qmaxOriginal;

        #endregion

        #region Properties

        /// <summary>
        /// Получает или задаёт                                            
        /// контактное давление q1 [кН/м2].            
        /// </summary>        
        public abstract double q1
        {
            // Contact pressure at one of the four reference points of the base, in kN/m2.
            // Implementations decide how the corners are numbered.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                
        /// контактное давление q2 [кН/м2].           
        /// </summary>        
        public abstract double q2
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                
        /// контактное давление q3 [кН/м2].           
        /// </summary>        
        public abstract double q3
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                
        /// контактное давление q4 [кН/м2].           
        /// </summary>        
        public abstract double q4
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                            
        /// минимальное контактное давление q1, q2, q3, q4 [кН/м2].           
        /// </summary>        
        public abstract double qmin
        {
            // qmin and qmax are plain stored values and are not recomputed from q1..q4, so they
            // must be set again whenever a corner pressure changes.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                            
        /// максимальное контактное давление пр тр q1, q2, q3, q4  [кН/м2].
        /// </summary>        
        public abstract double qmax
        {
            // Stored independently of q1..q4, like qmin.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси x1 [м].      
        /// </summary>        
        public abstract double x1
        {
            // x1, x2, y1, y2 bound the loaded zone in metres; nothing here enforces x1 <= x2 or y1
            // <= y2.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси x2 [м].      
        /// </summary>        
        public abstract double x2
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси y1 [м].      
        /// </summary>        
        public abstract double y1
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси y2 [м].      
        /// </summary>        
        public abstract double y2
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                      
        /// угол каку прямоугольникой зоны их фундамента [рад].      
        /// вычисленный на базе коориднат x1, x1, y1, y2.
        /// (только для rectangular).
        /// </summary>        
        public abstract double alpha
        {
            // Angle in radians. It is stored rather than computed, so it can go stale if x1..y2
            // change after it is set.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                      
        /// координату центра загружения по оси y2 [м].      
        /// вычисленный на базе коориднат x1, x1, y1, y2.
        /// (только для rectangular).
        /// </summary>        
        public abstract double beta
        {
            // Stored value; it is not derived from the coordinates when they change.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                            
        /// признак расположения точки А в углу фундамента                       
        /// (Только для rectangular).      
        /// </summary>        
        public abstract ECorners Corner
        {
            // Corner is meaningful only for rectangular footings; other kinds can leave it at the
            // enum default.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                      
        /// Суммарную площадь расчётного                                
        /// прямоугольного фундамента [м2]           
        /// (Только для rectangular).
        /// </summary>        
        public abstract double A
        {
            // Area of the design rectangle in m2. It can differ from the full base area held by
            // the load object.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                             
        /// контактное давление q1Original [кН/м2].           
        /// </summary>        
        public abstract double q1Original
        {
            // The Original values keep a second set of corner pressures next to q1..q4, so both
            // sets can be reported together. Each set must be filled on its own.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                            
        /// контактное давление q2Original [кН/м2].           
        /// </summary>        
        public abstract double q2Original
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                            
        /// контактное давление q3Original [кН/м2].           
        /// </summary>        
        public abstract double q3Original
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                            
        /// контактное давление q4Original [кН/м2].           
        /// </summary>        
        public abstract double q4Original
        {
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                            
        /// минимальное контактное давление q1Original, 
        /// q2Original, q3Original, q4Original [кН/м2].           
        /// </summary>        
        public abstract double qminOriginal
        {
            // Not computed from q1Original..q4Original; the caller must keep it consistent with
            // them.
            get;
            set;
        }
        /// <summary>
        /// Получает или задаёт                                   
        /// максимальное контактное давление пр тр q1Original,      
        /// q2Original, q3Original, q4Original  [кН/м2].
        /// </summary>        
        public abstract double qmaxOriginal
        {
            // Stored value only, set by the caller like qminOriginal.
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Конструктор.
        /// </summary>
        protected StressesDistribution()
        { }

        #region Names other layouts of the program read these values under

        [System.Xml.Serialization.XmlIgnore] public double Area { get { return A; } set { A = value; } }
        [System.Xml.Serialization.XmlIgnore] public ECorners Corners { get { return Corner; } set { Corner = value; } }
        [System.Xml.Serialization.XmlIgnore] public ECorners CornersType { get { return Corner; } set { Corner = value; } }
        public double Alpha { get { return alpha; } }
        public double Qmax { get { return qmax; } }
        public double Qmin { get { return qmin; } }
        /// <summary>The contact pressure the bearing check compares with the resistance.</summary>
        public double Load { get { return qmax; } }

        /// <summary>Shift of the loaded area's centre from the footing's centre [m].</summary>
        public double dx { get; set; }
        public double dy { get; set; }

        #endregion
    }
}
