/*
 * Cancellation exception for promises with a fixed message, catchable as
 * OperationCanceledException.
 */
using System;

namespace Mobile.Domain.Promises
{
    public class PromiseCancelledException: OperationCanceledException
    {
        public PromiseCancelledException() : base("A promise was cancelled.")
        {
        }
    }
}
