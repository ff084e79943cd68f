/*
 * Reconnect service contract whose only member is a Dispose method.
 */
namespace Mobile.Infrastructure.Connection
{
    public interface IReconnectWhenCriticalSymbolPropertiesChangesService
    {
        void Dispose();
    }
}
