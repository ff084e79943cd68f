using Core.Container.Attributes;
using Mobile.Domain.Connection;

namespace Mobile.Domain.CId.Authentication
{
    /// <summary>
    /// Saved credentials are dropped only when the server rejected them; connection and version
    /// errors keep them for the next attempt.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdAuthCredentialsResetChecker))]
    public class CIdAuthCredentialsResetChecker : ICIdAuthCredentialsResetChecker
    {
        public bool ShouldResetCredentials(Error error)
        {
            return error is CIdAuthenticationFailedError;
        }
    }
}
