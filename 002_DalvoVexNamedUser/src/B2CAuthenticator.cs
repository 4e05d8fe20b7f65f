/*
 * Signs a user in to an Azure AD B2C tenant through MSAL and returns the access token, the email
 * from the ID token, a status and the token's expiry. The constructor binds a ClientApp shared per
 * client id and policy. Interactive sign-in, silent sign-in and sign-out all use that ClientApp's
 * PublicClientApp and token cache. The synchronous methods block on the async ones.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using Newtonsoft.Json.Linq;

namespace DalvoVex.NamedUser;

public class B2CAuthenticator
{
	protected ClientApp clientApp;

	protected string[] scopes;

	public ClientApp ClientApp => clientApp;

	public string[] Scopes => scopes;

	public B2CAuthenticator()
	{
	}

	public B2CAuthenticator(string clientId, string policy, string resetPasswordPolicy, string[] scopes)
	{
		clientApp = ClientApp.GetInstance(clientId, policy);
		// The ClientApp is shared per client id and policy, so only the first non-empty reset
		// policy given for that pair is kept.
		if (clientApp != null && string.IsNullOrEmpty(clientApp.ResetPasswordPolicy))
		{
			clientApp.ResetPasswordPolicy = resetPasswordPolicy;
		}
		this.scopes = scopes;
	}

	/// <summary>
	/// Returns (access token, email, status, expiry). The status stays Fail or a timeout value
	/// unless both token and email come back non-empty, and the expiry is DateTimeOffset.MinValue
	/// when there is no token.
	/// </summary>
	public async Task<(string, string, B2CAuthenticationResult, DateTimeOffset)> AuthenticateAsync()
	{
		B2CAuthenticationResult authResult = B2CAuthenticationResult.Fail;
		AuthenticationResult authResultMSAL = null;
		IPublicClientApplication publicClientApplication = clientApp?.PublicClientApp;
		try
		{
			// Interactive sign-in in the system browser is cancelled after 180 seconds, which
			// sends control to the OperationCanceledException handler.
			CancellationTokenSource timeoutCancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(180.0));
			authResultMSAL = await publicClientApplication.AcquireTokenInteractive(Scopes).WithUseEmbeddedWebView(useEmbeddedWebView: false).ExecuteAsync(timeoutCancellationTokenSource.Token)
				.ConfigureAwait(continueOnCapturedContext: false);
		}
		catch (OperationCanceledException)
		{
			Console.WriteLine("Authentication timeout");
			// Offline is tested before the ping, so a machine with no network reports
			// TimeoutOffline without trying the host.
			if (IsOffline())
			{
				authResult = B2CAuthenticationResult.TimeoutOffline;
			}
			else if (!IsB2CDomainReachable())
			{
				authResult = B2CAuthenticationResult.TimeoutB2CDomainUnreachable;
			}
			else
			{
				authResult = B2CAuthenticationResult.Timeout;
			}
			authResultMSAL = null;
		}
		catch (MsalException ex2)
		{
			try
			{
				// B2C returns this error code when the user picks the forgot-password link, so
				// sign-in is run again against the reset-password policy's authority.
				if (ex2.Message.Contains("AADB2C90118"))
				{
					authResultMSAL = await publicClientApplication.AcquireTokenInteractive(Scopes).WithUseEmbeddedWebView(useEmbeddedWebView: false).WithPrompt(Prompt.SelectAccount).WithB2CAuthority(clientApp.Authority(clientApp.ResetPasswordPolicy))
						.ExecuteAsync()
						.ConfigureAwait(continueOnCapturedContext: false);
				}
				else
				{
					Console.WriteLine("Exception: " + Environment.NewLine + ex2);
					authResultMSAL = null;
				}
			}
			catch (Exception value)
			{
				Console.WriteLine("Exception: " + Environment.NewLine + value);
				authResultMSAL = null;
			}
		}
		catch (Exception ex3)
		{
			Console.WriteLine("Exception: " + Environment.NewLine + ex3);
			authResultMSAL = null;
		}
		// The email is read even after a failure; a null token gives a null email, which keeps the
		// status from becoming Success.
		string email = GetEmailFromIdToken(authResultMSAL?.IdToken);
		if (!string.IsNullOrEmpty(authResultMSAL?.AccessToken) && !string.IsNullOrEmpty(email))
		{
			authResult = B2CAuthenticationResult.Success;
		}
		DateTimeOffset result = authResultMSAL?.ExpiresOn ?? DateTimeOffset.MinValue;
		string text = authResultMSAL?.AccessToken;
		return (text, email, authResult, result);
	}

	/// <summary>
	/// Uses the first cached account for the configured policy. When MSAL needs user interaction,
	/// or anything else fails, it returns (null, null, DateTimeOffset.MinValue).
	/// </summary>
	public async Task<(string, string, DateTimeOffset)> SilentlyAuthenticateAsync()
	{
		IPublicClientApplication publicClientApplication = clientApp?.PublicClientApp;
		try
		{
			IAccount account = (await publicClientApplication.GetAccountsAsync(clientApp.Policy)).FirstOrDefault();
			AuthenticationResult authenticationResult = await publicClientApplication.AcquireTokenSilent(Scopes, account).ExecuteAsync().ConfigureAwait(continueOnCapturedContext: false);
			DateTimeOffset expiresOn = authenticationResult?.ExpiresOn ?? DateTimeOffset.MinValue;
			return (authenticationResult?.AccessToken, GetEmailFromIdToken(authenticationResult?.IdToken), expiresOn);
		}
		catch (MsalUiRequiredException)
		{
			Console.WriteLine("Silent authentication requires user interaction");
		}
		catch (Exception ex2)
		{
			Console.WriteLine("Exception: " + ex2.Message);
		}
		return (null, null, DateTimeOffset.MinValue);
	}

	public async Task<bool> ClearAuthenticationAsync()
	{
		IEnumerable<IAccount> accounts = await clientApp.PublicClientApp.GetAccountsAsync();
		try
		{
			// Accounts are read again after each removal, and the loop ends once the cache reports
			// none; an MsalException stops it and the method returns false.
			while (accounts.Any())
			{
				await clientApp.PublicClientApp.RemoveAsync(accounts.FirstOrDefault());
				accounts = await clientApp.PublicClientApp.GetAccountsAsync();
			}
			return true;
		}
		catch (MsalException ex)
		{
			Console.WriteLine("ClearAuth exception:" + ex.Message);
		}
		return false;
	}

	public (string, string, B2CAuthenticationResult, DateTimeOffset) Authenticate()
	{
		// Task.Run executes the async body on a thread-pool thread, so blocking here does not wait
		// on continuations that need the caller's synchronization context.
		return Task.Run(async () => await AuthenticateAsync()).GetAwaiter().GetResult();
	}

	public (string, string, DateTimeOffset) SilentlyAuthenticate()
	{
		return Task.Run(async () => await SilentlyAuthenticateAsync()).GetAwaiter().GetResult();
	}

	public bool ClearAuthentication()
	{
		return Task.Run(async () => await ClearAuthenticationAsync()).GetAwaiter().GetResult();
	}

	/// <summary>
	/// Takes the second dot-separated part of the JWT (the payload), decodes it and returns the
	/// first entry of its emails claim; any split, decode, parse or index failure returns null.
	/// </summary>
	private string GetEmailFromIdToken(string idToken)
	{
		if (string.IsNullOrEmpty(idToken))
		{
			return null;
		}
		try
		{
			idToken = idToken.Split('.')[1];
			idToken = Base64UrlDecode(idToken);
			return JObject.Parse(idToken)?["emails"]?[0]?.ToString();
		}
		catch
		{
		}
		return null;
	}

	private string Base64UrlDecode(string s)
	{
		s = s.Replace('-', '+').Replace('_', '/');
		// Maps URL-safe characters back to standard Base64 and pads to a multiple of four: length
		// 10 gets (4 - 2) % 4 = 2 '=' signs, and length 8 gets (4 - 0) % 4 = 0.
		s = s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
		byte[] bytes = Convert.FromBase64String(s);
		return Encoding.UTF8.GetString(bytes, 0, bytes.Count());
	}

	private static bool IsB2CDomainReachable()
	{
		try
		{
			using Ping ping = new Ping();
			return ping.Send("Welvidex-B2C.azurewebsites.net").Status == IPStatus.Success;
		}
		catch (PingException)
		{
			return false;
		}
	}

	private static bool IsOffline()
	{
		return !NetworkInterface.GetIsNetworkAvailable();
	}
}
