/*
 * Loads economic calendar events asynchronously for a date-time interval and a set of asset names,
 * returning a loading result and inheriting the extended ready status.
 */
namespace Mobile.Infrastructure.Server.EconomicCalendar.Loader
{
    using Core.Tools.Cancellation;
    using Domain.Application.Ready;
    using Domain.EconomicCalendar.TimeFilter;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// The interface allows to load economic events.
    /// </summary>
    public interface IEconomicCalendarEventsLoader : IReadyStatusProviderExtended
    {
        /// <summary>
        /// Asset names come as a sequence, so one call can cover several assets.
        /// </summary>
        Task<LoadingEconomicCalendarEventsResult> LoadAsync(DateTimeInterval interval, IEnumerable<string> assetNames, IPublicCancellationToken cancellationToken);
    }
}
