namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// Provides information about CID authentication service
    /// </summary>
    public interface ICIdAuthenticationService
    {
        /// <summary>
        /// Answers with a single flag; no user or account is passed in.
        /// </summary>
        bool IsUserWasLoggedIn();
    }
}
