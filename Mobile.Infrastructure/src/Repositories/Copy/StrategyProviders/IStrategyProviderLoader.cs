/*
 * Loads strategy providers by ID, by filter, as favorites or for a sponsor, wrapping each result
 * in TryResult; it also reports extended readiness and is disposable.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.TryResult;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    public interface IStrategyProviderLoader : IReadyStatusProviderExtended, IDisposable
    {
        /// <summary>
        /// These methods take System.Threading.CancellationToken, not the IPublicCancellationToken
        /// used by the statistic loaders.
        /// </summary>
        Task<TryResult<IStrategyProvider>> LoadAsync(long strategyProviderId, CancellationToken cancellationToken);
        /// <summary>
        /// skip and limit bound the page requested from the filtered results.
        /// </summary>
        Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadFilteredAsync(IStrategyProvidersFilterSettings filterSettings, int skip, int limit, CancellationToken cancellationToken);
        Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadFavoritesAsync(CancellationToken cancellationToken);
        Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadForSponsorAsync(CancellationToken cancellationToken);
    }
}
