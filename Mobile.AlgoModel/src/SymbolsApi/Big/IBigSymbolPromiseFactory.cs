/*
 * Creates batched promises for settings of several loaded symbols or subscriptions of several
 * symbol names; each completes with one result per symbol and takes a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    public interface IBigSymbolPromiseFactory
    {
        IPromise<MultiPromiseResult<BigSymbolSettingsDataPromiseResult>> GetSeveralSettings(IReadOnlyCollection<ISymbol> symbolModels, CancellationToken cancellationToken);

        IPromise<MultiPromiseResult<BigSymbolSubscriptionPromiseResult>> GetSeveralSubscriptions(string[] symbolNames, CancellationToken cancellationToken);
    }
}
