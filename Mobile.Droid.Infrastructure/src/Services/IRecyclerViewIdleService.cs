/*
 * Runs an action once recycler scrolling is idle. The action is labeled for identification and can
 * be cancelled.
 */
using System;
using Core.Tools.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
  public interface IRecyclerViewIdleService
  {
    void ExecuteWhenIdle(Action action, string operationLabel, IPublicCancellationToken cancellationToken);
  }
}
