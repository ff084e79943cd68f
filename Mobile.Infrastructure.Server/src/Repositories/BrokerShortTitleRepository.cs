using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Repositories
{
    /// <summary>
    /// No short-title source is served to this client, so the broker's name is its short title.
    /// </summary>
    public class BrokerShortTitleRepository : ReadyStatusProviderBase, IBrokerShortTitleRepository
    {
        public BrokerShortTitleRepository()
        {
            IsReady = true;
        }

        public string GetTitle(string brokerName)
        {
            return brokerName;
        }
    }
}
