/*
 * Loads pattern results for a symbol alias and broker name as a cancellable Promise, and reports
 * readiness. The result's array is never null, because a null array becomes empty.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Utils;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using System;
using System.Linq;

namespace Mobile.Domain.Autochartist
{
    public interface IAutochartistLoader : IReadyStatusProvider
    {
        Promise<LoadingAutochartistResult> LoadAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken);
    }
}
