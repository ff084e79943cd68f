/*
 * Cancelable action whose failure handling runs the base processing and then forces garbage
 * collection. The exception itself is not logged here.
 */
using System;
using System.Threading;
using Core.Tools.Callbacks;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application;

namespace Mobile.Droid.Infrastructure.CallbacksExtensions
{
  public class DroidCancelableActionWithTask : CancelableActionWithTask
  {
    public DroidCancelableActionWithTask(Action action, CancellationToken cancellationToken) : base(action, cancellationToken)
    {
    }

    protected override void OnException()
    {
      base.OnException();
    
      CollectGarbageToSummonCrash();
    }

    /// <summary>
    /// Empty override, so this class writes no log for the exception.
    /// </summary>
    protected override void LogException(Exception exception)
    {
    }
    
    private static void CollectGarbageToSummonCrash()
    {
      // Collection happens twice: one is queued on the main thread dispatcher, and one runs at
      // once on the current thread.
      var dispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();

      dispatcher.ExecuteAsync(GC.Collect, DispatcherPriority.Normal, PublicCancellationToken.None);
      
      GC.Collect();
    }
  }
}
