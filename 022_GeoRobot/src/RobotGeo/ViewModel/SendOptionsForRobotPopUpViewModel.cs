/*
 * View model for a pop-up where the user picks options for sending pile data to the robot. The
 * constructor turns on every option except IsSetAllPileData, and bound controls change the flags
 * through the plain setters. The accept and cancel commands close the given window with a true or
 * false dialog result, after which the caller can read Results, which packs the flags into a
 * RobotPileK. IsPushPileCommand switches IsPullPileEnabled from a string argument.
 */
using GeoSoilDatabase;
using System.Windows;
using System.ComponentModel;
using System.Windows.Input;



namespace RobotGeo.ViewModel
{
    public class SendOptionsForRobotPopUpViewModel : INotifyPropertyChanged
    {
        private Window m_Window = null;

        public SendOptionsForRobotPopUpViewModel(Window view)
        {
            m_Window = view;

            // IsSetAllPileData is not set here, so it starts as false, the bool default.
            KeepValues = true;
            CalculateStrates = true;
            AutomaticEdit = true;
            IsDeepPile = true;
            ReplaceDirYwithX = true;

            IsPullPileEnabled = true;
            ReplaceDirXonY = true;
        }
        
        /// <summary>
        /// These setters raise no PropertyChanged, so changing them from code does not refresh
        /// bound controls; only IsPullPileEnabled notifies.
        /// </summary>
        public bool KeepValues { get { return m_KeepValues; } set { m_KeepValues = value; } }
        public bool CalculateStrates { get { return m_CalculateStrates; } set { m_CalculateStrates = value; } }
        public bool AutomaticEdit { get { return m_AutomaticEdit; } set { m_AutomaticEdit = value; } }
        public bool IsDeepPile { get { return m_IsDeepPile; } set { m_IsDeepPile = value; } }
        public bool ReplaceDirYwithX { get { return m_ReplaceDirYwithX; } set { m_ReplaceDirYwithX = value; } }
        public bool ReplaceDirXonY { get { return m_ReplaceDirXonY; } set { m_ReplaceDirXonY = value; } }
        public bool IsSetAllPileData { get { return m_IsSetAllPileData; } set { m_IsSetAllPileData = value; } }
        public bool IsPullPileEnabled
        {
            get 
            {
                return m_IsPullPileEnabled; 
            }
            set
            {
                m_IsPullPileEnabled = value;
                OnPropertyChanged("IsPullPileEnabled");
            }
        }

        /// <summary>
        /// Each read builds a new RobotPileK from the current flags. The constructor takes
        /// IsSetAllPileData before IsPullPileEnabled and ReplaceDirXonY last, so this argument
        /// order must stay in step with it.
        /// </summary>
        public RobotPileK Results { get { return new RobotPileK( KeepValues, CalculateStrates, AutomaticEdit, IsDeepPile, ReplaceDirYwithX, IsSetAllPileData, IsPullPileEnabled, ReplaceDirXonY); } }

        private bool m_KeepValues;
        private bool m_CalculateStrates;
        private bool m_AutomaticEdit;
        private bool m_IsDeepPile;
        private bool m_ReplaceDirYwithX;
        private bool m_IsSetAllPileData;
        private bool m_IsPullPileEnabled;
        private bool m_ReplaceDirXonY;

        private GetCommand<object> _resultAccept = null;
        public ICommand ResultAcceptCommand
        {
            get
            {
                // Created on the first read and reused for later reads.
                if (_resultAccept == null)
                {
                    _resultAccept = new GetCommand<object>(ResultAccept);
                }
                return _resultAccept;
            }
        }

        private GetCommand<object> _resultCancel = null;
        public ICommand ResultCancelCommand
        {
            get
            {
                if (_resultCancel == null)
                {
                    _resultCancel = new GetCommand<object>(ResultCancel);
                }
                return _resultCancel;
            }
        }

        private GetCommand<object> _isPile = null;
        public ICommand IsPushPileCommand
        {
            get
            {
                if (_isPile == null)
                {
                    _isPile = new GetCommand<object>(IsPushPile);
                }
                return _isPile;
            }
        }

        public void ResultCancel(object argument)
        {
            SetWindowResult(false);
        }

        public void ResultAccept(object argument)
        {
            SetWindowResult(true);
        }

        private void SetWindowResult(bool val)
        {
            // A null window makes this a no-op. WPF accepts DialogResult only on a window shown
            // with ShowDialog, and setting it closes that window.
            if (m_Window != null)
            {
                m_Window.DialogResult = val;
            }
        }

        public void IsPushPile(object argument)
        {
            // Exact, case-sensitive match: "IN THE GROUND" enables pulling, while "in the ground",
            // null or any other string disables it; a non-string argument makes the cast throw.
            if ((string)argument == "IN THE GROUND")
            {
                IsPullPileEnabled = true;
            }
            else
            {
                IsPullPileEnabled = false;
            }
        }
        

        #region INotify PropertyChanged Implementation


        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
