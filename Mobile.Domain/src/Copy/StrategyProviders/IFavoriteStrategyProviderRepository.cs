/*
 * Exposes the favorite strategy providers as repository items, together with a ready status and a
 * loading flag whose changes raise IsLoadingChanged.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IFavoriteStrategyProviderRepository : IReadyStatusProvider
    {
        IRepositoryItems<IStrategyProvider> StrategyProviders { get; }

        bool IsLoading { get; }

        event Action IsLoadingChanged;
    }
}
