/*
 * Carries seven double values, all of them names also found in StepOneModel, with the same
 * pattern: each setter writes its backing field, then calls OnPropertyChanged with that property's
 * name.
 */
using EC7.ViewModels;
using MessageBox = System.Windows.MessageBox;

namespace EC7.ViewerModels
{
    /**
  * <summary>Исходная модель для 2-й стадии для конструкции типа "Ленточный фундамент".</summary>
  */
    public class StepStripModel : BaseViewModel
    {
        #region Поля
        /// <summary>
        /// B_, B1_ and b1_ are three distinct fields; case matters both in field names and in the
        /// strings passed to OnPropertyChanged.
        /// </summary>
        private double B_;
        private double B1_;
        private double b1_;
        private double ey_;
        private double L_;
        private double h_;
        private double h1_;
        #endregion

        #region Свойства
        public double B
        {
            get { return B_; }
            set { B_ = value; OnPropertyChanged("B"); }
        }

        public double B1
        {
            get { return B1_; }
            // Setting B1 reports "B1", not "b1"; a mismatched string would report a different
            // property than the one changed.
            set { B1_ = value; OnPropertyChanged("B1"); }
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

        public double L
        {
            get { return L_; }
            set { L_ = value; OnPropertyChanged("L"); }
        }

        public double h
        {
            get { return h_; }
            set { h_ = value; OnPropertyChanged("h"); }
        }

        public double h1
        {
            get { return h1_; }
            set { h1_ = value; OnPropertyChanged("h1"); }
        }
        #endregion

        /// <summary>
        /// Nothing is initialised, so all seven properties read 0 until set.
        /// </summary>
        public StepStripModel()
        {
        }


    }
}
