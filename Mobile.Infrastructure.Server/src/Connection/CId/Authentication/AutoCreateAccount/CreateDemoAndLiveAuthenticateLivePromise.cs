/*
 * Declares CreateDemoAndLiveAuthenticateLivePromise, a class with no members.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    public class CreateDemoAndLiveAuthenticateLivePromise : ICreateDemoAndLiveAuthenticateLivePromise
    {
    }
}
