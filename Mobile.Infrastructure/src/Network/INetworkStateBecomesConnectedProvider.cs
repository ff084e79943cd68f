/*
 * Exposes a single Task, BecomesConnected, for callers to await.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Network
{
    public interface INetworkStateBecomesConnectedProvider
    {
        Task BecomesConnected { get; }
    }
}
