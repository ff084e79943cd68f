/*
 * Declares a filtered repository of strategy providers that grows through LoadMoreAsync while
 * CanLoadMore holds, with events for changes to that flag and for applied sorting. A single
 * provider can be looked up by id through TryGetAsync or through GetStrategyProviderOrNullAsync,
 * which wraps its outcome in a TryResult.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Services;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.Domain.TryResult;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IFilteredStrategyProviderRepository : IReadyStatusProvider, IItemsRepository<IStrategyProvider>, ILoadingStatusProvider
    {
        event Action CanLoadMoreChanged;
        event Action SortingApplied;
        bool CanLoadMore { get; }

        IRepositoryItems<IStrategyProvider> StrategyProviders { get; }

        Task<IStrategyProvider> TryGetAsync(long id);

        Task<TryResult<IStrategyProvider>> GetStrategyProviderOrNullAsync(long strategyProviderId, CancellationToken cancellationToken);

        Task<bool> LoadMoreAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Default interface implementation: the IItemsRepository view returns StrategyProviders,
        /// so an implementer only has to provide that one property.
        /// </summary>
        IRepositoryItems<IStrategyProvider> IItemsRepository<IStrategyProvider>.RepositoryItems => StrategyProviders;
    }
}
