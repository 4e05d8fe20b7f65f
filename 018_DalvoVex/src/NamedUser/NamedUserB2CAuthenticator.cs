using Microsoft.Identity.Client;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Builds an MSAL public client against the B2C authority for the given sign-in policy; the
    /// reset-password policy is only stored here.
    /// </summary>
    public class NamedUserB2CAuthenticator : B2CAuthenticator
    {
        public NamedUserB2CAuthenticator(string clientId, string policy, string resetPasswordPolicy, string scope)
            : base()
        {
            // Tenant comes from the base class, so it must be set before this runs.
            this.clientApp = PublicClientApplicationBuilder.Create(clientId)
            .WithB2CAuthority("https://" + Tenant + "/tfp/" + Tenant + "/" + policy)
            .Build();

            base.ResetPasswordPolicy = resetPasswordPolicy;

            scopes = new string[] { scope };
        }
    }
}
