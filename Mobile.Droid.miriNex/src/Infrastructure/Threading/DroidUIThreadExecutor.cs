/*
 * Queues actions on the main looper and records the main thread as the UI thread for thread
 * asserts.
 */
using System;
using Android.OS;
using Core.Tools.Threading.Asserts;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    /// <summary>Runs actions on the UI thread through the main looper's queue.</summary>
    public class DroidUIThreadExecutor : IUIThreadExecutor
    {
        private readonly Handler _handler = new Handler(Looper.MainLooper);

        public DroidUIThreadExecutor()
        {
            // Creating the executor also initializes UIThreadAssert with the main thread's managed
            // id.
            UIThreadAssert.Initialize(new CheckThreadStrategy(Looper.MainLooper.Thread.ManagedThreadId));
        }

        public int? ThreadId => Looper.MainLooper.Thread?.ManagedThreadId;

        public void Execute(Action action)
        {
            // Post always queues, even when called on the UI thread, so the action runs later and
            // never inline.
            _handler.Post(action);
        }
    }
}
