/*
 * Exposes three TaskSchedulers: one for the main thread, one for the thread pool and one for the
 * UI thread.
 */
using System.Threading.Tasks;

namespace Core.Tools.Tasks
{
    public interface ITaskSchedulersProvider
    {
        TaskScheduler MainThread { get; }
        TaskScheduler ThreadPool { get; }
        TaskScheduler UIThread { get; }
    }
}
