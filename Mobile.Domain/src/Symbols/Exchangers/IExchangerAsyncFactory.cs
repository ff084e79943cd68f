/*
 * Creates an exchanger between two assets asynchronously and delivers the result through a
 * promise. Its readiness status lets callers wait before asking. The cancellation token is
 * optional and defaults to null.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols.Exchangers.Defer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Mobile.Domain.Symbols.Exchangers
{
    public interface IExchangerAsyncFactory : IReadyStatusProvider
    {
        IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, CancellationToken? cancellationToken = null);
    }
}
