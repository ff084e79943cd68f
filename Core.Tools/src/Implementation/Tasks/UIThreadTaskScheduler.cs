/*
 * Runs each queued task by posting it to the UI thread dispatcher at middle priority, with no
 * cancellation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Core.Tools.Implementation.Tasks
{
    public class UIThreadTaskScheduler : TaskScheduler
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public UIThreadTaskScheduler(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        protected override void QueueTask(Task task)
        {
            _uiThreadDispatcher.ExecuteAsync(() => { TryExecuteTask(task); }, DispatcherPriority.Middle, PublicCancellationToken.None);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Returning false means a task is never run inline, so even a caller already on the UI
            // thread has its task queued.
            return false;
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            // Queued tasks are not tracked, so debuggers see an empty list.
            return Enumerable.Empty<Task>();
        }
    }
}
