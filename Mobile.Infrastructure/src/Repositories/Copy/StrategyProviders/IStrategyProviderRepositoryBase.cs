/*
 * Declares the shared contract of strategy provider repositories: an observable provider
 * collection, a loading flag with a change event, and two lookups by id. One lookup gives the
 * provider directly and the other wraps it in a TryResult. A cancellable LoadMoreAsync reports its
 * outcome as a bool.
 */
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.TryResult;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    public interface IStrategyProviderRepositoryBase
    {
        IRepositoryItems<IStrategyProvider> StrategyProviders { get; }

        bool IsLoading { get; }

        Task<IStrategyProvider> TryGetAsync(long id);

        Task<TryResult<IStrategyProvider>> GetStrategyProviderOrNullAsync(long strategyProviderId, CancellationToken cancellationToken);

        Task<bool> LoadMoreAsync(CancellationToken cancellationToken);

        event Action IsLoadingChanged;
    }
}
