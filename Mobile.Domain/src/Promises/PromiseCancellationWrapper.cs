/*
 * Promise bound to a cancellation token that receives, through Complete, whatever result the
 * wrapped promise produces.
 */
using System;
using System.Threading;

namespace Mobile.Domain.Promises
{
    public class PromiseCancellationWrapper<T1> : Promise<T1> where T1 : IPromiseResult
    {
        [Obsolete("Use async await instead")]
        public PromiseCancellationWrapper(IPromise<T1> originalPromise, CancellationToken cancellationToken) : base(cancellationToken)
        {
            originalPromise.Complete(this);
        }
    }
}
