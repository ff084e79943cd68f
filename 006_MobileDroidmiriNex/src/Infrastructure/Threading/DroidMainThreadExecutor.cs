using System;
using System.Collections.Concurrent;
using System.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    /// <summary>
    /// The app's main thread: one background worker, apart from the UI thread, that runs the posted
    /// actions one after another in the order they came.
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
            foreach (var action in _actions.GetConsumingEnumerable())
            {
                action();
            }
        }
    }
}
