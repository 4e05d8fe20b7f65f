/*
 * Base for every page a navigator shows. It holds the owning NavigatorDataContext and the page's
 * control, and exposes the rules the navigator consults: title, banner size, whether the page may
 * close or go back, and the dialog result used when the window closes. Subclasses override these
 * and OnPageDisplayed, which the navigator calls each time the page becomes current.
 */
using Welvidex.Protection.Managed;
using resourcesGui;
using System.Windows.Controls;

namespace LicenseUtility.GUI
{
    public abstract class NavigatorPageDataContext : DataContextBase
    {
        private NavigatorDataContext navigatorDataContext;
        private UserControl parentControl;

        abstract public string Title { get; }
        public NavigatorDataContext NavigatorDataContext { get { return navigatorDataContext; } }
        public UserControl ParentControl { get { return parentControl; } }
        virtual public bool IsFullBanner { get { return false; } }
        virtual public bool CanClose { get { return true; } }
        virtual public bool? ClosingDialogResult { get { return null; } }
        virtual public bool CanGoBack { get => true; }

        virtual public string StrBack { get => NavigatorDataContext.Translator.Translate(TranslatableStringIds.Back, "Back"); }
        virtual public string StrCancel { get => NavigatorDataContext.Translator.Translate(TranslatableStringIds.Cancel, "Cancel"); }
        virtual public string StrOk { get => NavigatorDataContext.Translator.Translate(TranslatableStringIds.Ok, "Ok"); }
        

        public NavigatorPageDataContext(NavigatorDataContext navigatorDataContext, UserControl parentControl)
        {
            this.navigatorDataContext = navigatorDataContext;
            this.parentControl = parentControl;
        }

        /// <summary>
        /// Fills the ref arguments with the last stored activation key and serial, and returns true
        /// only when they exist and no active license in any LicenseUtilityManagerCs service
        /// matches both. Otherwise it leaves the arguments unchanged and returns false.
        /// </summary>
        protected bool InitLastKeyAndSerial(ref string activationKey, ref string serialNumber)
        {
            string lastActivationKey = null;
            string lastSerial = null;

            if (LicenseUtilityManagerCs.GetLastActivationKeyAndSerial(ref lastActivationKey, ref lastSerial))
            {
                bool productFound = false;
                foreach(LicenseUtilityManagerCs manager in NavigatorDataContext.GetServices<LicenseUtilityManagerCs>())
                {
                    foreach (LicenseDataCs license in manager.GetAllActiveLicenses())
                    {
                        if (license.serialNumber == lastSerial && license.key == lastActivationKey)
                        {
                            productFound = true;
                            // This break leaves only the license loop; the productFound check
                            // below then stops the manager loop as well.
                            break;
                        }
                    }
                    if (productFound)
                    {
                        break;
                    }  
                }
                if (!productFound)
                {
                    activationKey = lastActivationKey;
                    serialNumber = lastSerial;
                    return true;
                }
               
            }
            return false; ;
        }

        virtual public void OnPageDisplayed()
        {

        }
    }
}
