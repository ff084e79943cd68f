using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The user's price alerts. PriceAlertTriggered fires when the server reports that an alert went off.
    /// </summary>
    public interface ICIdPriceAlertsRepository : IReadyStatusProvider, Mobile.Domain.Repositories.ILoadingStatusProvider
    {
        IRepositoryItems<IPriceAlert> Notifications { get; }

        event Action<IPriceAlert> PriceAlertTriggered;

        /// <summary>
        /// Completes once the repository holds the server's current list.
        /// </summary>
        Task UpdatedAsync(IPublicCancellationToken cancellationToken);
    }
}
