/*
 * Keeps one MSAL public client per client id and policy in a static dictionary, so repeated
 * lookups share one token cache file and one log file under the local application data folder.
 * Each instance builds its B2C authority from the tenant host and the policy name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Identity.Client;

namespace DalvoVex.NamedUser;

public class ClientApp
{
	private string clientId = string.Empty;

	private string policy = string.Empty;

	/// <summary>
	/// Keyed by FormatClientAppKey; entries are never removed.
	/// </summary>
	private static Dictionary<string, ClientApp> dicApps = new Dictionary<string, ClientApp>();

	private string resetPasswordPolicy = string.Empty;

	private static readonly string tenantName = "WelvidexsCA";

	private static readonly string tenant = tenantName + ".onmicrosoft.com";

	private static readonly string azureAdB2CHostname = tenantName + ".b2clogin.com";

	private static readonly string redirectUri = "http://localhost:3333/welvidex_b2c_login";

	private static readonly string welvidexUserDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Welvidex");

	private TokenCacheHelper tokenCacheHelper;

	private static readonly string logFile = Path.Combine(welvidexUserDataFolder, "B2CLog.txt");

	private string AuthorityBase;

	public string Policy => policy;

	public string ResetPasswordPolicy
	{
		get
		{
			return resetPasswordPolicy;
		}
		set
		{
			resetPasswordPolicy = value;
		}
	}

	/// <summary>
	/// AuthorityBase ends with the tenant followed by '/', so the policy name becomes the last path
	/// segment of the authority.
	/// </summary>
	public string Authority(string somePolicy)
	{
		return $"{AuthorityBase}{somePolicy}";
	}

	public IPublicClientApplication PublicClientApp { get; private set; }

	public static ClientApp GetInstance(string clientId, string policy)
	{
		string text = FormatClientAppKey(clientId, policy);
		// If either argument is empty the key is null, and the caller gets null instead of an
		// instance.
		if (string.IsNullOrEmpty(text))
		{
			return null;
		}
		if (dicApps.TryGetValue(text, out ClientApp value))
		{
			return value;
		}
		value = new ClientApp(clientId, policy);
		dicApps.TryAdd(text, value);
		return value;
	}

	private ClientApp(string clientId, string policy)
	{
		AuthorityBase = $"https://{azureAdB2CHostname}/{tenant}/";
		this.clientId = clientId;
		this.policy = policy;
		// The log and the token cache are written there from the first call on.
		Directory.CreateDirectory(welvidexUserDataFolder);
		// Redirects to a local loopback address and sends MSAL Info-level logs, with PII disabled,
		// to Log.
		PublicClientApp = PublicClientApplicationBuilder.Create(clientId).WithB2CAuthority(Authority(policy)).WithRedirectUri(redirectUri)
			.WithLogging((LogCallback)Log, LogLevel.Info, enablePiiLogging: false)
			.Build();
		// The cache file name includes the client id, so each client id keeps its tokens in a
		// separate file.
		tokenCacheHelper = new TokenCacheHelper(clientId, Path.Combine(welvidexUserDataFolder, "Cache" + clientId + ".bin"));
		tokenCacheHelper.EnableSerialization(PublicClientApp.UserTokenCache);
	}

	private static string FormatClientAppKey(string clientId, string policy)
	{
		if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(policy))
		{
			return null;
		}
		// For example, clientId "abc" and policy "p1" give "abc_p1".
		return $"{clientId}_{policy}";
	}

	private static void Log(LogLevel level, string message, bool containsPii)
	{
		string contents = $"{level}: {message}{Environment.NewLine}";
		File.AppendAllText(logFile, contents);
	}
}
