/*
 * Contract of the multi-symbol promise factory. One method combines single-symbol promises and the
 * other translates a raw request promise. Both complete with a
 * GetSeveralSymbolModelsPromiseResult.
 */
using System.Collections.Generic;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Promises;
using Mobile.Infrastructure.Server.Repositories.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    public interface IGetSeveralSymbolsPromiseFactory
    {
        IPromise<GetSeveralSymbolModelsPromiseResult> CreateFromPromises(IReadOnlyCollection<IPromise<GetSymbolPromiseResult>> promises);

        IPromise<GetSeveralSymbolModelsPromiseResult> CreateFromRequestPromise(IPromise<PromiseResultWithResponse> requestPromise);
    }
}
