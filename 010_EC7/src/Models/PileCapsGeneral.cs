/*
 * Holds the count ranges N, N1 and N2 and the distance ranges A1 to A4, and keeps them consistent
 * through handlers on each Range's PropertyChanged event. The constructor creates the ranges,
 * subscribes the handlers, seeds counts and edge distances, then calls SetDefaultValues to set
 * limits. A change to N1 or N2 recomputes N as their product, and a change to any A range
 * recomputes the A maxima. Changes to N are forwarded through NValueChanged or
 * NMinMaxValueChanged. Distance limits depend on L and B of the foundation model, which
 * GeometryModel reads from the running WPF application's main view model.
 */
using EC7.Common;
using EC7.Common.Connectors;
using EC7.Enums;
using System;
using System.ComponentModel;

namespace EC7.Models
{
    /// <summary>
    ///このクラスを準備するための司令塔
    ///このクラスは各模型で個別に違うものが必要なら、トリガーをつけて個別に処理すること
    ///このクラスは模型ではなく、N, N1, N2, A1, A2, A3, A4　その他を扱うクラスであり、模型の扱いも他のクラスでやること
    /// </summary>
    [Serializable]
    public class PileCapsGeneral : INotifyPropertyChanged
    {
        public delegate void NValueChangedEventHandler(object sender, string propertyName);
        /// <summary>
        /// The attribute targets the backing field, so handlers are not written out with a
        /// serialized instance, and after deserialization no listeners remain until they subscribe
        /// again.
        /// </summary>
        [field: NonSerialized]
        public event NValueChangedEventHandler NValueChanged;
        /// <summary>
        /// Called from N_PropertyChanged with the N range as sender.
        /// </summary>
        protected void NotifyNValueChanged(Range R, string property)
        {
            if (NValueChanged != null)
                NValueChanged(R, property);
        }

        public delegate void NMinMaxValuesChangedEventHandler(object sender, string propertyName);
        [field: NonSerialized]
        public event NMinMaxValuesChangedEventHandler NMinMaxValueChanged;
        private PileSetTypeEnum m_SetType;
        private Range n1, n2, n, a1, a2, a3, a4;
        /// <summary>
        /// The sender is the changed range, and the property name passed is that range's RangeName.
        /// </summary>
        protected void NMinMaxValueChangedNotify(Range r)
        {
            if (NMinMaxValueChanged != null)
                NMinMaxValueChanged(r, r.RangeName);
        }
        public virtual PileSetTypeEnum SetType
        {
            get { return m_SetType; }
            set
            {
                m_SetType = value;
                // Raises PropertyChanged on every assignment, even when the value is unchanged.
                NotifyPropertyChanged("SetType");
            }
        }
        public Range N1
        {
            get { return n1; }
            set { n1 = value; }
        }
        public Range N2
        {
            get { return n2; }
            set { n2 = value; }
        }
        public Range N
        {
            get { return n; }
            set { n = value; }
        }
        public Range A1
        {
            get { return a1; }
            set { a1 = value; }
        }
        public Range A2
        {
            get { return a2; }
            set { a2 = value; }
        }
        public Range A3
        {
            get { return a3; }
            set { a3 = value; }
        }
        public Range A4
        {
            get { return a4; }
            set { a4 = value; }
        }
        public GeometryModel GeometryModel
        {
            get
            {
                // Resolved afresh on each access. It is null when there is no application, no main
                // window, a DataContext that is not a MainViewModel, or no model, so callers here
                // check for null before reading L or B.
                System.Windows.Application app = System.Windows.Application.Current;
                EC7.ViewModels.MainViewModel viewModel = app == null || app.MainWindow == null ? null : app.MainWindow.DataContext as EC7.ViewModels.MainViewModel;
                return viewModel == null || viewModel.model == null ? null : viewModel.model.FoundationModel;
            }
        }

        public virtual bool EnableNNotification
        {
            get { return enableNn; }
            set { enableNn = value; }
        }
        protected bool enableNn = true;

        public void SetNvalueWithoutNotification(double value)
        {
            EnableNNotification = false;
            N.Value = value;
            EnableNNotification = true;
        }

