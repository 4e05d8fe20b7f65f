namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Uses the MSAL public client of the B2C authority for the given sign-in policy; the
    /// reset-password policy is only stored here.
    /// </summary>
    public class NamedUserB2CAuthenticator : B2CAuthenticator
    {
        public NamedUserB2CAuthenticator(string clientId, string policy, string resetPasswordPolicy, string scope)
            : base()
        {
            this.clientApp = PublicClientBuilder.Build(clientId, policy);

            ResetPasswordConfigurer.Configure(clientApp, resetPasswordPolicy);

            scopes = new string[] { scope };
        }
    }

    /// <summary>
    /// The MSAL client for a client id and sign-in policy, with its redirect, logging and token cache.
    /// </summary>
    internal static class PublicClientBuilder
    {
        public static ClientApp Build(string clientId, string policy) => ClientApp.GetInstance(clientId, policy);
    }

    internal static class ResetPasswordConfigurer
    {
        public static void Configure(ClientApp clientApp, string resetPasswordPolicy)
        {
            if (clientApp != null)
            {
                clientApp.ResetPasswordPolicy = resetPasswordPolicy;
            }
        }
    }
}
