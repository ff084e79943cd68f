/*
 * Reports the name and port of the proxy currently in use.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public interface ICIdCurrentProxyInfoProvider
    {
        string CurrentProxyName { get; }
        int CurrentProxyPort { get; }
    }
}