        public PileCapsGeneral()
        {
            N = new Range();
            N.PropertyChanged += new PropertyChangedEventHandler(N_PropertyChanged);
            N1 = new Range();
            N1.PropertyChanged += new PropertyChangedEventHandler(Nx_PropertyChanged);
            N2 = new Range();
            N2.PropertyChanged += new PropertyChangedEventHandler(Nx_PropertyChanged);

            A1 = new Range();
            A1.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
            A2 = new Range();
            A2.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
            A3 = new Range();
            A3.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
            A4 = new Range();
            A4.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);

            // Through Nx_PropertyChanged, N ends as 4 × 3 = 12 once both counts are set.
            N1.Value = 4;
            N2.Value = 3;

            A3.Value = 0.5;
            A4.Value = 0.5;

            if (this.GeometryModel != null)
            {
                // Spreads the piles evenly between the two edge distances. With L = 5, A3 = 0.5
                // and N1 = 4, A1 = (5 − 1) / 3 ≈ 1.33.
                A1.Value = (this.GeometryModel.L - 2 * A3.Value) / (N1.Value - 1);
                A2.Value = (this.GeometryModel.B - 2 * A4.Value) / (N2.Value - 1);
            }
            else
            {
                A1.Value = 0;
                A2.Value = 0;
            }

            SetDefaultValues();
        }

        public void SetDefaultValues()
        {
            N1.MinValue = 1;
            N1.MaxValue = 99;
            N1.SetDefaultValue(4);

            N2.MinValue = 1;
            N2.MaxValue = 99;
            N2.SetDefaultValue(3);

            N.MinValue = 1;
            N.MaxValue = 99;
            // The default count is the product of N1 and N2, which is 12 with the seeded values.
            N.SetDefaultValue(N1.Value * N2.Value);

            // Every remaining limit needs L or B, so without geometry the A ranges keep the limits
            // they already have.
            if (this.GeometryModel == null)
                return;

            A1.MinValue = 0.1;
            // Math.Max keeps the divisor at least 1, so N1 = 1 gives L − 2·A3 instead of a
            // division by zero.
            A1.SetDefaultValue((this.GeometryModel.L - 2 * A3.Value) / Math.Max(1, N1.Value - 1));

            A2.MinValue = 0.1;
            A2.SetDefaultValue((this.GeometryModel.B - 2 * A4.Value) / Math.Max(1, N2.Value - 1));

            A3.MinValue = 0.01;
            A3.MaxValue = 49;
            // The edge distance is what remains of L after N1 − 1 spacings, split between both
            // ends. For example, L = 5, A1 = 1.33 and N1 = 4 give (5 − 4) / 2 = 0.5.
            A3.SetDefaultValue((this.GeometryModel.L - A1.Value * (N1.Value - 1)) / 2);

            A4.MinValue = 0.01;
            A4.MaxValue = 49;
            A4.SetDefaultValue((this.GeometryModel.B - this.A2.Value * (N2.Value - 1)) / 2);

            // This runs last, so the A3 and A4 maxima end at 99 rather than the 49 set above.
            SetDefaultValueA(this.GeometryModel);
        }

        public virtual void SetDefaultValueA(GeometryModel g)
        {
            if (g != null)
            {
                // The maximum spacing is the whole length divided by the number of gaps, so L = 6
                // and N1 = 4 give a maximum of 2.
                A1.MaxValue = g.L / Math.Max(1, N1.Value - 1);
                A2.MaxValue = g.B / Math.Max(1, N2.Value - 1);
                A3.MaxValue = 99;
                A4.MaxValue = 99;
            }
        }

        private void N_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Range r = sender as Range;
            // Any property other than Value, such as a limit, is reported through
            // NMinMaxValueChanged and goes no further.
            if (e.PropertyName != "Value")
            {
                NMinMaxValueChangedNotify(r);
                return;

            }
            NotifyNValueChanged(this.N, "Value");
            //N値の最小値、最大値変更は　A値変更と無関係。無視

        }
        protected virtual void Nx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Keeps N equal to the product of the two counts, and this assignment in turn
                // reaches N_PropertyChanged.
                N.Value = N1.Value * N2.Value;
            }
        }
        protected virtual void Ax_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Only the A maxima are recomputed and the A values stay as entered. When
                // GeometryModel is null, SetDefaultValueA does nothing.
                this.SetDefaultValueA(this.GeometryModel);
            }
        }
        // PropertyChanged
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual bool IsValid()
        {
            // The non-short-circuit & evaluates all three IsValid getters. The A ranges are not
            // part of this check.
            return N1.IsValid & N2.IsValid & N.IsValid;
        }
    }
}
