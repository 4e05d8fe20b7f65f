using System.Diagnostics;
using System.Text.Json;

namespace WelbeRa {
    static class NamedUserClientUtils {
        // Runs the watcher of this user's named-user programs until it is stopped; registers it
        // to start again at logon.
        public static async Task Init(NamedUserServiceClient client) {
            StartupHandler.AddToStartup();
            var watcher = new Watcher();
            await watcher.ExecuteAsync();
        }

        // Tokens are refreshed from the agent roots: the user's own (the watcher's), then the
        // machine-wide one. True when one of them holds a token other than the client's.
        public static bool HasAgentRootFallback(NamedUserServiceClient client) {
            if (client.Watcher != null && client.Watcher.TryRefreshSingleInstanceTokens(userInitiated: false)) {
                return true;
            }
            string machineRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Welvidex", "userdata");
            return TryLoadTokens(client, machineRoot);
        }

        public static bool TryLoadTokens(NamedUserServiceClient client, string? agentRoot) {
            if (Helpers.IsNullOrEmpty(agentRoot)) {
                return false;
            }
            string path = Path.Combine(agentRoot!, Constants.TokensFileName);
            try {
                if (!File.Exists(path)) {
                    return false;
                }
                using var document = JsonDocument.Parse(File.ReadAllText(path));
                var root = document.RootElement;
                string? token = root.TryGetProperty("accessToken", out var t) ? t.GetString() : null;
                if (Helpers.IsNullOrEmpty(token) || token == client.AccessToken) {
                    return false;
                }
                client.AccessToken = token!;
                if (root.TryGetProperty("umn", out var umn) && umn.GetString() is string value) {
                    client.UMN = value;
                }
                return true;
            } catch (Exception e) {
                Utils.WriteErrorToConsole($"Failed to read tokens at {path}: {Utils.GetExceptionMessageChain(e)}");
                return false;
            }
        }

        // Ends the other running copies of this program.
        public static void TerminateOtherInstance() {
            string? modulePath = Program.GetPrimaryModuleFile();
            if (string.IsNullOrEmpty(modulePath)) {
                return;
            }
            int currentId = Environment.ProcessId;
            foreach (var process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(modulePath))) {
                using (process) {
                    try {
                        if (process.Id != currentId && string.Equals(process.MainModule?.FileName, modulePath, StringComparison.OrdinalIgnoreCase)) {
                            process.Kill();
                        }
                    } catch (Exception e) {
                        Utils.WriteErrorToConsole($"Could not end instance {process.Id}: {e.Message}");
                    }
                }
            }
        }
    }
}
