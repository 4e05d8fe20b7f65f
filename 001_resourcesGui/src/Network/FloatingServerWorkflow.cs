/*
 * Drives the floating license server dialog. It builds one manager per repository and preselects
 * the license system that has the most servers. On save it runs the checks in a fixed order: field
 * validity, then duplicates, then registration. Registration is first tried with a test checkout.
 * If that fails, the user is asked whether to force a save, which repeats the registration without
 * the test. Results are reported through message boxes, and the close callback runs only when the
 * save is accepted.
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

        /// <summary>
        /// Filled once in the constructor, in the order the repositories arrive; both the default
        /// selection and the save loop walk this list.
        /// </summary>
        private readonly List<FloatingServerManager> floatingServerManagers = new List<FloatingServerManager>();
        private FloatingServerManager selectedFloatingServerManager;

        public IReadOnlyCollection<FloatingServerManager> FloatingServerManagers => floatingServerManagers;
        public FloatingServerManager SelectedFloatingServerManager
        {
            get => selectedFloatingServerManager;
            // Raises a change notification so the bound view switches to the newly selected
            // manager's server list.
            set
            {
                selectedFloatingServerManager = value;
                FirePropertyChanged(nameof(SelectedFloatingServerManager));
            }
        }

        /// <summary>
        /// Each label is translated by id, and the quoted English text is passed as the fallback
        /// default.
        /// </summary>
        public string StrServer => translator.Translate(TranslatableStringIds.Server, "Server");
        public string StrPort => translator.Translate(TranslatableStringIds.Port, "Port");
        public string StrConnectionFailed => translator.Translate(TranslatableStringIds.ServerConnectionFailed, "Connection failed!");
        public string StrLicenseServerUpdatedSuccessfully => translator.Translate(TranslatableStringIds.LicenseServerUpdatedSuccessfully, "License server has been updated successfully!");
        public string StrCheckValidationInfoTooltips => translator.Translate(TranslatableStringIds.CheckValidationInfoTooltips, "There are validation errors, please check the info tooltips in the server lists!");
        public string StrDuplicateServers => translator.Translate(TranslatableStringIds.DuplicateServers, "There are duplicate servers in the lists!");
        public string StrCheckExclamationMarks => translator.Translate(TranslatableStringIds.CheckExclamationMarks, "Please check the exclamation marks tooltips in the server lists for connection errors.");
        public string StrWantForceSave => translator.Translate(TranslatableStringIds.WantForceSave, "Do you want to force save?");
        public string StrCannotUseServers => translator.Translate(TranslatableStringIds.CannotUseServers, "You may not be able to correctly use the servers that have errors.");
        public string StrCryptlexServersMayDisappear => translator.Translate(TranslatableStringIds.CryptlexServersMayDisappear, "Cryptlex servers with connection errors may disappear.");
        public string StrServersSaveIncomplete => translator.Translate(TranslatableStringIds.ServersSaveIncomplete, "The servers have been saved, but the save may be incomplete because there are still errors!");
        public string StrResult => translator.Translate(TranslatableStringIds.Result, "Result");

        public FloatingServerWorkflow(ITranslator translator, IEnumerable<IFloatingServerRepository> floatingServerRepositories)
        {
            this.translator = translator;

            foreach (IFloatingServerRepository floatingServerRepository in floatingServerRepositories)
            {
                floatingServerManagers.Add(FloatingServerManagerFactory.Create(floatingServerRepository, translator));
            }

            selectedFloatingServerManager = GetDefaultSelectedLicenseSystem();
        }

        /// <summary>
        /// Keeps only the managers tied for the highest server count, then breaks ties by priority.
        /// If Cryptlex and Flex both hold 3 servers, Cryptlex wins with key 0. If Flex holds 3 and
        /// Cryptlex 2, only Flex is a candidate.
        /// </summary>
        private FloatingServerManager GetDefaultSelectedLicenseSystem()
        {
            int maxServerCount = floatingServerManagers.Max(x => x.Servers.Count);
            var priorityList = GetPrioritizedLicenseSystems();

            return floatingServerManagers.Where(x => x.Servers.Count == maxServerCount).OrderBy(x =>
            {
                int index = priorityList.IndexOf(x.LicenseSystem);
                if (index != -1)
                {
                    return index;
                }
                // Systems not in the priority list sort after every listed one, in the order of
                // their enum values.
                return priorityList.Count + (int)x.LicenseSystem;
            }).FirstOrDefault();
        }

        private List<LicenseSystem> GetPrioritizedLicenseSystems() => new List<LicenseSystem> { LicenseSystem.Cryptlex };

        /// <summary>
        /// The order matters: registration is attempted only after every manager passes validation
        /// and duplicate checks, so invalid entries are never sent to a repository.
        /// </summary>
        public void Save(Action onCloseAction)
        {
            if (floatingServerManagers.Any(x => !x.IsValid()))
            {
                MessageBox.Show(StrCheckValidationInfoTooltips, StrResult, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (floatingServerManagers.Any(x => x.IsAnyDuplicate()))
            {
                MessageBox.Show(StrDuplicateServers, StrResult, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (Apply())
                {
                    onCloseAction();
                }
            }
        }

        /// <summary>
        /// Returns true when the dialog may close. That happens on a clean first pass, on a forced
        /// pass that succeeds, or when the user presses OK after an incomplete forced save.
        /// </summary>
        private bool Apply()
        {
            // The first pass uses test checkouts; a failure collects the messages shown in the
            // force-save prompt.
            if (!Apply(true, out List<string> errorMessages))
            {
                MessageBoxResult result = MessageBox.Show(GetInitialFailureMessage(errorMessages), StrResult, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result != MessageBoxResult.Yes)
                {
                    return false;
                }

                // The forced pass repeats registration without test checkouts and ignores its
                // messages. If it succeeds, control falls through to the success message.
                if (!Apply(false, out _))
                {
                    result = MessageBox.Show(StrServersSaveIncomplete, StrResult, MessageBoxButton.OKCancel, MessageBoxImage.Information);
                    // OK accepts the partial save and closes; Cancel keeps the dialog open.
                    return result != MessageBoxResult.Cancel;
                }
            }

            MessageBox.Show(StrLicenseServerUpdatedSuccessfully, StrResult, MessageBoxButton.OK, MessageBoxImage.Information);

            return true;
        }

        /// <summary>
        /// The prompt is built as a warning header, hints, one blank-line-separated block per
        /// collected message, and finally the yes/no question.
        /// </summary>
        private string GetInitialFailureMessage(List<string> errorMessages)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(StrServersSaveIncomplete);
            sb.AppendLine();
            sb.AppendLine(StrCheckExclamationMarks);
            sb.AppendLine(StrCannotUseServers);
            foreach (string errorMessage in errorMessages)
            {
                sb.AppendLine();
                sb.AppendLine(errorMessage);
            }
            sb.AppendLine();
            sb.AppendLine(StrWantForceSave);
            return sb.ToString();
        }

        /// <summary>
        /// Registers every server of every enabled manager and records each outcome on the server
        /// itself, so the view can mark failures. The loop keeps going after a failure, so every
        /// server gets a fresh status.
        /// </summary>
        private bool Apply(bool testCheckout, out List<string> errorMessages)
        {
            errorMessages = new List<string>();
            bool anyConnectionFailures = false;
            bool anyCryptlexConnectionFailures = false;

            foreach (var manager in floatingServerManagers)
            {
                if (!manager.IsEnabled)
                {
                    continue;
                }

                // For each enabled manager, this unregister call with empty server and port comes
                // before its servers are registered again.
                manager.FloatingServerRepository.UnregisterFloatingServer(string.Empty, string.Empty);

                foreach (ServerData serverData in manager.Servers)
                {
                    // Only ServerPortData carries a port; other entries register with an empty
                    // port.
                    string port = (serverData as ServerPortData)?.Port ?? string.Empty;
                    bool result = manager.FloatingServerRepository.RegisterFloatingServer(serverData.Server, port, false, testCheckout, out string error);
                    if (!result)
                    {
                        anyConnectionFailures = true;
                        serverData.ConnectionError = error;
                        // The flag makes the Cryptlex warning appear at most once, however many
                        // Cryptlex servers fail.
                        if (!anyCryptlexConnectionFailures && manager.LicenseSystem == LicenseSystem.Cryptlex)
                        {
                            anyCryptlexConnectionFailures = true;
                            errorMessages.Add(StrCryptlexServersMayDisappear);
                        }
                    }
                    else
                    {
                        // A success clears any error left by an earlier attempt.
                        serverData.ConnectionError = null;
                    }
                }
            }

            // Any failure in any manager makes the whole pass count as failed.
            return !anyConnectionFailures;
        }
    }
}
