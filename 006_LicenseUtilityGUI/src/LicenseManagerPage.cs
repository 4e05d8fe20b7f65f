using resourcesGui;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using Welvidex.Protection.Managed;

namespace LicenseUtility.GUI
{
    /// <summary>
    /// Lists the active licences of every registered manager.
    /// </summary>
    public class LicenseManagerPageDataContext : NavigatorPageDataContext
    {
        public override string Title => NavigatorDataContext.Translator.Translate(TranslatableStringIds.LicenseManager, "License Manager");
        public ObservableCollection<LicenseListItem> Licenses { get; } = new ObservableCollection<LicenseListItem>();
        public string StrActiveLicenses => NavigatorDataContext.Translator.Translate(TranslatableStringIds.ActiveLicenses, "Active licenses");
        public string StrProductName => NavigatorDataContext.Translator.Translate(TranslatableStringIds.ProductName, "Product name");
        public string StrType => NavigatorDataContext.Translator.Translate(TranslatableStringIds.Type, "Type");
        public string StrDaysLeft => NavigatorDataContext.Translator.Translate(TranslatableStringIds.DaysLeft, "Days left");
        public string StrExpirationDate => NavigatorDataContext.Translator.Translate(TranslatableStringIds.CustomLicenseExpirationDate, "Expiration date");
        public string StrSerialNumber => NavigatorDataContext.Translator.Translate(TranslatableStringIds.CustomLicenseSerialNumber, "Serial number");
        public ICommand BackCommand => new MVVMCommand(parameter => { NavigatorDataContext.GoBack(); });

        public LicenseManagerPageDataContext(NavigatorDataContext navigatorDataContext, UserControl parentControl) : base(navigatorDataContext, parentControl)
        {
        }

        /// <summary>The list is read again each time the page is shown, e.g. after an activation.</summary>
        public override void OnPageDisplayed()
        {
            Licenses.Clear();
            foreach (LicenseUtilityManagerCs manager in NavigatorDataContext.GetServices<LicenseUtilityManagerCs>())
                foreach (LicenseDataCs license in manager.GetAllActiveLicenses())
                    Licenses.Add(new LicenseListItem(NavigatorDataContext.Translator, license));
        }
    }

    public partial class LicenseManagerPageControl : UserControl
    {
        public LicenseManagerPageControl(NavigatorDataContext navigatorDataContext)
        {
            InitializeComponent();
            DataContext = new LicenseManagerPageDataContext(navigatorDataContext, this);
        }
    }
}
