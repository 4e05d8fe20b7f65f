/*
 * Signs a user in to Azure AD B2C through the system browser, silently renews a session from the
 * token cache, and signs every cached account out, with async methods and blocking wrappers for
 * each. The constructor takes a shared ClientApp for the client id and sign-in policy and stores
 * the scopes that every token request uses. Interactive sign-in sorts timeouts into offline, host
 * unreachable or plain timeout. When the error text carries the forgot-password code, it retries
 * once against the reset-password authority. In every path, the email is read from the ID token's
 * payload, and success needs both an access token and that email.
 */
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DalvoVex.NamedUser
{
    public class B2CAuthenticator
    {
        /// <summary>
        /// Shared with every other authenticator built for the same client id and policy, so the
        /// token cache and the reset-password policy are shared too; null when either id is blank.
        /// </summary>
        protected ClientApp clientApp;
        protected string[] scopes;

        public ClientApp ClientApp
        {
            get { return clientApp; }
        }

        public string[] Scopes
        {
            get { return scopes; }
        }

        public B2CAuthenticator() { }

        public B2CAuthenticator(string clientId, string policy, string resetPasswordPolicy, string[] scopes)
        {
            // The reset-password policy is copied in only while the shared instance has none, so
            // the first authenticator to set it wins for all later ones.
            this.clientApp = ClientApp.GetInstance(clientId, policy);
            if (this.clientApp != null && string.IsNullOrWhiteSpace(this.clientApp.ResetPasswordPolicy))
            {
                this.clientApp.ResetPasswordPolicy = resetPasswordPolicy;
            }
            this.scopes = scopes;
        }

        #region async
        /// <summary>
        /// Returns (access token, email, status, expiry). The status starts as Fail and turns into
        /// Success only at the end, once a token and an email are both present; a failed sign-in
        /// keeps Fail or a timeout status, with null token and email and DateTimeOffset.MinValue as
        /// the expiry. A null clientApp leaves publicClientApp null, so the call throws and the
        /// general catch turns it into Fail.
        /// </summary>
        public async Task<(string, string, B2CAuthenticationResult, DateTimeOffset)> AuthenticateAsync()
        {
            B2CAuthenticationResult result = B2CAuthenticationResult.Fail;

            AuthenticationResult authResult = null;

            IPublicClientApplication publicClientApp = clientApp?.PublicClientApp;

            try
            {
                // The browser step is capped at 180 seconds; past that the token cancels the
                // request and the OperationCanceledException branch below classifies it.
                CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(180));
                authResult = await publicClientApp.AcquireTokenInteractive(scopes)
                    .WithUseEmbeddedWebView(false)
                    .ExecuteAsync(cts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Log.Error("Le temps d'attente pour récupérer les tokens et les accounts est devenu trop long.");
                // Checks are ordered from cheapest to costliest: a local network-interface check
                // first, then a probe of the B2C host that can take up to 3 seconds; only when
                // both pass is it reported as a plain Timeout.
                if (IsOffline())
                {
                    result = B2CAuthenticationResult.TimeoutOffline;
                }
                else if (!IsB2CDomainReachable())
                {
                    result = B2CAuthenticationResult.TimeoutB2CDomainUnreachable;
                }
                else
                {
                    result = B2CAuthenticationResult.Timeout;
                }
                authResult = null;
            }
            catch (MsalException ex)
            {
                try
                {
                    // B2C reports a forgot-password click as an error, and its code is spotted in
                    // the message text. The retry opens the reset-password user flow with account
                    // selection and has no cancellation token, so it has no 180-second limit.
                    if (ex.Message.Contains(ConstantesWeb.ERROR_CODE_FORGOT_PASSWORD))
                    {
                        authResult = await publicClientApp.AcquireTokenInteractive(scopes)
                            .WithUseEmbeddedWebView(false)
                            .WithPrompt(Prompt.SelectAccount)
                            .WithB2CAuthority(clientApp.Authority(clientApp.ResetPasswordPolicy))
                            .ExecuteAsync().ConfigureAwait(false);
                    }
                    else
                    {
                        Log.Error(string.Format("Erreur lors de l'authentification B2C{0}{1}", Environment.NewLine, ex));
                        authResult = null;
                    }
                }
                catch (Exception ex2)
                {
                    Log.Error(string.Format("Erreur lors de l'authentification B2C{0}{1}", Environment.NewLine, ex2));
                    authResult = null;
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("Erreur lors de l'authentification B2C{0}{1}", Environment.NewLine, ex));
                authResult = null;
            }

            // Runs on every path: a null authResult gives a null ID token and so a null email.
            string email = GetEmailFromIdToken(authResult?.IdToken);

            if (!string.IsNullOrWhiteSpace(authResult?.AccessToken) && !string.IsNullOrWhiteSpace(email))
            {
                result = B2CAuthenticationResult.Success;
            }

            // MinValue stands in for an expiry when no token was obtained, the same value the
            // silent path returns on failure.
            DateTimeOffset expiration = authResult?.ExpiresOn ?? DateTimeOffset.MinValue;

            return (authResult?.AccessToken, email, result, expiration);
        }

        /// <summary>
        /// Permet de se connecter en utilisant un token existant dans le cache
        /// </summary>
        /// <returns></returns>
        public async Task<(string, string, DateTimeOffset)> SilentlyAuthenticateAsync()
        {
            IPublicClientApplication publicClientApp = clientApp?.PublicClientApp;
            try
            {
                // Only accounts cached for this client's sign-in policy are listed. The first one
                // is used, and when there is none a null account is passed to MSAL, so the call
                // fails and lands in a catch.
                IEnumerable<IAccount> accounts = await publicClientApp.GetAccountsAsync(clientApp.Policy);
                // Le premier appel n'a pas accès à l'interface utilisateur. Il essaiera d'utiliser un compte s'il existe dans le cache.
                AuthenticationResult authResult = await publicClientApp.AcquireTokenSilent(scopes, accounts.FirstOrDefault()).ExecuteAsync().ConfigureAwait(false);
                DateTimeOffset expiration = authResult != null ? authResult.ExpiresOn : DateTimeOffset.MinValue;
                return (authResult?.AccessToken, this.GetEmailFromIdToken(authResult?.IdToken), expiration);
            }
            catch (MsalUiRequiredException)
            {
                // Il n'y pas de token valide actuellement, l'utilisateur doit se reconnecter pour récupérer un token
                // Signal to the caller to perform interactive authentication
                Log.Error("MsalUiRequiredException");
            }
            catch (Exception ex)
            {
                Log.Error($"Erreur lors de l'authentification B2C : {ex.Message}");
            }
            // Both catches end here: the caller gets (null, null, MinValue) and should fall back
            // to interactive sign-in.
            return (null, null, DateTimeOffset.MinValue);
        }

        /// <summary>
        /// Removes cached accounts one at a time, listing them again after each removal, until none
        /// is left; returns true when the list is empty and false if MSAL throws while removing.
        /// </summary>
        public async Task<bool> ClearAuthenticationAsync()
        {
            IEnumerable<IAccount> enumAccounts = await clientApp.PublicClientApp.GetAccountsAsync();
            try
            {
                // Boucler les comptes s'il y en a plus d'un
                while (enumAccounts.Any())
                {
                    await clientApp.PublicClientApp.RemoveAsync(enumAccounts.FirstOrDefault());
                    enumAccounts = await clientApp.PublicClientApp.GetAccountsAsync();
                }
                return true;
            }
            catch (MsalException ex)
            {
                Log.Error($"Erreur lors de l'annulation de l'authentication B2C : {ex.Message}");
            }
            return false;
        }

        #endregion async

        #region sync

        /// <summary>
        /// Cette méthode doit-être appliquée lorsqu'on veut obtenir un résultat sur le même thread que l'envoi de la demande
        /// </summary>
        /// <returns>Le token récupéré</returns>
        public (string, string, B2CAuthenticationResult, DateTimeOffset) Authenticate()
        {
            // Task.Run moves the async work to a pool thread, so its awaits never need the calling
            // thread, which is blocked waiting for the result.
            return Task.Run(() => AuthenticateAsync()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Cette méthode doit-être appliquée lorsqu'on veut obtenir un résultat sur le même thread que l'envoi de la demande
        /// </summary>
        /// <returns>Le token récupéré</returns>
        public (string, string, DateTimeOffset) SilentlyAuthenticate()
        {
            return Task.Run(() => SilentlyAuthenticateAsync()).GetAwaiter().GetResult();
        }

        public bool ClearAuthentication()
        {
            return Task.Run(() => ClearAuthenticationAsync()).GetAwaiter().GetResult();
        }

        #endregion sync

        /// <summary>
        /// An ID token is a JWT in the form header.payload.signature. Only the middle segment is
        /// decoded, and its "email" claim is read without checking the signature. A token with
        /// fewer than two segments, bad base64 or bad JSON falls into the empty catch and gives
        /// null.
        /// </summary>
        private string GetEmailFromIdToken(string idToken)
        {
            if (string.IsNullOrWhiteSpace(idToken))
            {
                return null;
            }

            try
            {
                string[] parts = idToken.Split('.');
                string base64Payload = parts[1];
                string payloadString = Base64UrlDecode(base64Payload);

                var payload = JsonConvert.DeserializeObject<JObject>(payloadString);
                return payload?.SelectToken("email")?.ToString();
            }
            catch { /* decode token error ignore */ }

            return null;
        }

        private string Base64UrlDecode(string s)
        {
            // Turns base64url into standard base64. Example: a segment of length 10 gives 10 % 4 =
            // 2, and (4 - 2) % 4 = 2, so two '=' are added to make 12. A length of 8 gives (4 - 0)
            // % 4 = 0, so nothing is added.
            s = s.Replace('-', '+').Replace('_', '/');
            s = s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
            var byteArray = Convert.FromBase64String(s);
            var decoded = Encoding.UTF8.GetString(byteArray, 0, byteArray.Count());
            return decoded;
        }

        /// <summary>
        /// Detects whether the B2C domain is reachable.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the B2C login endpoint responds within a short timeout;
        /// otherwise <see langword="false"/>.
        /// </returns>
        private static bool IsB2CDomainReachable()
        {
            // Built from the settable AzureAdB2CHostname, so redirecting the host also redirects
            // this probe.
            string probeUrl =
                $"https://{ClientApp.AzureAdB2CHostname}/welvidexb2c.onmicrosoft.com/B2C_1A_SigninSignup1/v2.0/.well-known/openid-configuration";

            try
            {
                using (HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(3) })
                {
                    using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Head, probeUrl))
                    using (HttpResponseMessage response = http
                        .SendAsync(request, HttpCompletionOption.ResponseHeadersRead)
                        .GetAwaiter()
                        .GetResult())
                    {
                        // 2xx, 3xx, 4xx all mean «domaine joignable» pour ce cas.
                        return (int)response.StatusCode < 500;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Détecte si le poste est sans connexion Internet.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> si aucune interface réseau n’est opérationnelle ;
        /// sinon <see langword="false"/>.
        /// </returns>
        private static bool IsOffline()
        {
            // True only when the OS reports no usable network interface; a connected machine with
            // no route to the internet still counts as online.
            return !System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
