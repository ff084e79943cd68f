/*
 * Checks that a background function that throws reaches the error handler exactly once, with a
 * fake main-thread dispatcher running queued work inline.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Implementation.Tasks;
using Core.Tools.Threading;
using Mobile.Tests.Apps;
using Xunit;

namespace Mobile.Tests.Tools
{
    public class BackgroundTaskExecutorTests
    {
        [Fact]
        public async Task A_failing_background_function_reaches_the_exception_handler_once()
        {
            // The fake ExecuteAsync runs its first argument at once and returns a completed task,
            // so main-thread continuations run on the dispatching thread.
            var mainThread = Fake.Of<IMainThreadDispatcher>(("ExecuteAsync", (Func<object[], object>)(args => { ((Action)args[0])(); return Task.CompletedTask; })));
            var executor = new BackgroundTaskExecutor(new Core.Tools.Implementation.Tasks.TaskFactory(), new TaskSchedulersProvider(mainThread, Fake.Of<IUIThreadDispatcher>()));
            var handled = 0;
            var firstHandled = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            executor.ScheduleTaskWithContinuation<int>(() => throw new InvalidOperationException("merge failed"), _ => { },
                _ => { handled++; firstHandled.TrySetResult(true); });

            await firstHandled.Task.WaitAsync(TimeSpan.FromSeconds(10));
            // Leaves time for any second handler call to land before the count is checked.
            await Task.Delay(200);
            Assert.Equal(1, handled);
        }
    }
}
