/*
 * Runs each keyed operation at most once per scheduler instance. Each operation is dispatched to
 * the UI thread at low priority and timed under the log label plus the key. The done set is only
 * touched inside the dispatched callback, so it needs no lock.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Mobile.Droid.Infrastructure.Services
{
  public class OneTimeOperationScheduler : IOneTimeOperationScheduler
  {
    private readonly HashSet<string> _doneOperations = new HashSet<string>();
    private readonly string _labelForLogs;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;

    public OneTimeOperationScheduler(string labelForLogs, IUIThreadDispatcher uiThreadDispatcher)
    {
      _labelForLogs = labelForLogs;
      _uiThreadDispatcher = uiThreadDispatcher;
    }

    public void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken)
    {
      _uiThreadDispatcher.ExecuteAsync(() =>
      {
        if (_doneOperations.Contains(operationKey))
        {
          return;
        }

        using (TestToolsPerformanceLog.Measure(_labelForLogs + " " + operationKey))
        {
          operation();
        }

        // The key is recorded only after the operation returns. If the operation throws, the key
        // stays unmarked and a later request runs it again.
        _doneOperations.Add(operationKey);
      }, DispatcherPriority.Low, cancellationToken);
    }
  }
}
