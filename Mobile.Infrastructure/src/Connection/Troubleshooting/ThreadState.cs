/*
 * Per-thread pair of millisecond timestamps from app start, written by ThreadsStateDaemon.
 */
namespace Mobile.Infrastructure.Connection.Troubleshooting;

public class ThreadState
{
    public ThreadState(string threadName)
    {
        ThreadName = threadName;
    }

    public string ThreadName { get; }
    public long TaskScheduledTime { get; set; }
    public long TaskCompletedTime { get; set; }
}
