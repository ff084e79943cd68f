using System;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.StrategyProviders.History
{
    /// <summary>
    /// Loads past copy deals; each load replaces Items.
    /// </summary>
    public interface ICopyDealsLoader : ILoadingStatusProvider, IDisposable
    {
        IRepositoryItems<ICopyDeal> Items { get; }
    }
}
