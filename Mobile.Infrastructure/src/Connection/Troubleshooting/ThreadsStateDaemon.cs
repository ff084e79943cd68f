/*
 * Samples whether the UI thread, the main thread and the thread pool are still running queued
 * work. Each second the timer calls OnTick. For each scheduler, OnTick writes the current time
 * into TaskScheduledTime and queues a task on that scheduler that writes TaskCompletedTime when it
 * runs. A busy or blocked scheduler leaves TaskCompletedTime behind TaskScheduledTime. For
 * example, scheduled 5000 and completed 2000 means no probe has run there since 2000 ms.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Tasks;
using Mobile.Domain.Timers;

namespace Mobile.Infrastructure.Connection.Troubleshooting;

[Export(InstanceKind.Transient)]
public class ThreadsStateDaemon : IDisposable
{
    private readonly ITaskFactory _taskFactory;

    private readonly ITaskSchedulersProvider _taskSchedulersProvider;
    private readonly IActiveStateMainThreadTimer _timer;

    public ThreadsStateDaemon(
        IActiveStateMainThreadTimerFactory timerFactory,
        ITaskSchedulersProvider taskSchedulersProvider,
        ITaskFactory taskFactory)
    {
        _taskSchedulersProvider = taskSchedulersProvider;
        _taskFactory = taskFactory;
        // The three property initializers run before this constructor body, so the array holds the
        // same objects that OnTick updates.
        ThreadsState = new[] { UIThreadState, MainThreadState, ThreadPoolState };
        _timer = timerFactory.CreateActiveStateMainThreadTimer(OnTick, 1.Second());
    }

    public ThreadState[] ThreadsState { get; }

    private static long GetMillisecondsPassedFromStart()
    {
        return TimeFromStartService.Instance.GetMillisecondsPassedFromStart();
    }

    private void OnTick()
    {
        SetLastWorkingTimes(UIThreadState, _taskSchedulersProvider.UIThread);
        SetLastWorkingTimes(MainThreadState, _taskSchedulersProvider.MainThread);
        SetLastWorkingTimes(ThreadPoolState, _taskSchedulersProvider.ThreadPool);
    }

    private void SetLastWorkingTimes(ThreadState threadState, TaskScheduler taskScheduler)
    {
        threadState.TaskScheduledTime = GetMillisecondsPassedFromStart();
        _taskFactory.StartNew(() => { threadState.TaskCompletedTime = GetMillisecondsPassedFromStart(); }, taskScheduler);
    }

    public void Dispose()
    {
        _timer.Dispose();
    }

    private ThreadState UIThreadState { get; } = new("UIThread");

    private ThreadState MainThreadState { get; } = new("MainThread");

    private ThreadState ThreadPoolState { get; } = new("ThreadPool");
}
