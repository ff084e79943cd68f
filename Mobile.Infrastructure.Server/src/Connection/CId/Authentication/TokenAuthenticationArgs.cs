namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    /// <summary>
    /// The tokens of one successful CId authentication and whether to log in again on next start.
    /// </summary>
    public sealed class TokenAuthenticationArgs
    {
        public TokenAuthenticationArgs(string authToken, string inAppToken, bool isAutoLoginNeededOnNextStart)
        {
            AuthToken = authToken;
            InAppToken = inAppToken;
            IsAutoLoginNeededOnNextStart = isAutoLoginNeededOnNextStart;
        }

        public string AuthToken { get; }
        public string InAppToken { get; }
        public bool IsAutoLoginNeededOnNextStart { get; }
    }
}
