using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// The device's connectivity, read and invalidated on the main thread.
    /// </summary>
    public interface IConnectivityMainThreadValueSource : IValueSource<ConnectionState>
    {
    }
}
