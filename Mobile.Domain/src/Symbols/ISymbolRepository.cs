/*
 * Looks up symbols by id, by name or by one of two external aliases, each asynchronously and with
 * a cancellation token. Single lookups and the id batch return promises, while the name batch
 * returns a Task, so callers must wait for the two styles differently. Results carry success, the
 * symbols and, on failure, an error kind; batch results may also be partial.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols.Promises;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Symbols
{
    public interface ISymbolRepository : IReadyStatusProvider
    {
        IPromise<GetSymbolModelPromiseResult> GetSymbolModelById(long symbolId, IPublicCancellationToken cancellationToken);
        IPromise<GetSymbolModelPromiseResult> GetSymbolModelByName(string symbolName, IPublicCancellationToken cancellationToken);
        IPromise<GetSymbolModelPromiseResult> GetSymbolByAutochartistAlias(string autochartistAlias, IPublicCancellationToken cancellationToken);
        IPromise<GetSymbolModelPromiseResult> GetSymbolByTradingCentralAlias(string tradingCentralAlias, IPublicCancellationToken cancellationToken);
        IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByIds(IEnumerable<long> symbolIds, IPublicCancellationToken cancellationToken);
        /// <summary>
        /// Takes a read-only collection of names, whereas the id batch accepts any sequence of ids.
        /// </summary>
        System.Threading.Tasks.Task<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByNames(IReadOnlyCollection<string> symbolNames, IPublicCancellationToken cancellationToken);
    }
}
