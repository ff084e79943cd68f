/*
 * Creates one caching repository per asset name with its own cache validity span, and inherits the
 * extended ready status.
 */
namespace Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    using Domain.Application.Ready;
    using System;

    public interface IAssetEconomicCalendarCachingRepositoryFactory: IReadyStatusProviderExtended
    {
        IAssetEconomicCalendarCachingRepository Create(string assetName, TimeSpan cacheValidityTimeSpan);
    }
}
