namespace EC7.ViewModels
{
    /// <summary>
    /// The load being edited in EditLoadsView, in display units.
    /// </summary>
    public class LoadViewModel : BaseViewModel
    {
        private string _name;
        private string _type;
        private double _positionX;
        private double _positionY;
        private double _forceN;
        private double _momentX;
        private double _momentY;
        private double _forceH;
        private double _eccentricityX;
        private double _eccentricityY;
        private double _width;
        private double _length;
        private double _angle;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        public double PositionX
        {
            get { return _positionX; }
            set
            {
                _positionX = value;
                OnPropertyChanged("PositionX");
            }
        }

        public double PositionY
        {
            get { return _positionY; }
            set
            {
                _positionY = value;
                OnPropertyChanged("PositionY");
            }
        }

        public double ForceN
        {
            get { return _forceN; }
            set
            {
                _forceN = value;
                OnPropertyChanged("ForceN");
            }
        }

        public double MomentX
        {
            get { return _momentX; }
            set
            {
                _momentX = value;
                OnPropertyChanged("MomentX");
            }
        }

        public double MomentY
        {
            get { return _momentY; }
            set
            {
                _momentY = value;
                OnPropertyChanged("MomentY");
            }
        }

        public double ForceH
        {
            get { return _forceH; }
            set
            {
                _forceH = value;
                OnPropertyChanged("ForceH");
            }
        }

        public double EccentricityX
        {
            get { return _eccentricityX; }
            set
            {
                _eccentricityX = value;
                OnPropertyChanged("EccentricityX");
            }
        }

        public double EccentricityY
        {
            get { return _eccentricityY; }
            set
            {
                _eccentricityY = value;
                OnPropertyChanged("EccentricityY");
            }
        }

        public double Width
        {
            get { return _width; }
            set
            {
                _width = value;
                OnPropertyChanged("Width");
            }
        }

        public double Length
        {
            get { return _length; }
            set
            {
                _length = value;
                OnPropertyChanged("Length");
            }
        }

        public double Angle
        {
            get { return _angle; }
            set
            {
                _angle = value;
                OnPropertyChanged("Angle");
            }
        }

        public bool IsDesign { get; set; }
    }
}
