/*
 * Holds thirteen double values as properties: the ten of StepOneModel plus l2, b2 and ex2. Each
 * setter stores the value in its backing field and then calls OnPropertyChanged, inherited from
 * BaseViewModel, with the property's own name, so callers only assign properties and read them
 * back. No value is derived, limited or validated here.
 */
using EC7.ViewModels;
using MessageBox = System.Windows.MessageBox;

namespace EC7.ViewerModels
{
    /**
     * <summary>Исходная модель для 3-лй стадии </summary>
     */
    public class StepTwoModel : BaseViewModel
    {
        #region Поля

        /// <summary>
        /// Doubles default to 0.0; l1_/L1_, b1_/B1_ and h_/h1_ differ only in case or suffix and
        /// must not be mixed up.
        /// </summary>
        private double l1_;
        private double b1_;
        private double ey_;
        private double ex1_;
        private double L_;
        private double B_;
        private double h_;
        private double l2_;
        private double b2_;
        private double ex2_;
        private double L1_;
        private double h1_;
        private double B1_;

        #endregion

        #region Свойства

        public double l1
        {
            get { return l1_; }
            // The field is written before notification, so anything reading l1 during
            // OnPropertyChanged sees the new value.
            set { l1_ = value; OnPropertyChanged("l1"); }
        }

        public double b1
        {
            get { return b1_; }
            set { b1_ = value; OnPropertyChanged("b1"); }
        }

        public double ey
        {
            get { return ey_; }
            set { ey_ = value; OnPropertyChanged("ey"); }
        }

        public double ex1
        {
            get { return ex1_; }
            set { ex1_ = value; OnPropertyChanged("ex1"); }
        }

        public double L
        {
            get { return L_; }
            set { L_ = value; OnPropertyChanged("L"); }
        }

        public double B
        {
            get { return B_; }
            set { B_ = value; OnPropertyChanged("B"); }
        }

        public double h
        {
            get { return h_; }
            set { h_ = value; OnPropertyChanged("h"); }
        }

        public double l2
        {
            get { return l2_; }
            set { l2_ = value; OnPropertyChanged("l2"); }
        }

        public double  b2
        {
            get { return b2_; }
            // No check for NaN, negative or repeated values; every assignment, even of the current
            // value, calls OnPropertyChanged("b2").
            set { b2_ = value; OnPropertyChanged("b2"); }
        }

        public double  ex2
        {
            get { return ex2_; }
            set { ex2_ = value; OnPropertyChanged("ex2"); }
        }

        public double L1
        {
            get { return L1_; }
            set { L1_ = value; OnPropertyChanged("L1"); }
        }

        public double h1
        {
            get { return h1_; }
            set { h1_ = value; OnPropertyChanged("h1"); }
        }

        public double B1
        {
            get { return B1_; }
            set { B1_ = value; OnPropertyChanged("B1"); }
        }



        #endregion





        /// <summary>
        /// Empty body: all thirteen properties start at 0 until assigned.
        /// </summary>
        public StepTwoModel()
        {
        }
    }
}
