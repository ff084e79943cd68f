/*
 * Queues an operation under a key unless that key's operation is already done. A token allows
 * cancellation.
 */
using System;
using Core.Tools.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
  public interface IOneTimeOperationScheduler
  {
    void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken);
  }
}
