// Stand-in for the Android API: Android.OS.Looper and Handler. The main looper is a queue of work for the UI thread;
// the host's runner pumps it (RunPending or Loop) on the thread it calls the UI thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper
    {
        private static readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly List<(long due, long order, Action action)> _queue = new List<(long, long, Action)>();
        private long _order;
        private bool _quit;

        private Looper(Thread thread)
        {
            Thread = thread;
        }

        public static Looper MainLooper { get; private set; } = new Looper(Thread.CurrentThread);

        public Thread Thread { get; private set; }

        public bool IsCurrentThread => Thread.CurrentThread == Thread;

        /// <summary>
        /// Makes the calling thread the UI thread whose queue the main looper holds; awaits on it continue through
        /// that queue, as on Android.
        /// </summary>
        public static void PrepareMainLooper()
        {
            MainLooper.Thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(MainLooper));
        }

        public static Looper MyLooper() => MainLooper.IsCurrentThread ? MainLooper : null;

        internal void Enqueue(Action action, long delayMillis)
        {
            lock (_queue)
            {
                _queue.Add((_clock.ElapsedMilliseconds + Math.Max(0, delayMillis), _order++, action));
                Monitor.PulseAll(_queue);
            }
        }

        internal void Remove(Action action)
        {
            lock (_queue)
            {
                _queue.RemoveAll(item => item.action == action);
            }
        }

        /// <summary>Runs the work that is due now, in order; returns how many items ran.</summary>
        public int RunPending()
        {
            var ran = 0;
            while (TryTakeDue(out var action, out _))
            {
                action();
                ran++;
            }

            return ran;
        }

        /// <summary>Runs queued work as it falls due until Quit is called.</summary>
        public void Loop()
        {
            while (true)
            {
                Action action;
                // The look at the queue and the wait share one lock, so work posted in between still wakes the loop.
                lock (_queue)
                {
                    if (_quit)
                    {
                        _quit = false;
                        return;
                    }

                    if (!TryTakeDue(out action, out var wait))
                    {
                        Monitor.Wait(_queue, wait);
                        continue;
                    }
                }

                action();
            }
        }

        public void Quit()
        {
            lock (_queue)
            {
                _quit = true;
                Monitor.PulseAll(_queue);
            }
        }

        private bool TryTakeDue(out Action action, out int wait)
        {
            lock (_queue)
            {
                action = null;
                wait = Timeout.Infinite;
                if (_queue.Count == 0)
                {
                    return false;
                }

                var next = 0;
                for (var i = 1; i < _queue.Count; i++)
                {
                    if (_queue[i].due < _queue[next].due || (_queue[i].due == _queue[next].due && _queue[i].order < _queue[next].order))
                    {
                        next = i;
                    }
                }

                var now = _clock.ElapsedMilliseconds;
                if (_queue[next].due > now)
                {
                    wait = (int)Math.Min(int.MaxValue, _queue[next].due - now);
                    return false;
                }

                action = _queue[next].action;
                _queue.RemoveAt(next);
                return true;
            }
        }
    }

    internal sealed class LooperSynchronizationContext : SynchronizationContext
    {
        private readonly Looper _looper;

        public LooperSynchronizationContext(Looper looper)
        {
            _looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state) => _looper.Enqueue(() => d(state), 0);

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_looper.IsCurrentThread)
            {
                d(state);
                return;
            }

            using var done = new ManualResetEventSlim();
            _looper.Enqueue(() =>
            {
                try
                {
                    d(state);
                }
                finally
                {
                    done.Set();
                }
            }, 0);
            done.Wait();
        }

        public override SynchronizationContext CreateCopy() => this;
    }

    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper)
        {
            Looper = looper;
        }

        public Looper Looper { get; }

        public bool Post(Action action)
        {
            Looper.Enqueue(action, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.Enqueue(action, delayMillis);
            return true;
        }

        public void RemoveCallbacks(Action action) => Looper.Remove(action);
    }
}
