/*
 * Promise with a Completed event carrying the result and a Cancelled event; TResult is covariant.
 */
using System;

namespace Mobile.Domain.Promises
{
    public interface IPromise<out TResult>
    {
        event Action<TResult> Completed;

        event Action Cancelled;
    }
}
