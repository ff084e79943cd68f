/*
 * A service contract whose only member is a Dispose method.
 */
namespace Mobile.Infrastructure.Network.Ping
{
    public interface IConnectionErrorsPingService
    {
        void Dispose();
    }
}
