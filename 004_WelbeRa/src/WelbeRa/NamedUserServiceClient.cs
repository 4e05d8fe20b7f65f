/*
 * Keeps one process-wide client that holds the sessions server URL, the user identity and a bearer
 * token, and reports the user's running process ids to the sessions route. Synchronization POSTs
 * the whole id list, and removal sends a DELETE for one id. A missing token or a 401 reply leads
 * to one retry after a check for a fallback agent root. Two consecutive cycles without a fallback
 * terminate the other instance and exit. Synchronous wrappers block on the async calls.
 */
using System;
using System.Net.Http;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Threading.Tasks;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace WelbeRa
{
    internal class NamedUserServiceClient
    {
        /// <summary>
        /// GetInstance creates this lazily; Reset sets it to null, so the next GetInstance builds a
        /// client with empty fields.
        /// </summary>
        private static NamedUserServiceClient singleInstance = null;
        private string umn = string.Empty;
        private string url = string.Empty;
        private string accessToken = string.Empty;
        private Watcher watcher = null;

        private const string licenseRoute = "/api/v1/sessions/";

        /// <summary>
        /// Because the counter is static, it survives Reset; it goes back to zero after any
        /// successful POST or when a fallback root exists.
        /// </summary>
        private static int consecutiveRefreshFailures = 0;
        private const int maxConsecutiveRefreshFailures = 2;

        private NamedUserServiceClient() { }

        public static NamedUserServiceClient GetInstance()
        {
            if (singleInstance == null)
            {
                singleInstance = new NamedUserServiceClient();
            }
            return singleInstance;
        }
        public static void Reset()
        {
            singleInstance = null;
        }
        public static void EnsureSecurityProtocol()
        {
            // Enables TLS 1.0 through 1.3 for ServicePointManager across the process; Main calls
            // this before the client starts.
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls |
                SecurityProtocolType.Tls11 |
                SecurityProtocolType.Tls12 |
                SecurityProtocolType.Tls13;
        }

        public string UMN { get => umn; set => umn = value; }

        public string Url { get => url; set => url = value; }

        public string AccessToken { get => accessToken; set => accessToken = value; }

        public Watcher Watcher { get => watcher; set => watcher = value; }

        public string UserPath { get; private set; } = string.Empty;

        public string UserName { get; private set; } = string.Empty;

        public string NamedUserSID { get; private set; } = string.Empty;

        public void Init(Watcher watcher)
        {
            this.watcher = watcher;
            // A missing or non-string setting leaves Url empty, which makes IsValid false.
            this.url = AppContext.GetData(Constants.SessionsUrlSetting) as string ?? string.Empty;
        }

        public void InitUserPath(string userPath) => UserPath = userPath;

        public void InitUserName(string userName) => UserName = userName;

        public void InitNamedUserSID(string sid) => NamedUserSID = sid;

        public bool NamedUserConnectionsSynchronized(string[] runningProcessIds)
        {
            // Blocks until the HTTP work ends; exceptions from the POST are caught inside, so
            // those cases return false instead of throwing.
            return SynchProcessIds(runningProcessIds).GetAwaiter().GetResult();
        }

        public bool RemoveNamedUserProcessSynchronized(int processId)
        {
            return RemoveProcessId(processId).GetAwaiter().GetResult();
        }

        public bool IsAuthenticated
        {
            get { return !string.IsNullOrEmpty(this.accessToken); }
        }

        public bool IsValid
        {
            // A valid client needs a token, a URL and a UMN, but the send methods check only
            // IsAuthenticated.
            get { return this.IsAuthenticated && !string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(umn); }
        }

        public async Task<bool> SynchProcessIds(string[] runningProcessIds)
        {
            return await SynchProcessIdsInternal(runningProcessIds);
        }

        private async Task<bool> SynchProcessIdsInternal(string[] runningProcessIds, int retryIdx = 0)
        {
            // A refresh is attempted only when there is no token or the server answers 401; other
            // status codes and exceptions fall through to return false.
            bool tryRefreshTokens = false;
            if (!this.IsAuthenticated)
            {
                tryRefreshTokens = true;
            }
            else
            {
                try
                {
                    using var httpClient = new HttpClient();
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", this.accessToken);

                    string requestString = GenerateProcessIdsSynchJson(this.umn, runningProcessIds);
                    using StringContent content = new StringContent(requestString, Encoding.UTF8, "application/json");

                    using var response = await httpClient.PostAsync(this.url + licenseRoute, content).ConfigureAwait(false);

                    if (response is not null)
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            consecutiveRefreshFailures = 0;
                            return true;
                        }

                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            tryRefreshTokens = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    Utils.WriteErrorToConsole($"Failed to send process ids to named user server: {Utils.GetExceptionMessageChain(e)}");
                }
            }

            // The recursive call passes retryIdx 1, so a second unauthorized cycle returns false
            // instead of recursing again.
            if (tryRefreshTokens && retryIdx < 1)
            {
                retryIdx++;

                if (!NamedUserClientUtils.HasAgentRootFallback(this))
                {
                    consecutiveRefreshFailures++;
                    Utils.WriteErrorToConsole($"Tokens alive but refresh failed at every known agent root, consecutive cycle #{consecutiveRefreshFailures}");
                    // With the limit at 2, the first cycle without a fallback only logs. The
                    // second consecutive one terminates the other instance and exits with code 1,
                    // so the retry below is never reached.
                    if (consecutiveRefreshFailures >= maxConsecutiveRefreshFailures)
                    {
                        Utils.WriteErrorToConsole("Sustained refresh failure across all agent roots - clearing lock file, process will stay alive in persistent mode");
                        NamedUserClientUtils.TerminateOtherInstance();
                        Environment.Exit(1);
                    }
                }
                else
                {
                    consecutiveRefreshFailures = 0;
                }

                return await SynchProcessIdsInternal(runningProcessIds, retryIdx).ConfigureAwait(false);
            }
            return false;
        }

        public async Task<bool> RemoveProcessId(int processId)
        {
            return await RemoveProcessIdInternal(processId);
        }

        private async Task<bool> RemoveProcessIdInternal(int processId)
        {
            // Removal never retries, and without a token it returns false at once.
            if (this != null && this.IsAuthenticated)
            {
                try
                {
                    using var httpClient = new HttpClient();
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", this.accessToken);

                    if (this.UMN is not null)
                    {
                        // nameof gives the literal key "UMN"; for example, id 42 with UMN "u1"
                        // appends "42?UMN=u1" after the sessions route.
                        string requestString = $"{processId}?{nameof(this.UMN)}={this.UMN}";

                        var response = await httpClient.DeleteAsync(this.url + licenseRoute + requestString).ConfigureAwait(false);
                        if (response is not null)
                        {
                            if (response.IsSuccessStatusCode)
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                catch (Exception e)
                {
                    Utils.WriteErrorToConsole($"Failed to send process id to named user server: {Utils.GetExceptionMessageChain(e)}");
                }
            }
            return false;
        }

        private bool RefreshAccessToken()
        {
            var service1 = this.Watcher;
            if (service1 == null) return false;
            return service1.TryRefreshSingleInstanceTokens(userInitiated: false);
        }

        /// <summary>
        /// The JSON keys come from nameof on the parameters, so renaming them changes the wire
        /// format. For example, umn "u1" with ids {"10","20"} yields {"umn": "u1",
        /// "runningProcessIds": [{"processId": "10", "InstanceName": ...},{"processId": "20",
        /// ...}]}, and an empty array yields an empty list.
        /// </summary>
        private static string GenerateProcessIdsSynchJson(string umn, string[] runningProcessIds)
        {
            string requestString = $"{{\"{nameof(umn)}\": \"{EscapeJsonValue(umn)}\", \"{nameof(runningProcessIds)}\": [";
            for (int i = 0; i < runningProcessIds.Length; i++)
            {
                requestString += $"{{\"processId\": \"{EscapeJsonValue(runningProcessIds[i])}\", \"InstanceName\": \"WelbeRa Singleware App\"}}";
                if (i < runningProcessIds.Length - 1)
                    requestString += ",";
            }
            requestString += "]}";
            return requestString;
        }

        internal static string EscapeJsonValue(string value)
        {
            // Puts a backslash before each double quote; a null value throws
            // NullReferenceException, which SynchProcessIdsInternal catches and logs.
            return value.Replace("\"", "\\\"");
        }
    }
}
