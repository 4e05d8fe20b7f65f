namespace RobotGeo.View {
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;
    using RobotGeo.ViewModel;

    /// <summary>
    /// Interaction logic for RobotProgressPopUp.xaml
    /// </summary>
    public partial class RobotProgressPopUp : Window {

        private RobotProgressPopUpViewModel _viewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        public RobotProgressPopUp() {

            // This must run before the worker starts, because the progress and completion handlers
            // use textBlockProcessName, which is assigned here.
            InitializeComponent();

            // Create the View Model
            this._viewModel = new RobotProgressPopUpViewModel(this);
            this.DataContext = this._viewModel;

            // ProgressChanged and RunWorkerCompleted write straight to controls, so the worker
            // must be started from the UI thread, which those events are marshalled back to.
            BackgroundWorker worker = new BackgroundWorker();
                // Point to a method that will execute on a separate thread
                worker.DoWork += this.Worker_DoWork;
                // Allow for progress to be reported as the method executes
                worker.ProgressChanged += this.Worker_ProgressChanged;
                // Point to a method that will be called when the work is complete/canceled
                worker.RunWorkerCompleted += this.Worker_Complete;
                // Allow for progress to be reported
                worker.WorkerReportsProgress = true;
                // Allow to cancel the work
                worker.WorkerSupportsCancellation = true;

                // Let the worker perform work
                // When RunWorkerAsync is called, the system creates a new thread for the background worker process and calls Worker_DoWork.
                if(!worker.IsBusy) {
                    // Performs a background operation
                    worker.RunWorkerAsync();
                }


                this.Loaded += (s, n) => {
                };
        }

        /// <summary>
        /// this function takes a background worker and runs a for loop from 1 through 100, simulating a lengthy process.
        /// At 500ms intervals, the CancellationPending flag is checked and the background worker is either cancelled or progress updated.
        /// This method runs on a separate thread that is different from the UI thread.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs n) {

            // There are 100 passes at 500 ms each, so a run that is not cancelled takes about 50
            // seconds.
            const int getNumberLooped = 100;
            BackgroundWorker worker;
            int i;

            worker = sender as BackgroundWorker;

            // Loop from 1 through 100, which simulates doing some work
            for(i = 1; i <= getNumberLooped; i++) {
                // Check if cancellation is pending
                if(worker.CancellationPending) {
                    // Cancel & break out of the loop
                    n.Cancel = true;
                    // Cancellation is only checked before each sleep, so a request takes effect up
                    // to 500 ms later. Setting Cancel makes Worker_Complete see Cancelled as true.
                    break;
                }
                else {
                    // Sleep for 500ms in between each loop
                    Thread.Sleep(500);

                    // Update the background worker with the progress
                    // This will fire the Worker_ProgressChanged method
                    worker.ReportProgress(i * 100 / getNumberLooped);
                }
            }
        }

        /// <summary>
        /// This method is run once ReportProgress is called on the background worker, 
        /// remember that ReportProgress is called once per loop cycle (every 500ms)
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs n) {

            // Set text's property is called on your UI, in this case we '{number}% Completed'
            this.textBlockProcessName.Text = n.ProgressPercentage.ToString() + " % Completed";
        }

        /// <summary>
        /// This method is run when all background work is completed/canceled
        /// </summary>
        private void Worker_Complete(object sender, RunWorkerCompletedEventArgs n) {

            // First check if the work was cancelled
            if(n.Cancelled) {
                // Cancelled is checked before Error, so a cancelled run never shows an error
                // message here.
                this.textBlockProcessName.Text = "Online Services Were Cancelled.";
            }
            else if(n.Error != null) {
                // Error holds any exception thrown out of Worker_DoWork. It is not rethrown, so
                // this message is where it shows.
                this.textBlockProcessName.Text = "An Error Has Occurred: " + n.Error.Message;
            }
            else {
                this.textBlockProcessName.Text = "Online Services Complete";
            }
        }
    }
}
