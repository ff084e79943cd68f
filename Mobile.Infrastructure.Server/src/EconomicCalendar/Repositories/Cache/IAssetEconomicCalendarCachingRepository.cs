namespace Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    using Core.Tools.Cancellation;
    using Domain.EconomicCalendar;
    using Domain.EconomicCalendar.Repositories;
    using Domain.EconomicCalendar.TimeFilter;
    using System.Threading.Tasks;

    /// <summary>
    /// The class allows to store economic calendar events in memory.
    /// </summary>
    public interface IAssetEconomicCalendarCachingRepository
    {
        /// <summary>
        /// The flag lets a caller bypass cached data; the asset is fixed when the repository is
        /// created.
        /// </summary>
        Task<LoadingEconomicCalendarResult> GetAsync(DateTimeInterval interval, bool tryFindInCache, IPublicCancellationToken cancellationToken);
    }
}
