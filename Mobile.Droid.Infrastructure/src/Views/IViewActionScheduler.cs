/*
 * Runs a view action now or schedules it by inflate priority. A token allows cancellation.
 */
using System;
using Core.Tools.Cancellation;

namespace Mobile.Droid.Infrastructure.Views
{
  public interface IViewActionScheduler
  {
    void InvokeOrSchedule(Action action, InflatePriority inflatePriority, IPublicCancellationToken cancellationToken);
  }
}
