/*
 * Task scheduler that runs every queued task by posting it to the main-thread dispatcher at Middle
 * priority with no cancellation. Inline execution is always refused, so a task never runs directly
 * on the thread that queued it. No list of pending tasks is kept, so GetScheduledTasks reports
 * none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Threading;


namespace Core.Tools.Implementation.Tasks
{
	public class MainThreadTaskScheduler : TaskScheduler
	{
		#region Fields

		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		#endregion


		#region .ctor

		public MainThreadTaskScheduler(IMainThreadDispatcher mainThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		#endregion


		#region Methods overriden from TaskScheduler

		protected override void QueueTask(Task task)
		{
			_mainThreadDispatcher.ExecuteAsync(() => TryExecuteTask(task), DispatcherPriority.Middle,
				PublicCancellationToken.None);
		}

		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			return false;
		}

		protected override IEnumerable<Task> GetScheduledTasks()
		{
			return Enumerable.Empty<Task>();
		}

		#endregion
	}
}
