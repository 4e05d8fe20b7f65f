namespace DalvoVex.NamedUser
{
    public enum B2CAuthenticationResult
    {
        Fail,
        Success,
        Timeout,
        TimeoutOffline,
        TimeoutB2CDomainUnreachable
    }

    /// <summary>
    /// Hands the named user's access tokens to the sessions and licences clients.
    /// </summary>
    public interface ITokenHandler
    {
        string GetAccessToken();
        string GetSessionsAccessToken();
        bool RefreshToken();
    }

    internal static class ConstantesWeb
    {
        /// <summary>The code B2C puts in the error message when the user leaves the sign-in page for a forgotten password.</summary>
        public const string ERROR_CODE_FORGOT_PASSWORD = "AADB2C90118";
    }

    internal static class Log
    {
        public static void Error(string message) => System.Diagnostics.Trace.TraceError(message);
    }
}
