using System;
using System.Collections.Concurrent;
using System.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    /// <summary>
    /// The app's main thread: one background worker, apart from the UI thread, that runs the posted
    /// actions one after another in the order they came. Like a looper thread, it has a
    /// synchronization context, so code that awaits there resumes there.
    /// </summary>
    public class DroidMainThreadExecutor : IMainThreadExecutor
    {
        private readonly BlockingCollection<Action> _actions = new BlockingCollection<Action>();
        private readonly Thread _thread;

        public DroidMainThreadExecutor()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "Main" };
            _thread.Start();
            MainThreadAssert.Initialize(new CheckThreadStrategy(_thread.ManagedThreadId));
        }

        public int? ThreadId => _thread.ManagedThreadId;

        public void Execute(Action action)
        {
            _actions.Add(action);
        }

        private void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext(this));
            foreach (var action in _actions.GetConsumingEnumerable())
            {
                action();
            }
        }

        private sealed class MainThreadSynchronizationContext : SynchronizationContext
        {
            private readonly DroidMainThreadExecutor _executor;

            public MainThreadSynchronizationContext(DroidMainThreadExecutor executor)
            {
                _executor = executor;
            }

            public override void Post(SendOrPostCallback callback, object state) => _executor.Execute(() => callback(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
