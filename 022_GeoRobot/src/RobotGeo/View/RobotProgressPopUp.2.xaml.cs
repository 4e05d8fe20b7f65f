/*
 * Shows a progress window whose text counts from 1 to 100 while a BackgroundWorker, started as
 * soon as the window is constructed, ticks once every half second. The worker thread only sleeps
 * and reports a number; the progress and completion handlers run on the thread that started the
 * worker, so they can write textBlockProcessName directly. The view model gets the window itself
 * and becomes its data context before the worker starts.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using RobotGeo.ViewModel;

namespace RobotGeo.View
{
    /// <summary>
    /// Interaction logic for RobotProgressPopUp.xaml
    /// </summary>
    public partial class RobotProgressPopUp : Window
    {
        private RobotProgressPopUpViewModel _robotProgressPopUpViewModel;

        public RobotProgressPopUp()
        {
            InitializeComponent();
            this.Loaded += new System.Windows.RoutedEventHandler(Operation_Loaded);
            _robotProgressPopUpViewModel = new RobotProgressPopUpViewModel(this);
            this.DataContext = _robotProgressPopUpViewModel;
            var bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            if (!bw.IsBusy)
                bw.RunWorkerAsync();
        }

        #region Private Methods

        /// <summary>
        /// Runs on a pool thread and must not touch controls. It checks for cancellation before
        /// each tick, so a stop request takes effect after at most one more tick. A full run makes
        /// 100 reports and lasts about 50 seconds.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            int arg = 1;
            while (arg <= 100)
            {
                if (worker.CancellationPending)
                {
                    // Indicate that the task was cancelled.
                    e.Cancel = true;
                    break;
                }
                Thread.Sleep(500);
                // This reports arg as the percentage.
                worker.ReportProgress(arg);
                arg++;
            }
        }

        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // At 42 percent the text becomes "42" followed by the "{[percentFrom]}" token exactly
            // as written.
            string message = e.ProgressPercentage.ToString() + "{[percentFrom]}";
            textBlockProcessName.Text = message;
        }

        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation is checked first. Next comes an exception thrown in bw_DoWork, whose
            // message is shown after the error token. Otherwise the loop reached 100.
            if (e.Cancelled == true)
            {
                textBlockProcessName.Text =
                    "{[stop]}";
            }
            else if (e.Error != null)
            {
                textBlockProcessName.Text = "{[error]}: " + e.Error.Message;
            }
            else
            {
                textBlockProcessName.Text = "{[completed]}";
            }
        }

        private void Operation_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion Private Methods
    }
}
