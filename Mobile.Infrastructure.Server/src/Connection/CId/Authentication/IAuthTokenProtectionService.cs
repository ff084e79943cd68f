/*
 * Converts an auth token to protected form with Protect and back with Unprotect.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public interface IAuthTokenProtectionService
    {
        string Protect(string authToken);
        string Unprotect(string protectedAuthToken);
    }
}
