/*
 * Backs the page that connects to a floating license server. A FloatingServerWorkflow is built
 * once per page from the navigator's translator and two license-manager services. The Connect
 * command asks it to save and hands it a callback that returns to the previous page. Cancel
 * returns at once.
 */
using Welvidex.Protection.Managed;
using resourcesGui;
using resourcesGui.Network;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

namespace LicenseUtility.GUI
{
    public class ConnectToLicenseServerPageDataContext : NavigatorPageDataContext
    {
        private readonly FloatingServerWorkflow floatingServerWorkflow;
        readonly MVVMCommand connectCommand;

        public override string Title => NavigatorDataContext.Translator.Translate(TranslatableStringIds.ConnectToLicenseServer, "Connect to license server");
        public override bool IsFullBanner => true;
        public FloatingServerWorkflow FloatingServerWorkflow => floatingServerWorkflow;
        public ICommand ConnectCommand { get { return connectCommand; } }
        /// <summary>
        /// When this page is the navigator's only page, as when it is a child navigator's home
        /// page, GoBack pops it and closes that window.
        /// </summary>
        public ICommand CancelCommand { get => new MVVMCommand(parameter => { NavigatorDataContext.GoBack(); }); }
        public ConnectToLicenseServerPageDataContext(NavigatorDataContext navigatorDataContext, UserControl parentControl) : base(navigatorDataContext, parentControl)
        {
            // GetService returns null for an unregistered type, so either list entry is null when
            // that manager isn't among the navigator's services.
            floatingServerWorkflow = new FloatingServerWorkflow(
                navigatorDataContext.Translator,
                new List<IFloatingServerRepository>() { navigatorDataContext.GetService<FlexLicenseUtilityManagerCs>(), navigatorDataContext.GetService<CryptlexLicenseUtilityManagerCs>() }
            );
            connectCommand = new MVVMCommand(parameter =>
            {
                // GoBack is only passed as a callback, so whether and when the page is left
                // depends on Save invoking it.
                floatingServerWorkflow.Save(() => { NavigatorDataContext.GoBack(); });
            });
        }
    }
}
