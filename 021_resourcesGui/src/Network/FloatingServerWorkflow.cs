/*
 * Drives the floating license server dialog: one FloatingServerManager is built per repository,
 * one of them is preselected as the first page, and Save writes each enabled manager's server list
 * back into its repository. Saving stops first on validation errors or duplicates, then runs a
 * registration pass with test checkout. If any server fails, the user sees the collected errors
 * and may force a second pass without test checkout. The translated Str properties supply the
 * texts for these message boxes, and every pass sets or clears each server's ConnectionError so
 * the lists can show which entries failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace resourcesGui.Network
{
    public class FloatingServerWorkflow : DataContextBase
    {
        private readonly ITranslator translator;
        private readonly List<FloatingServerManager> floatingServerManagers = new List<FloatingServerManager>();
        private FloatingServerManager selectedFloatingServerManager;

        /// <summary>
        /// The list is private and only filled in the constructor, so the set of managers is fixed
        /// once the workflow exists.
        /// </summary>
        public IReadOnlyCollection<FloatingServerManager> FloatingServerManagers
        {
            get { return floatingServerManagers; }
        }

        public FloatingServerManager SelectedFloatingServerManager
        {
            get { return selectedFloatingServerManager; }
            // Notifies by a string literal, so the literal must match the property name for
            // bindings to refresh.
            set { selectedFloatingServerManager = value; FirePropertyChanged("SelectedFloatingServerManager"); }
        }

        public string StrServer
        { get { return translator.Translate(TranslatableStringIds.Server, "Server"); } }

        public string StrPort
        { get { return translator.Translate(TranslatableStringIds.Port, "Port"); } }

        public string StrConnectionFailed
        { get { return translator.Translate(TranslatableStringIds.ServerConnectionFailed, "Connection failed!"); } }

        public string StrLicenseServerUpdatedSuccessfully
        { get { return translator.Translate(TranslatableStringIds.LicenseServerUpdatedSuccessfully, "License server has been updated successfully!"); } }

        public string StrCheckValidationInfoTooltips
        { get { return translator.Translate(TranslatableStringIds.CheckValidationInfoTooltips, "There are validation errors, please check the info tooltips in the server lists!"); } }

        public string StrDuplicateServers
        { get { return translator.Translate(TranslatableStringIds.DuplicateServers, "There are duplicate servers in the lists!"); } }

        public string StrCheckExclamationMarks
        { get { return translator.Translate(TranslatableStringIds.CheckExclamationMarks, "Please check the exclamation marks tooltips in the server lists for connection errors."); } }

        public string StrWantForceSave
        { get { return translator.Translate(TranslatableStringIds.WantForceSave, "Do you want to force save?"); } }

        public string StrCannotUseServers
        { get { return translator.Translate(TranslatableStringIds.CannotUseServers, "You may not be able to correctly use the servers that have errors."); } }

        public string StrCryptlexServersMayDisappear
        { get { return translator.Translate(TranslatableStringIds.CryptlexServersMayDisappear, "Cryptlex servers with connection errors may disappear."); } }

        public string StrServersSaveIncomplete
        { get { return translator.Translate(TranslatableStringIds.ServersSaveIncomplete, "The servers have been saved, but the save may be incomplete because there are still errors!"); } }

        public string StrResult
        { get { return translator.Translate(TranslatableStringIds.Result, "Result"); } }

        public FloatingServerWorkflow(ITranslator translator, IEnumerable<IFloatingServerRepository> floatingServerRepositories)
        {
            this.translator = translator;

            foreach (var floatingServerRepository in floatingServerRepositories)
            {
                floatingServerManagers.Add(FloatingServerManagerFactory.Create(floatingServerRepository, translator));
            }

            // Assigns the field directly, so no change notification fires during construction.
            selectedFloatingServerManager = GetDefaultSelectedLicenseSystem();
        }

        /// <summary>
        /// Returns the License System with the largest sever list item count. If there are more than one, it selects
        /// the one that has the highest priority among the License System list using GetPrioritizedLicenseSystems().
        /// </summary>
        private FloatingServerManager GetDefaultSelectedLicenseSystem()
        {
            // Max throws InvalidOperationException on an empty sequence, so the constructor needs
            // at least one repository.
            var maxServerCount = floatingServerManagers.Max(x => x.Servers.Count);
            var priorityList = GetPrioritizedLicenseSystems();
            var defaultLicenseSystem = floatingServerManagers
                .Where(x => x.Servers.Count == maxServerCount)
                .OrderBy(x =>
                {
                    // Systems in the priority list sort by their position; all others sort after
                    // them by enum value. Example: with the one-entry list, Cryptlex gets key 0
                    // and a system whose enum value is 2 gets 1 + 2 = 3.
                    var index = priorityList.IndexOf(x.LicenseSystem);
                    // default value for index (which is -1) is unbounded, hence move it after the last index
                    if (index != -1) { return index; }
                    return priorityList.Count + (int)x.LicenseSystem;
                })
                .FirstOrDefault();

            return defaultLicenseSystem;
        }

        /// <summary>
        /// Returns the List of Network Type with the highest priority that will be used as the first page when
        /// poping up the Float License Manager window.
        /// </summary>
        private List<LicenseSystem> GetPrioritizedLicenseSystems()
        {
            // Earlier entries win ties. With only Cryptlex listed, Cryptlex is chosen among the
            // managers tied for the most servers; if it is not among them, the tied system with
            // the lowest enum value is chosen.
            return new List<LicenseSystem>()
            {
                LicenseSystem.Cryptlex
            };
        }

        /// <summary>
        /// onCloseAction runs only when Apply reports the save as accepted, so the window stays
        /// open after a validation or duplicate failure or a declined force save.
        /// </summary>
        public void Save(Action onCloseAction)
        {
            // Check validation errors
            if (floatingServerManagers.Any(x => !x.IsValid()))
            {
                MessageBox.Show(StrCheckValidationInfoTooltips, StrResult, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (floatingServerManagers.Any(x => x.IsAnyDuplicate()))
            {
                MessageBox.Show(StrDuplicateServers, StrResult, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            
            if (Apply())
            {
                onCloseAction.Invoke();
            }
        }

        private bool Apply()
        {
            // The first pass sends testCheckout as true to every registration; failures only
            // collect messages and mark servers.
            if (!Apply(true, out var firstTryErrorMessages))
            {
                var initialTryFailureMessage = GetInitialFailureMessage(firstTryErrorMessages);
                var ret = MessageBox.Show(initialTryFailureMessage, StrResult, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                // Any answer other than Yes stops here and reports failure, and whatever the first
                // pass registered stays in the repositories.
                if (ret != MessageBoxResult.Yes)
                {
                    return false;
                }

                // The forced pass repeats the whole unregister-and-register cycle, this time with
                // testCheckout false.
                if (!Apply(false, out var secondTryErrorMessages))
                {
                    ret = MessageBox.Show(StrServersSaveIncomplete, StrResult, MessageBoxButton.OKCancel, MessageBoxImage.Information);
                    // After a failed forced pass, OK still counts as saved and closes the window;
                    // only Cancel keeps it open. No success message is shown on this path.
                    return ret != MessageBoxResult.Cancel;
                }
            }
            
            // Show successful message
            MessageBox.Show(StrLicenseServerUpdatedSuccessfully, StrResult, MessageBoxButton.OK, MessageBoxImage.Information);
            // Reached when either the first pass or the forced pass succeeds.
            return true;
        }

        /// <summary>
        /// Builds the warning text: the incomplete-save notice, hints on where to look, each
        /// collected error as its own paragraph after a blank line, and finally the force-save
        /// question.
        /// </summary>
        private string GetInitialFailureMessage(List<string> errorMessages)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(StrServersSaveIncomplete);
            builder.AppendLine();
            builder.AppendLine(StrCheckExclamationMarks);
            builder.AppendLine(StrCannotUseServers);

            foreach (var errorMessage in errorMessages)
            {
                builder.AppendLine();
                builder.AppendLine(errorMessage);
            }

            builder.AppendLine();
            builder.AppendLine(StrWantForceSave);
            return builder.ToString();
        }

        /// <summary>
        /// Returns true only when every server of every enabled manager registers; disabled
        /// managers are skipped and can't cause a failure.
        /// </summary>
        private bool Apply(bool testCheckout, out List<string> errorMessages)
        {
            errorMessages = new List<string>();
            var hasRegistrationErrors = false;
            var addedCryptlexError = false;

            foreach (var floatingServerManager in floatingServerManagers)
            {
                if (floatingServerManager.IsEnabled)
                {
                    // Called with an empty server and port before the current list is registered
                    // entry by entry; what these empty arguments do is decided by the repository's
                    // unregister callback.
                    floatingServerManager.FloatingServerRepository.UnregisterFloatingServer(string.Empty, string.Empty);

                    foreach (var server in floatingServerManager.Servers)
                    {
                        // Plain ServerData entries have no port, so an empty string is sent for
                        // them.
                        var port = (server as ServerPortData)?.Port ?? string.Empty;

                        var isRegistrationSuccess = floatingServerManager.FloatingServerRepository
                            .RegisterFloatingServer(server.Server, port, false, testCheckout, out var errorMessage);

                        // The loop carries on after a failure, so every server gets its own
                        // ConnectionError from this pass.
                        if (!isRegistrationSuccess)
                        {
                            hasRegistrationErrors = true;
                            server.ConnectionError = errorMessage;
                            
                            // The Cryptlex notice is added at most once per pass, however many
                            // Cryptlex servers fail. Failures in other systems add no text here
                            // and show only on their servers.
                            if (!addedCryptlexError && floatingServerManager.LicenseSystem == LicenseSystem.Cryptlex)
                            {
                                addedCryptlexError = true;
                                errorMessages.Add(StrCryptlexServersMayDisappear);
                            }
                        }
                        else
                        {
                            // Clearing the error also clears the entry's error flags, because the
                            // ConnectionError setter raises their change notifications.
                            server.ConnectionError = null;
                        }
                    }
                }
            }

            return !hasRegistrationErrors;
        }

    }
}
