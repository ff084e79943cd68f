/*
 * Declares ICreateDemoAndLiveAuthenticateDemoPromise, an interface with no members.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    public interface ICreateDemoAndLiveAuthenticateDemoPromise
    {
    }
}
