/*
 * Creates a Promise for any PromiseResult subtype, tied to a framework CancellationToken.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Promises;
using System;
using System.Threading;

namespace Mobile.Domain.Async
{
    public interface IPromiseFactory
    {
        Promise<TResult> Create<TResult>(CancellationToken cancellationToken) where TResult : PromiseResult;
    }
}
