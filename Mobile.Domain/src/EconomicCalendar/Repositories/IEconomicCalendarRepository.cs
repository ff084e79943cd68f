/*
 * Loads economic calendar events for a base asset and a quote asset, either over an explicit
 * interval or through a date-time filter. It also loads one event by asset, id and date. Every
 * call takes a useCache flag and a cancellation token.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.EconomicCalendar.Repositories
{
    public interface IEconomicCalendarRepository : IReadyStatusProviderExtended
    {
        Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeInterval interval, bool useCache, IPublicCancellationToken cancellationToken);
        Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeFilter filter, bool useCache, IPublicCancellationToken cancellationToken);
        Task<GetEconomicEventByIdPromiseResult> GetByIdAsync(string asset, string newsInfoId, DateTime date, bool useCache, IPublicCancellationToken cancellationToken);
    }
}
