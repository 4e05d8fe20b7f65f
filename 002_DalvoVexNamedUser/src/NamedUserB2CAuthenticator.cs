/*
 * Builds a B2C authenticator from a client id, sign-in policy and reset-password policy,
 * requesting exactly the one scope given.
 */
using DalvoVex.NamedUser;

namespace DalvoVex.NamedUser;

public class NamedUserB2CAuthenticator : B2CAuthenticator
{
	public NamedUserB2CAuthenticator(string clientId, string policy, string resetPasswordPolicy, string scope)
    {
        clientApp = PublicClientBuilder.Build(clientId, policy);
        ResetPasswordConfigurer.Configure(clientApp, resetPasswordPolicy);
        scopes = new string[1]
        {
            scope
        };
    }
}
