/*
 * Shows a modal license-activation window and saves the licenses it delivers as files under a
 * folder that each subclass supplies. Every public overload of ShowLicenseModeDialogBase funnels
 * into ShowLicenseModeWindow, which wires the window's license control events to this class's
 * handlers, blocks until the window closes, then unwires them and disposes the window. Trial and
 * nodelocked licenses go to separate folders and file names, built from WorkingFolderPath plus
 * values read from the settings object given to the constructor. That settings object must also
 * implement ICommonLicenseSettings, or the path properties fail.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CommunicationComponents.Configuration.CommonLicenseSettings;

namespace CommunicationComponents.Helpers
{
    /// <summary>
    /// Scopo di questa classe è fornire ai form di configurazione dei servizi i metodi per
    /// richiamare la finestra per l'attivazione della licenza commerciale.
    /// </summary>
    public abstract class CommonLicenseHelper
    {
        #region Private instances

        /// <summary>
        /// Kept as the general settings interface and cast to ICommonLicenseSettings on each use by
        /// GetLicenseSettings, so one object serves both roles.
        /// </summary>
        private CommonControls.Configuration.ICommonAppSettings _settings;        

        #endregion

        #region Constructors

        /// <summary>
        /// Costruttore della classe
        /// </summary>
        /// <param name="settings">Istanza dell'oggetto che contiene le impostazioni del servizio che utilizza la finestra di di gestione delle licenze.</param>
        public CommonLicenseHelper(CommonControls.Configuration.ICommonAppSettings settings)
        {
            // Stored without checks. A null value is accepted here, and only the path properties
            // and the window constructor feel its effect later.
            _settings = settings;
        }

        #endregion
        
        #region Public methods

        /// <summary>
        /// Root folder for every license path below. Each subclass defines it, and Path.Combine
        /// joins the settings' relative folder names onto it.
        /// </summary>
        public abstract string WorkingFolderPath { get; }
        
        /// <summary>
        /// All four overloads end in ShowLicenseModeWindow. The shorter ones default to no icon, no
        /// parent and enableDemoOrTrial = true.
        /// </summary>
        public virtual DialogResult ShowLicenseModeDialogBase(string title, IWin32Window parent, System.Drawing.Icon ico, bool enableDemoOrTrial)
        {
            return ShowLicenseModeWindow(title, parent, ico, enableDemoOrTrial);
        }

        public virtual DialogResult ShowLicenseModeDialogBase(string title, IWin32Window parent, System.Drawing.Icon ico)
        {
            return ShowLicenseModeWindow(title, parent, ico, true);
        }

        public virtual DialogResult ShowLicenseModeDialogBase(string title, IWin32Window parent)
        {
            return ShowLicenseModeWindow(title, parent, null, true);
        }

        /// <summary>
        /// Goes through the four-argument virtual overload rather than straight to the private
        /// method, so a subclass override of that overload also applies here.
        /// </summary>
        public virtual DialogResult ShowLicenseModeDialogBase(string title)
        {
            return ShowLicenseModeDialogBase(title, null, null, true);
        }

        /// <summary>
        /// Returns DialogResult.OK only when the window reports a true result. A false or null
        /// result, or any exception, gives DialogResult.None. The parent argument is passed in but
        /// not used in the body.
        /// </summary>
        private DialogResult ShowLicenseModeWindow(string title, IWin32Window parent, System.Drawing.Icon ico, bool enableDemoOrTrial)
        {
            LicenseModeWindow licenseModeWindow = null;

            try
            {
                // A null settings cast is passed on as is when the settings object does not
                // implement ICommonLicenseSettings.
                licenseModeWindow = new LicenseModeWindow(GetLicenseSettings(), title, ico, enableDemoOrTrial);

                if (licenseModeWindow != null && licenseModeWindow.LicenseControl != null)
                {

                    // These subscriptions route delivered licenses to the save handlers and
                    // navigation errors to message boxes. They must be in place before ShowDialog,
                    // because all delivery happens while the modal window is open.
                    licenseModeWindow.LicenseControl.TrialLicenseDelivered += new LicenseMode.TrialLicenseDeliveredDelegate(HandleTrialLicenseDelivered);
                    licenseModeWindow.LicenseControl.NodelockedLicenseDelivered += new LicenseMode.NodelockedLicenseDeliveredDelegate(SaveNodelockedLicense);

                    licenseModeWindow.LicenseControl.RegisterTrialLicenseLoggerEvent += new LicenseMode.RegisterTrialLicenseLoggerEventDelegate(HandleRegisterTrialLicenseLoggerEvent);
                    licenseModeWindow.LicenseControl.RegisterTrialLicenseNavigateError += new LicenseMode.RegisterTrialLicenseNavigateErrorDelegate(HandleRegisterTrialLicenseNavigateError);

                    licenseModeWindow.LicenseControl.ActivateTrialLicenseLoggerEvent += new LicenseMode.ActivateTrialLicenseLoggerEventDelegate(HandleActivateTrialLicenseLoggerEvent);
                    licenseModeWindow.LicenseControl.ActivateTrialLicenseNavigateError += new LicenseMode.ActivateTrialLicenseNavigateErrorDelegate(HandleActivateTrialLicenseNavigateError);

                    licenseModeWindow.LicenseControl.ActivateNodelockedLicenseLoggerEvent += new LicenseMode.ActivateNodelockedLicenseLoggerEventDelegate(HandleActivateNodelockedLicenseLoggerEvent);
                    licenseModeWindow.LicenseControl.ActivateNodelockedLicenseNavigateError += new LicenseMode.ActivateNodelockedLicenseNavigateErrorDelegate(HandleActivateNodelockedLicenseNavigateError);
                }

                // Blocks until the user closes the window. Any handler that runs during this time
                // runs inside the dialog's message loop.
                licenseModeWindow.ShowDialog();

                // The window reports a nullable bool. Only an explicit true becomes OK, so a
                // window that is closed without a result falls through to None.
                if (licenseModeWindow.DialogResult.HasValue && licenseModeWindow.DialogResult.Value == true)
                {
                    return DialogResult.OK;
                }     

            }
            catch { }
            finally
            {
                // Runs on success, on return and after a swallowed exception, so the handlers are
                // always detached and the window disposed before the method exits.
                if (licenseModeWindow != null)
                {
                    if (licenseModeWindow.LicenseControl != null)
                    {
                        // Removing a freshly built delegate works because delegates compare equal
                        // when they wrap the same target and method.
                        licenseModeWindow.LicenseControl.TrialLicenseDelivered -= new LicenseMode.TrialLicenseDeliveredDelegate(HandleTrialLicenseDelivered);
                        licenseModeWindow.LicenseControl.NodelockedLicenseDelivered -= new LicenseMode.NodelockedLicenseDeliveredDelegate(SaveNodelockedLicense);

                        licenseModeWindow.LicenseControl.RegisterTrialLicenseLoggerEvent -= new LicenseMode.RegisterTrialLicenseLoggerEventDelegate(HandleRegisterTrialLicenseLoggerEvent);
                        licenseModeWindow.LicenseControl.RegisterTrialLicenseNavigateError -= new LicenseMode.RegisterTrialLicenseNavigateErrorDelegate(HandleRegisterTrialLicenseNavigateError);

                        licenseModeWindow.LicenseControl.ActivateTrialLicenseLoggerEvent -= new LicenseMode.ActivateTrialLicenseLoggerEventDelegate(HandleActivateTrialLicenseLoggerEvent);
                        licenseModeWindow.LicenseControl.ActivateTrialLicenseNavigateError -= new LicenseMode.ActivateTrialLicenseNavigateErrorDelegate(HandleActivateTrialLicenseNavigateError);

                        licenseModeWindow.LicenseControl.ActivateNodelockedLicenseLoggerEvent -= new LicenseMode.ActivateNodelockedLicenseLoggerEventDelegate(HandleActivateNodelockedLicenseLoggerEvent);
                        licenseModeWindow.LicenseControl.ActivateNodelockedLicenseNavigateError -= new LicenseMode.ActivateNodelockedLicenseNavigateErrorDelegate(HandleActivateNodelockedLicenseNavigateError);
                    }

                    // A failure in Dispose is ignored, so it cannot replace the return value or
                    // escape from the finally block.
                    try { licenseModeWindow.Dispose(); }
                    catch { }
                    licenseModeWindow = null;
                }
            }

            return DialogResult.None;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Returns null rather than throwing when the settings object is missing or lacks the
        /// license interface.
        /// </summary>
        private CommunicationComponents.Configuration.CommonLicenseSettings.ICommonLicenseSettings GetLicenseSettings()
        {
            if (_settings != null && _settings is ICommonLicenseSettings)
                return (ICommonLicenseSettings)_settings;

            return null;
        }

        /// <summary>
        /// Throws NullReferenceException when GetLicenseSettings returns null. If the settings
        /// folder is an absolute path, Path.Combine drops WorkingFolderPath.
        /// </summary>
        public virtual string LicenseFolderPath
        {
            get
            {
                return Path.Combine(this.WorkingFolderPath, GetLicenseSettings().LicenseFolder);
            }
        }

        public virtual string TrialLicenseFolderPath
        {
            get
            {
                return Path.Combine(this.WorkingFolderPath, GetLicenseSettings().TrialLicenseFolder);
            }
        }

        public virtual string LicenseFilePath
        {
            get
            {
                // For example, WorkingFolderPath "C:\Work", LicenseFolder "Lic" and
                // LicenseFilename "a.lic" give "C:\Work\Lic\a.lic".
                return Path.Combine(LicenseFolderPath, GetLicenseSettings().LicenseFilename);
            }
        }

        public virtual string TrialLicenseFilePath
        {
            get
            {
                return Path.Combine(TrialLicenseFolderPath, GetLicenseSettings().TrialLicenseFilename);
            }
        }

        #endregion

        #region Private methods

        private void HandleActivateNodelockedLicenseNavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // The failing URL is appended directly to the resource text, with no separator added
            // here.
            MessageBox.Show(Properties.Resources.NavigationProblem + e.Url, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void HandleActivateNodelockedLicenseLoggerEvent(string message)
        {
        }

        private void HandleRegisterTrialLicenseNavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            MessageBox.Show(Properties.Resources.NavigationProblem + e.Url, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void HandleRegisterTrialLicenseLoggerEvent(string message)
        {
        }

        /// <summary>
        /// Handles the trial license text delivered by the window. The text becomes the whole file,
        /// and any error is shown to the user instead of being thrown back to the window.
        /// </summary>
        private void HandleTrialLicenseDelivered(string license)
        {
            try
            {
                // A string of only whitespace counts as empty, so "   " shows the empty-license
                // message and nothing is written.
                if (license != null && license.Trim().Length > 0)
                {
                    // Creates the folder on first delivery. CreateDirectory also builds any
                    // missing parent folders.
                    if (!Directory.Exists(this.TrialLicenseFolderPath))
                        Directory.CreateDirectory(this.TrialLicenseFolderPath);

                    // Replaces any earlier trial file at the same path.
                    File.WriteAllText(this.TrialLicenseFilePath, license);

                    MessageBox.Show(Properties.Resources.LicenseDelivered, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.LicenseDeliveredEmpty, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The public, overridable entry that lets callers outside the window's events save a
        /// nodelocked license through the same logic.
        /// </summary>
        public virtual void HandleNodelockedLicenseDelivered(string license)
        {
            SaveNodelockedLicense(license);
        }

        /// <summary>
        /// Makes the configured license file the only *.lic file left in the license folder, then
        /// confirms to the user.
        /// </summary>
        private void SaveNodelockedLicense(string license)
        {
            try
            {
                if (license != null && license.Trim().Length > 0)
                {
                    if (!Directory.Exists(LicenseFolderPath))
                        Directory.CreateDirectory(LicenseFolderPath);

                    // The folder of LicenseFilePath is LicenseFolderPath, so this scans the folder
                    // just ensured to exist.
                    DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(LicenseFilePath));

                    // The list is fixed at this point. A file created after this call is not in
                    // it, but an existing file at LicenseFilePath with a .lic extension is.
                    FileInfo[] fileList = directoryInfo.GetFiles("*.lic");

                    // The file written here can be deleted by the loop below when it was already
                    // in the list.
                    File.WriteAllText(LicenseFilePath, license);

                    foreach (FileInfo currentFile in fileList)
                    {
                        try
                        {
                            currentFile.Delete();
                        }
                        catch { }
                    }

                    // Writing again after the deletions guarantees the new license exists even
                    // when the loop removed LicenseFilePath itself.
                    File.WriteAllText(LicenseFilePath, license);

                    MessageBox.Show(Properties.Resources.LicenseDelivered, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.LicenseDeliveredEmpty, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // A failure in creating the folder or writing the file is shown here. A failure in
                // deleting an individual old file was already ignored inside the loop.
                MessageBox.Show(ex.Message, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void HandleActivateTrialLicenseNavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            MessageBox.Show(Properties.Resources.NavigationProblem + e.Url, Properties.Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void HandleActivateTrialLicenseLoggerEvent(string message)
        {
        }

        #endregion
    }
}
