using System.Collections.Generic;
using System.Threading;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
    public interface ISymbolLoader<TKey>
    {
        /// <summary>
        /// Reuses the pending or finished request of a key already asked for in this session.
        /// </summary>
        IPromise<GetSeveralSymbolModelsPromiseResult> GetOrLoadSymbols(IEnumerable<TKey> keys);

        IPromise<GetSeveralSymbolModelsPromiseResult> LoadSymbols(IEnumerable<TKey> keys, CancellationToken cancellationToken);
    }
}
