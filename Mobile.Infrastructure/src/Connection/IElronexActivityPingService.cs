/*
 * Ping service contract that declares Dispose itself rather than inheriting IDisposable.
 */
namespace Mobile.Infrastructure.Connection
{
    public interface IElronexActivityPingService
    {
        void Dispose();
    }
}
