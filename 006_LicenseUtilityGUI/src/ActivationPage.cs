using Microsoft.Win32;
using resourcesGui;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Welvidex.Protection.Managed;

namespace LicenseUtility.GUI
{
    public class OnlineActivationPageGenerator : INavigatorHomePageGenerator
    {
        public NavigatorPageDataContext GenerateHomePage(NavigatorDataContext navigatorDataContext) =>
            new ActivationPageControl(navigatorDataContext, false).DataContext as ActivationPageDataContext;
    }

    public class OfflineActivationPageGenerator : INavigatorHomePageGenerator
    {
        public NavigatorPageDataContext GenerateHomePage(NavigatorDataContext navigatorDataContext) =>
            new ActivationPageControl(navigatorDataContext, true).DataContext as ActivationPageDataContext;
    }

    /// <summary>
    /// Activates a licence online (key and serial) or offline (response file) through the
    /// registered managers; the first that accepts it wins.
    /// </summary>
    public class ActivationPageDataContext : NavigatorPageDataContext
    {
        private string activationKey = string.Empty;
        private string serialNumber = string.Empty;
        private string responseFilePath = string.Empty;

        public bool IsOffline { get; }
        public bool IsOnline => !IsOffline;
        public override string Title => IsOffline
            ? NavigatorDataContext.Translator.Translate(TranslatableStringIds.OfflineLicensing, "Offline Licensing")
            : NavigatorDataContext.Translator.Translate(TranslatableStringIds.OnlineActivation, "Online activation");
        public override bool? ClosingDialogResult => Activated;
        public bool Activated { get; private set; }
        public string ActivationKey { get => activationKey; set { activationKey = value; FirePropertyChanged(nameof(ActivationKey)); } }
        public string SerialNumber { get => serialNumber; set { serialNumber = value; FirePropertyChanged(nameof(SerialNumber)); } }
        public string ResponseFilePath { get => responseFilePath; set { responseFilePath = value; FirePropertyChanged(nameof(ResponseFilePath)); } }
        public string StrEnterKey => NavigatorDataContext.Translator.Translate(TranslatableStringIds.EnterLicenseKeyBelow, "Enter your license key below");
        public string StrSerialNumber => NavigatorDataContext.Translator.Translate(TranslatableStringIds.CustomLicenseSerialNumber, "Serial number");
        public string StrResponseFile => NavigatorDataContext.Translator.Translate(TranslatableStringIds.InputOfflineResponseFileActivate, "Input the offline response file to activate");
        public string StrActivate => NavigatorDataContext.Translator.Translate(TranslatableStringIds.ProceedWithActivation, "Proceed with activation");
        public string StrLoadResponseFile => NavigatorDataContext.Translator.Translate(TranslatableStringIds.LoadResponseFile, "Load response file");

        public ICommand BrowseCommand => new MVVMCommand(parameter =>
        {
            var dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == true)
                ResponseFilePath = dialog.FileName;
        });

        public ICommand CancelCommand => new MVVMCommand(parameter => { NavigatorDataContext.GoBack(); });

        public ICommand ActivateCommand => new MVVMCommand(parameter =>
        {
            string result = NavigatorDataContext.Translator.Translate(TranslatableStringIds.Result, "Result");
            if (Activate(out string errorMessage))
            {
                MessageBox.Show(NavigatorDataContext.Translator.Translate(TranslatableStringIds.ActivationDone, "Activation done"), result, MessageBoxButton.OK, MessageBoxImage.Information);
                NavigatorDataContext.GoBack();
            }
            else
            {
                MessageBox.Show(NavigatorDataContext.Translator.Translate(TranslatableStringIds.ActivationFailedFollowingError, "Activation failed with the following error:") + "\n" + errorMessage, result, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        });

        public ActivationPageDataContext(NavigatorDataContext navigatorDataContext, UserControl parentControl, bool offline) : base(navigatorDataContext, parentControl)
        {
            IsOffline = offline;
            if (!offline)
                InitLastKeyAndSerial(ref activationKey, ref serialNumber);
        }

        public bool Activate(out string errorMessage)
        {
            errorMessage = string.Empty;
            foreach (LicenseUtilityManagerCs manager in NavigatorDataContext.GetServices<LicenseUtilityManagerCs>())
            {
                bool done = IsOffline
                    ? manager.ActivateOffline(ResponseFilePath, ref errorMessage)
                    : manager.ActivateOnline(ActivationKey, SerialNumber, ref errorMessage);
                if (done)
                {
                    Activated = true;
                    return true;
                }
            }
            return false;
        }
    }

    public partial class ActivationPageControl : UserControl
    {
        public ActivationPageControl(NavigatorDataContext navigatorDataContext, bool offline)
        {
            InitializeComponent();
            DataContext = new ActivationPageDataContext(navigatorDataContext, this, offline);
        }
    }
}
