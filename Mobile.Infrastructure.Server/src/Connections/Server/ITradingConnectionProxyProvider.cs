/*
 * Refreshes trading endpoints asynchronously for a plant and environment, then hands them out one
 * at a time through GetNextEndpoint, alongside Reset and per-endpoint failed or connected marks.
 */
namespace Mobile.Infrastructure.Server.Connections.Server
{
    using Core.Tools.Cancellation;
    using System.Threading.Tasks;
    using Mobile.Connection.Connection;

    /// <summary>
    /// The interface allow to get connection endpoints list.
    /// </summary>
    public interface ITradingConnectionProxyProvider
    {
        Task UpdateAsync(string plantId, string environment, IPublicCancellationToken publicCancellationToken);

        ConnectionEndPoint GetNextEndpoint();

        void Reset();

        void MarkFailed(ConnectionEndPoint endpoint);

        void MarkConnected(ConnectionEndPoint endpoint);
    }
}
