/*
 * Creates three task schedulers once and exposes them: the default thread-pool scheduler and
 * schedulers that post work to the main-thread and UI-thread dispatchers.
 */
using System.Threading.Tasks;
using Core.Tools.Tasks;
using Core.Tools.Threading;

namespace Core.Tools.Implementation.Tasks
{
    public class TaskSchedulersProvider : ITaskSchedulersProvider
    {
        public TaskSchedulersProvider(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            // All three are built in the constructor, so every read returns the same instance.
            this.ThreadPool = TaskScheduler.Default;
            this.MainThread = new MainThreadTaskScheduler(mainThreadDispatcher);
            this.UIThread = new UIThreadTaskScheduler(uiThreadDispatcher);
        }

        public TaskScheduler UIThread { get; }

        public TaskScheduler MainThread { get; }

        public TaskScheduler ThreadPool { get; }
    }
}
