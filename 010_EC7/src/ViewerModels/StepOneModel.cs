/*
 * Holds ten double values as properties, each setter storing into its private backing field and
 * then calling OnPropertyChanged, inherited from BaseViewModel, with the property's own name.
 * Nothing here computes or checks the values; the class only carries them between whoever sets and
 * reads them.
 */
using EC7.ViewModels;
using MessageBox = System.Windows.MessageBox;

namespace EC7.ViewerModels
{
    /**
  * Исходная модель для 1 стадии для выбранной конструкции.
  */
    public class StepOneModel : BaseViewModel
    {
        #region Поля

        /// <summary>
        /// Backing fields stay at 0.0 until a setter runs; names differ by case, so l1_ and L1_,
        /// b1_ and B1_ are separate values.
        /// </summary>
        private double l1_;
        private double b1_;
        private double ey_;
        private double ex1_;
        private double L_;
        private double B_;
        private double h_;
        private double L1_;
        private double B1_;
        private double h1_;

        #endregion

        #region Свойства

        public double l1
        {
            get { return l1_; }
            // No equality check: assigning the current value again still calls OnPropertyChanged.
            // The string must match the property name exactly, "l1" not "L1".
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

        public double L1
        {
            get { return L1_; }
            set { L1_ = value; OnPropertyChanged("L1"); }
        }

        public double B1
        {
            get { return B1_; }
            set { B1_ = value; OnPropertyChanged("B1"); }
        }

        public double h1
        {
            get { return h1_; }
            set { h1_ = value; OnPropertyChanged("h1"); }
        }

        #endregion



        /// <summary>
        /// Empty body, so a new instance reads 0 from every property, e.g. new StepOneModel().h is
        /// 0.
        /// </summary>
        public StepOneModel()
        {
        }
    }
}
