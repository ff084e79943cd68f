/*
 * Creates promises bound either to a system CancellationToken or to the platform's public
 * cancellation token. TResult must derive from PromiseResult in both overloads.
 */
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Async
{
    [Export(typeof(IPromiseFactory))]
    public class PromiseFactory : IPromiseFactory
    {
        public Promise<TResult> Create<TResult>(CancellationToken cancellationToken)
            where TResult : PromiseResult
        {
            return new Promise<TResult>(cancellationToken);
        }

        public Promise<TResult> Create<TResult>(IPublicCancellationToken cancellationToken)
            where TResult : PromiseResult
        {
            return new Promise<TResult>(cancellationToken);
        }
    }
}
