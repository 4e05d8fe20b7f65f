/*
 * Signs the user in against two services and talks to both REST back ends. It also checks internet
 * access and starts or messages a local watcher process. Init must run first: it sets the base
 * URLs and the token handler, and it builds one B2C authenticator per scope. Authenticate and
 * SilentlyAuthenticate sign in with the first authenticator, then silently get the sessions token
 * and leave it in a file for the watcher. Session, device, license and config calls go through Get
 * and Post, which block on GetAsync and PostAsync. Those retry once after a 401 if the token
 * handler can refresh. The umn and the process id are shared state that go into request bodies,
 * queries and pipe messages.
 */
namespace DalvoVex.NamedUser
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.NetworkInformation;
    using System.Security.Authentication;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.IO.Pipes;

    /// <summary>
    /// Named account authentication
    /// </summary>
    public class NamedAccountSorcerer
    {
        /// <summary>
        /// Route prefix for the Sessions API.
        /// </summary>
        private const string versionRoute = "/api/v1/";

        /// <summary>
        /// Maximum number of retry after receiving and unauthorized call. 
        /// 0 for no retries, 1 for 1 retry, etc.
        /// If the second try fails, GetAsync returns null;
        /// </summary>
        private const int maxRetryCount = 1;
        /// <summary>
        /// Created on first access; the constructor is private, so TheOneAndOnly is the only way to
        /// get an instance.
        /// </summary>
        private static NamedAccountSorcerer saruman;
        public static NamedAccountSorcerer TheOneAndOnly
        {
            get
            {
                if (saruman == null)
                {
                    saruman = new NamedAccountSorcerer();
                }
                return saruman;
            }
        }

        /// <summary>
        /// Built by Init from scopes[0]; App and IsInitialized both read it, so they stay null and
        /// false until Init has run.
        /// </summary>
        private NamedUserB2CAuthenticator? advantageAuthenticator;
        /// <summary>
        /// Built by Init from scopes[1]; it is only ever used silently, after the first
        /// authenticator has produced a token.
        /// </summary>
        private NamedUserB2CAuthenticator? sessionsAuthenticator;
        /// <summary>
        /// Set through UMN; it goes into the body or query of every session, device and license
        /// request.
        /// </summary>
        private string umn = string.Empty;
        private string advantageUrl = string.Empty;
        private string sessionsUrl = string.Empty;
        /// <summary>
        /// The current process id as decimal text, for example 4321 gives "4321". It is sent with
        /// session sign-in and sign-out and in the pipe registration message.
        /// </summary>
        private string processId = string.Empty;

        private NamedAccountSorcerer()
        {
            Process currentProcess = Process.GetCurrentProcess();
            if (currentProcess != null)
            {
                var id = currentProcess.Id;
                processId = id.ToString();
            }
            else
            {
                processId = string.Empty;
            }
        }

        /// <summary>
        /// Becomes true once a registration message has reached the watcher, so RegisterProcessId
        /// stops sending after the first delivery that succeeds.
        /// </summary>
        private bool processIdRegistered = false;

        /// <summary>
        /// Supplies the advantage token for GetLicensesAsync and the sessions token for GetAsync
        /// and PostAsync. Its RefreshToken is called before a 401 retry.
        /// </summary>
        private ITokenHandler? tokenHandler;

        public string UMN
        {
            get { return umn; }
            set
            {
                umn = value;
            }
        }

        public ClientApp? App
        {
            get
            {
                var advAuth = advantageAuthenticator;
                return advAuth is null ? null : advAuth.ClientApp;
            }
        }

        public bool IsInitialized
        {
            get
            {
                return this.App != null;
            }
        }

        /// <summary>
        /// scopes needs at least two entries: index 0 for the advantage service, index 1 for
        /// sessions. The URLs and the handler are replaced on every call, but the authenticators
        /// are built only once. A later call with other client id or policies keeps the first ones.
        /// </summary>
        public void Init(string clientId, string signUpSignInPolicy, string resetPasswordPolicy, string advantageUrl, string sessionsUrl, string[] scopes, ITokenHandler tokenHandler)
        {
            this.advantageUrl = advantageUrl;
            this.sessionsUrl = sessionsUrl;
            this.tokenHandler = tokenHandler;
            if (this.advantageAuthenticator == null)
            {
                this.advantageAuthenticator = new NamedUserB2CAuthenticator(clientId, signUpSignInPolicy, resetPasswordPolicy, scopes[0]);
            }
            if (this.sessionsAuthenticator == null)
            {
                this.sessionsAuthenticator = new NamedUserB2CAuthenticator(clientId, signUpSignInPolicy, resetPasswordPolicy, scopes[1]);
            }
        }

        /// <summary>
        /// Blocks the caller until AuthenticateAsync finishes. Task.Run moves the work to a
        /// thread-pool thread, so its continuations do not need the caller's synchronization
        /// context.
        /// </summary>
        public (string token, string name, string email, B2CAuthenticationResult? result, DateTimeOffset expiry) Authenticate()
        {
            return Task.Run(() => AuthenticateAsync()).GetAwaiter().GetResult();
        }

        public (string token, string name, string email, DateTimeOffset expiry) SilentlyAuthenticate()
        {
            return Task.Run(() => SilentlyAuthenticateAsync()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// True only when both authenticators report that their cached sign-in was cleared.
        /// </summary>
        public bool ClearAuthentication()
        {
            var awaiter = Task.Run(() => ClearAuthenticationAsync()).GetAwaiter();
            return awaiter.GetResult();
        }

        /// <summary>
        /// Interactive sign-in with the advantage authenticator; the sessions token is requested
        /// silently only if that sign-in produced a token. Init must have run, because a null
        /// authenticator makes ?. yield a null task, and awaiting it throws.
        /// </summary>
        private async Task<(string token, string name, string email, B2CAuthenticationResult? result, DateTimeOffset expiry)> AuthenticateAsync()
        {
            (string token, string name, B2CAuthenticationResult result, DateTimeOffset expiry) advRes = await this.advantageAuthenticator?.AuthenticateAsync();
            string? sessionsToken = string.Empty;
            DateTimeOffset tokenExpiry = advRes.expiry;
            if (!string.IsNullOrEmpty(advRes.token))
            {
                (string token, string name, DateTimeOffset expiry) sessionsRes = await this.sessionsAuthenticator?.SilentlyAuthenticateAsync();
                sessionsToken = sessionsRes.token;
                // Keeps the earlier of the two expiries. For example, advantage 10:00 and sessions
                // 09:30 give 09:30, so callers renew before either token lapses.
                tokenExpiry = DateTimeOffset.Compare(tokenExpiry, sessionsRes.expiry) < 0 ? tokenExpiry : sessionsRes.expiry;
                WriteWatcherTokens(advRes.name, sessionsToken);
            }
            return (advRes.token, sessionsToken, advRes.name, advRes.result, tokenExpiry);
        }
        /// <summary>
        /// Same flow as AuthenticateAsync, but the advantage step is silent as well and no
        /// authentication result object is returned. With no advantage token, the sessions token
        /// stays empty and the expiry is the advantage one.
        /// </summary>
        private async Task<(string token, string name, string email, DateTimeOffset expiry)> SilentlyAuthenticateAsync()
        {
            (string token, string name, DateTimeOffset expiry) advRes = await this.advantageAuthenticator?.SilentlyAuthenticateAsync();
            string? sessionsToken = string.Empty;
            DateTimeOffset tokenExpiry = advRes.expiry;

            if (!string.IsNullOrEmpty(advRes.token))
            {
                (string token, string name, DateTimeOffset expiry) sessionsRes = await this.sessionsAuthenticator?.SilentlyAuthenticateAsync();
                sessionsToken = sessionsRes.token;
                tokenExpiry = DateTimeOffset.Compare(tokenExpiry, sessionsRes.expiry) < 0 ? tokenExpiry : sessionsRes.expiry;
                WriteWatcherTokens(advRes.name, sessionsToken);
            }
            return (advRes.token, sessionsToken, advRes.name, tokenExpiry);
        }

        /// <summary>
        /// Leaves the user and the sessions token where the session watcher reads them: the user's
        /// data folder, as {"umn": ..., "accessToken": ...}.
        /// </summary>
        private static void WriteWatcherTokens(string umn, string sessionsToken)
        {
            // An empty sessions token leaves any earlier file as it was.
            if (string.IsNullOrEmpty(sessionsToken))
            {
                return;
            }
            // WriteAllText replaces the whole file, so only the latest user and token pair is
            // kept.
            File.WriteAllText(Path.Combine(ClientApp.welvidexUserDataFolder, "namedusertokens.json"), JsonConvert.SerializeObject(new { umn, accessToken = sessionsToken }));
        }
        /// <summary>
        /// The sessions clear runs even when the advantage clear returned false; both results are
        /// awaited before they are combined.
        /// </summary>
        private async Task<bool> ClearAuthenticationAsync()
        {
            var advRes = await this.advantageAuthenticator?.ClearAuthenticationAsync();
            var sessionsRes = await this.sessionsAuthenticator?.ClearAuthenticationAsync();
            return advRes && sessionsRes;
        }


        /// <summary>
        /// Gets the user's list of licenses.
        /// </summary>
        public List<LicenseData>? GetLicenses()
        {
            // Blocks on Result. Failures inside GetLicensesAsync are caught there, so this
            // normally returns null rather than throwing.
            Task<List<LicenseData>?> task = GetLicensesAsync(0);
            return task.Result;
        }

        /// <summary>
        /// Async version of <see cref="GetLicenses"/>.
        /// </summary>
        /// <param name="retryIdx">Used by the retry mechanism.</param>
        private async Task<List<LicenseData>?> GetLicensesAsync(int retryIdx = 0)
        {
            try
            {
                // Uses the advantage access token, not the sessions token. A missing URL or token
                // returns null without any request.
                string token = this.tokenHandler?.GetAccessToken() ?? string.Empty;
                if (string.IsNullOrEmpty(this.advantageUrl) || string.IsNullOrEmpty(token))
                {
                    return null;
                }

                using (HttpClient client = new HttpClient())
                {
                    client.BaseAddress = new Uri(this.advantageUrl);
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    // The relative path is resolved against the advantage base address. If that
                    // base URL has a path segment, it needs a trailing slash to keep the segment.
                    HttpResponseMessage response = await client.GetAsync("api/my-licences", CancellationToken.None).ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        // The pre-increment makes this a single retry: a first 401 takes retryIdx
                        // from 0 to 1 (1 ≤ 1, retry), and a second takes it to 2, which returns
                        // null. Unlike GetAsync and PostAsync, no RefreshToken call comes before
                        // the retry.
                        if (response.StatusCode == HttpStatusCode.Unauthorized && ++retryIdx <= maxRetryCount)
                        {
                            return await GetLicensesAsync(retryIdx);
                        }
                        return null;
                    }
                    string data = await response.Content.ReadAsStringAsync();
                    LicensesResponse licensesResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<LicensesResponse>(data);
                    // Each result entry becomes a LicenseData holding its activation key and
                    // serial number. A failed flag or a missing result list gives null, not an
                    // empty list.
                    if (licensesResponse != null && licensesResponse.Success && licensesResponse.Result != null)
                    {
                        return licensesResponse.Result.Select(r => new LicenseData()
                        {
                            activationId = r.ActivationKey,
                            serialNumber = r.SerialNumber
                        }).ToList();
                    }
                }
            }
            catch { }

            // Any exception, including JSON parse errors, ends up here as null.
            return null;
        }

        /// <summary>
        /// The ref arguments are only written on success, so a false return leaves the caller's
        /// values unchanged.
        /// </summary>
        public bool GetSessionTiming(ref int sessionTimeout, ref int heartbeat)
        {
            SessionTimingResponse res = Get<SessionTimingResponse>("config/session-timing");
            if (res != null && res.Success && res.Result != null)
            {
                sessionTimeout = res.Result.SessionTimeoutInSeconds;
                heartbeat = res.Result.HeartbeatIntervalInSeconds;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends the umn, the key and this process id, so the session on the server is tied to this
        /// running process. Errors come back in the Response, not as exceptions.
        /// </summary>
        public Response SignInSession(string activationKey)
        {
            return Post<SessionSignInResponse>(new
            {
                umn = this.umn,
                activationKey = activationKey,
                processId = this.processId
            }, "session/sign-in");
        }

        public Response SignOutSession(string activationKey)
        {

            return Post<BaseResponse>(new
            {
                umn = this.umn,
                activationKey = activationKey,
                processId = this.processId
            }, "session/sign-out");
        }

        /// <summary>
        /// True only when the request worked and the server's result is true; a missing or failed
        /// response counts as no active session.
        /// </summary>
        public bool CheckSession(string activationKey)
        {
            CheckSessionResponse res = Get<CheckSessionResponse>("session/check", FilterByUmnAndKey(activationKey));
            if (res != null && res.Success)
            {
                return res.Result == true;
            }
            return false;
        }

        /// <summary>
        /// Device calls carry only the umn, so they apply to the user as a whole rather than to one
        /// key or process.
        /// </summary>
        public Response SignInDevice()
        {
            return Post<BaseResponse>(new { umn = this.umn }, "device/sign-in");
        }
        public Response SignOutDevice()
        {
            return Post<BaseResponse>(new { umn = this.umn }, "device/sign-out");
        }

        /// <summary>
        /// Only the success flag is returned; the error code and message from the Response are
        /// dropped.
        /// </summary>
        public bool DeactivateLicenseOnServer(string activationKey)
        {
            return Post<BaseResponse>(new
            {
                umn = this.umn,
                activationKey = activationKey
            }, "license/deactivate").success;
        }

        public bool IsLicenseActivatedOnServer(string activationKey)
        {
            IsLicenseActivatedResponse res = Get<IsLicenseActivatedResponse>("license", FilterByUmnAndKey(activationKey));
            if (res != null && res.Success)
            {
                return res.Result == true;
            }
            return false;
        }

        /// <summary>
        /// A missing response or null result sets the count to 0. Even a successful response
        /// returns false when the value is not positive: Result 3 gives 3 and true, Result 0 gives
        /// 0 and false.
        /// </summary>
        public bool GetMaxNumberOfDevices(ref int maxNumberOfDevices)
        {
            MaxNumberOfDevicesResponse res = Get<MaxNumberOfDevicesResponse>("config/max-number-of-devices");
            maxNumberOfDevices = (res == null ? default(int?) : res.Result) ?? 0;
            if (res == null || !res.Success || maxNumberOfDevices <= 0)
            {
                return false;
            }
            return true;
        }

        public bool GetFlushDevicesInterval(ref int deviceFlushInterval)
        {
            DevicesFlushIntervalResponse res = Get<DevicesFlushIntervalResponse>("config/devices-flush-interval");
            // Unlike the device maximum, a zero interval is still written out, and the return
            // value follows only the Success flag.
            deviceFlushInterval = (res == null ? default(int?) : res.Result) ?? 0;
            return res == null ? false : res.Success;
        }

        /// <summary>
        /// The request has no body. When the server refuses with code 529, its error data holds the
        /// interval and the days left. The ref values are set only if both keys are present, and
        /// parse failures are ignored.
        /// </summary>
        public Response FlushAllDevices(ref int flushInterval, ref int daysLeftTillNextFlush)
        {
            Response res = Post<BaseResponse>(null, "device/flush-all");

            if (!res.success && res != null && res.data != null && res.errorCode == 529) // Too soon
            {
                try
                {
                    // The error data arrives as an untyped object, so it is serialized again and
                    // parsed into a JObject so its keys can be read by name.
                    string dataString = JsonConvert.SerializeObject(res.data);
                    JObject data = JObject.Parse(dataString);
                    JToken? flushIntervalJToken = data["flushInterval"];
                    JToken? daysLeftTillNextFlushJToken = data["daysLeftTillNextFlush"];

                    if (flushIntervalJToken != null && daysLeftTillNextFlushJToken != null)
                    {
                        flushInterval = flushIntervalJToken.Value<int>();
                        // Days are rounded up: 2.1 days left is reported as 3.
                        daysLeftTillNextFlush = (int)Math.Ceiling(daysLeftTillNextFlushJToken.Value<double>());
                    }
                }
                catch { }
            }

            return res;
        }
        public bool CanFlushDevices()
        {
            CanFlushDevicesResponse res = Get<CanFlushDevicesResponse>("device/can-flush");
            if (res != null && res.Success)
            {
                return res.Result == true;
            }
            return false;
        }

        /// <summary>
        /// Blocks on GetAsync. Any exception, including the AggregateException from Result, yields
        /// default, which is null for a reference-type response.
        /// </summary>
        private TResponse Get<TResponse>(string path, string query = "")
        where TResponse : BaseResponse
        {
            try
            {
                return this.GetAsync<TResponse>(path, query).Result;
            }
            catch
            {
                return default(TResponse);
            }
        }

        /// <summary>
        /// Uses the sessions token. The request path is versionRoute, then path, then query:
        /// "config/session-timing" becomes "/api/v1/config/session-timing". With its leading slash
        /// it is resolved from the host root, replacing any path in sessionsUrl.
        /// </summary>
        private async Task<TResponse> GetAsync<TResponse>(string path, string query = "", int retryIdx = 0)
        where TResponse : BaseResponse
        {
            string? token = this.tokenHandler?.GetSessionsAccessToken();
            if (string.IsNullOrEmpty(this.sessionsUrl) || string.IsNullOrEmpty(token))
            {
                return default(TResponse);
            }
            try
            {
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(this.sessionsUrl);
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    var resp = await client.GetAsync($"{versionRoute}{path}{query}", CancellationToken.None).ConfigureAwait(false);
                    HttpResponseMessage? response = resp;
                    if (response?.Content != null)
                    {
                        switch (response.StatusCode)
                        {
                            // These statuses carry a JSON body worth reading; any other status
                            // except 401 falls through to a null result.
                            case HttpStatusCode.OK:
                            case HttpStatusCode.BadRequest:
                            case HttpStatusCode.Forbidden:
                            case HttpStatusCode.Conflict:
                            case HttpStatusCode.InternalServerError:
                                var result = await response.Content.ReadAsStringAsync();
                                TResponse? responseObject = JsonConvert.DeserializeObject<TResponse>(result);
                                // A 400, 403, 409 or 500 forces Success to false even if the body
                                // claims success. If the body deserializes to null, this
                                // dereference throws and the catch below returns null.
                                responseObject.Success &= response.IsSuccessStatusCode;
                                return responseObject;
                            case HttpStatusCode.Unauthorized:
                                // Retries once, and only after the handler reports a refreshed
                                // token; the retry reads the token from the handler again.
                                if (++retryIdx > maxRetryCount || this.tokenHandler == null || !this.tokenHandler.RefreshToken())
                                {
                                    break;
                                }

                                return await this.GetAsync<TResponse>(path, query, retryIdx).ConfigureAwait(false);
                        }
                    }
                }
            }
            catch
            { }
            return default(TResponse);
        }
        /// <summary>
        /// Exceptions coming out of Result become a fresh Response with that type's defaults, not
        /// the -1 error code PostAsync starts with.
        /// </summary>
        private Response Post<TResponse>(object contentData, string path)
        where TResponse : BaseResponse
        {
            try
            {
                return PostAsync<TResponse>(contentData, path).Result;
            }
            catch
            {
                return new Response();
            }
        }

        private async Task<Response> PostAsync<TResponse>(object contentData, string path, int retryIdx = 0)
        where TResponse : BaseResponse
        {
            // These defaults stay when the URL or token is missing, when the status is not handled
            // below, or when a 401 cannot be refreshed.
            Response retVal = new Response();
            retVal.success = false;
            retVal.errorCode = -1;
            string token = this.tokenHandler?.GetSessionsAccessToken();
            if (string.IsNullOrEmpty(this.sessionsUrl) || string.IsNullOrEmpty(token))
            {
                return retVal;
            }
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.BaseAddress = new Uri(this.sessionsUrl);
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    // A null contentData, as used by FlushAllDevices, sends an empty body with no
                    // JSON content type.
                    StringContent content = contentData != null ? new StringContent(JsonConvert.SerializeObject(contentData), Encoding.UTF8, "application/json") : new StringContent("");
                    HttpResponseMessage response = await client.PostAsync($"{versionRoute}{path}", content).ConfigureAwait(false);
                    if (response != null)
                    {
                        switch (response.StatusCode)
                        {
                            case HttpStatusCode.OK:
                            case HttpStatusCode.BadRequest:
                            case HttpStatusCode.Forbidden:
                            case HttpStatusCode.Conflict:
                            case HttpStatusCode.InternalServerError:
                                var data = await response.Content.ReadAsStringAsync();
                                TResponse responseData = JsonConvert.DeserializeObject<TResponse>(data);
                                // Success needs both a 2xx status and Success in the body. When
                                // the body has no error, the code is 0 and the message is empty.
                                retVal.success = response.IsSuccessStatusCode && (responseData?.Success ?? false);
                                retVal.errorCode = responseData?.Error?.Code ?? 0;
                                retVal.errorMessage = responseData?.Error?.Message ?? string.Empty;
                                // Carries the error's extra data; FlushAllDevices reads its
                                // interval fields from here.
                                retVal.data = responseData?.Error?.Data;
                                break;

                            case HttpStatusCode.Unauthorized:
                                if (++retryIdx > maxRetryCount || this.tokenHandler == null || !this.tokenHandler.RefreshToken())
                                {
                                    break;
                                }

                                return await PostAsync<TResponse>(contentData, path, retryIdx).ConfigureAwait(false);
                        }
                    }
                }
            }
            catch ( Exception e)
            {
                // Success stays false. The error code stays -1 unless the body had already set it
                // before the exception.
                retVal.errorMessage = e.Message;
            }

            return retVal;
        }
        private string FilterByUmnAndKey(string activationKey)
        {
            // Both values are percent-escaped, for example "a b" becomes "a%20b". The string
            // starts with '?', so GetAsync can put it right after the path.
            string filter = string.Concat("?umn=", Uri.EscapeDataString(umn), "&activationKey=", Uri.EscapeDataString(activationKey));
            return filter;
        }
        #region Internet Check
        public static bool CheckInternetConnection()
        {
            return CheckConnection();
        }

        /// <summary>
        /// The hosts the connection check pings: a setting, so that a run or a test can point them at
        /// this machine.
        /// </summary>
        public static string[] ConnectivityHosts { get; set; } = { "8.8.8.8", "1.1.1.1" };

        //Checks with multiple addresses and returns true if any of them answers
        private static bool CheckConnection()
        {
            // Hosts are tried in order, and Any stops at the first one that answers. Each host
            // that does not answer can cost up to two seconds first.
            return ConnectivityHosts.Any(Ping);
        }

        public static bool AttemptPing(string address)
        {
            return Ping(address);
        }

        //Check with a single address and return the answer
        private static bool Ping(string address)
        {
            // Only a reply with Success status counts. Only PingException is caught, so other
            // exception types from Send reach the caller.
            if (string.IsNullOrEmpty(address))
            {
                return false;
            }
            try
            {
                Ping myPing = new Ping();
                try
                {
                    PingReply? reply = myPing.Send(address, 2000); // Timeout set to 2000 (2 sec) 
                    if (reply != null)
                    {
                        return reply.Status == IPStatus.Success;
                    }
                    else
                    {
                        return false;
                    }
                }
                finally
                {
                    if (myPing != null)
                    {
                        myPing.Dispose();
                    }
                }
            }
            catch (PingException)
            {
                return false;
            }
        }
        #endregion

        public static bool StartWatcher()
        {
            return StartWatcherInternal();
        }

        /// <summary>
        /// Returns false both when the watcher is already running and when it could not be started,
        /// so callers cannot tell these apart. ReinitializeWatcher and ForceWatcherSync use that
        /// false to fall back to a pipe message.
        /// </summary>
        private static bool StartWatcherInternal()
        {
            if (IsWatcherRunning())
            {
                return false;
            }
            try
            {
                string watcherLauncherPath = GetWatcherPath();
                if (string.IsNullOrEmpty(watcherLauncherPath) || !File.Exists(watcherLauncherPath))
                {
                    return false;
                }

                //create start info
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                // process to start
                processStartInfo.FileName = watcherLauncherPath;
                // no window
                processStartInfo.CreateNoWindow = true;

                processStartInfo.WorkingDirectory = Environment.CurrentDirectory;

                // The launcher is started through the shell rather than created directly.
                processStartInfo.UseShellExecute = true;

                var watcherProc = Process.Start(processStartInfo);

                // True only means a process object came back, not that the watcher is ready to
                // take pipe messages.
                return watcherProc != null;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Builds the launcher path under the common program files folder; on a 32-bit system the "
        /// (x86)" suffix is removed from that folder first.
        /// </summary>
        private static string GetWatcherPath()
        {
            string launcherName = "QlmWindowsFloatingLicenseWatcherLauncher.exe";
            string applicationFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            if (!Environment.Is64BitOperatingSystem)
            {
                applicationFolderPath = applicationFolderPath.Replace(" (x86)", string.Empty);
            }
            string applicationWatcherLauncherPath = Path.Combine(applicationFolderPath, string.Concat("QlmWindowsFloatingLicenseWatcher", launcherName), string.Concat(launcherName, "\\QlmWindowsFloatingLicenseWatcher"));
            return applicationWatcherLauncherPath;
        }

        /// <summary>
        /// A pipe connection that works is taken as proof the watcher is running. The check also
        /// delivers the launcher message to it.
        /// </summary>
        private static bool IsWatcherRunning()
        {
            return SendToWatcherPipe("QlmWindowsFloatingLicenseWatcherLauncher");
        }

        /// <summary>
        /// Starts the watcher if it is not running. Otherwise, or if starting failed, it sends the
        /// launcher message to the running one.
        /// </summary>
        public static bool ReinitializeWatcher()
        {
            if (StartWatcherInternal())
            {
                return true;
            }

            return SendToWatcherPipe("QlmWindowsFloatingLicenseWatcherLauncher");
        }
        /// <summary>
        /// The sync message is sent only when no new watcher was started; whether it was delivered
        /// is not reported.
        /// </summary>
        public static void ForceWatcherSync()
        {
            if (!StartWatcherInternal())
            {
                SendToWatcherPipe("QlmWindowsFloatingLicenseSync");
            }
        }
        /// <summary>
        /// The message is a prefix followed by the process id. Failed deliveries leave the flag
        /// false, so each later call tries again.
        /// </summary>
        public void RegisterProcessId()
        {
            if (!processIdRegistered && SendToWatcherPipe(string.Concat("qlmrpid", processId)))
            {
                processIdRegistered = true;
            }
        }
        /// <summary>
        /// Uses a dedicated STA background thread and blocks the caller through Join. The pipe is
        /// on the local machine and named per Windows user. Connect waits up to five seconds, so a
        /// missing watcher can stall the caller that long before it gets false.
        /// </summary>
        private static bool SendToWatcherPipe(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return false;
            }
            bool sent = false;
            Thread thread = new Thread(new ThreadStart(() =>
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", string.Concat("qlmwfl", Environment.UserName), PipeDirection.InOut))
                {
                    try
                    {
                        pipe.Connect(timeout: 5000);
                        using (StreamWriter pw = new StreamWriter(pipe))
                        {
                            pw.AutoFlush = true;
                            pw.WriteLine(message);
                        }
                        // Set only after the writer has flushed and closed; Join makes the
                        // captured value visible to the calling thread.
                        sent = true;
                        return;
                    }
                    catch { }
                }
            }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            thread.Join();
            return sent;
        }
    }
}
