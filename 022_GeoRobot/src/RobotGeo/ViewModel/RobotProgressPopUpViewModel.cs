/*
 * View model for a progress pop-up. It holds the text of the current robot process for the view to
 * bind to, and its cancel command closes the window passed to the constructor with a false dialog
 * result.
 */
using GeoSoilDatabase;
using System.Windows;
using System.ComponentModel;
using System.Windows.Input;



namespace RobotGeo.ViewModel
{
    public class RobotProgressPopUpViewModel : INotifyPropertyChanged
    {
        private Window m_Window = null;

        public RobotProgressPopUpViewModel(Window view)
        {
            m_Window = view;
        }

        private string m_ActualRobotProcess;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the text has not
        /// changed.
        /// </summary>
        public string ActualRobotProcess
        {
            get { return m_ActualRobotProcess; }
            set
            {
                m_ActualRobotProcess = value;
                OnPropertyChanged("ActualRobotProcess");

            }
        }

        private GetCommand<object> _resultCancel = null;
        public ICommand ResultCancelCommand
        {
            get
            {
                // Built on the first read and cached, so every binding gets the same command
                // instance.
                if (_resultCancel == null)
                {
                    _resultCancel = new GetCommand<object>(ResultCancel);
                }
                return _resultCancel;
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
            // With a null window the result is ignored. WPF accepts DialogResult only on a window
            // shown with ShowDialog, and setting it closes that window.
            if (m_Window != null)
            {
                m_Window.DialogResult = val;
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
